using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public partial class identifier675 : IMessage {
            /// <summary>
            /// Same fields as identifier659 minus the Facebook user id. Partner id is therefore
            /// field 5 and insight state field 6 here, and the two numberings are not
            /// interchangeable.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            private string token;
            private string userId;
            private bool showBranding;
            private string gameFSRedirectMap;
            private string partnerId;
            private PlayerInsightState playerInsightState;
            
            public string identifier676 {
                get {
                    return token;
                }
                set {
                    token = value;
                }
            }
            
            public string identifier677 {
                get {
                    return userId;
                }
                set {
                    userId = value;
                }
            }
            
            public bool identifier678 {
                get {
                    return showBranding;
                }
                set {
                    showBranding = value;
                }
            }
            
            public string identifier679 {
                get {
                    return gameFSRedirectMap;
                }
                set {
                    gameFSRedirectMap = value;
                }
            }
            
            public string identifier680 {
                get {
                    return partnerId;
                }
                set {
                    partnerId = value;
                }
            }
            
            public PlayerInsightState identifier681 {
                get {
                    return playerInsightState;
                }
                set {
                    playerInsightState = value;
                }
            }
            
            /// <summary>
            /// Strings are written only when non-null and the bool only when true, so false reads
            /// back as the default. Empty strings are still written with their tag.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((identifier676 != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier676);
                }
                if ((identifier677 != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier677);
                }
                if (identifier678) {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(identifier678);
                }
                if ((identifier679 != null)) {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(identifier679);
                }
                if ((identifier680 != null)) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(identifier680);
                }
                // The nested message is written with this message's sizeCacheId, so its cached
                // size belongs to the same pass.
                if ((identifier681 != null)) {
                    writer.WriteTag(6, WireType.LengthDelimited);
                    writer.WriteMessage(identifier681, sizeCacheId);
                }
            }
        }
    }
}
