/*
 * Holds the Steam login reply and writes it in a protobuf-style wire form. Strings are written
 * only when non-null, ShowBranding only when true, and the nested PlayerInsightState only when
 * set, with the size-cache object passed along to it.
 */
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public partial class SteamLoginOutput : IMessage {
            /// <summary>
            /// Same fields as AccessTokenLoginOutput minus the Facebook user id. Partner id is therefore
            /// field 5 and insight state field 6 here, and the two numberings are not
            /// interchangeable.
            /// </summary>
            private object cachedSizeId;
            /// <summary>
            /// Holds a size stored against cachedSizeId. The property setters below never reset it.
            /// </summary>
            private int cachedSize;
            private string token;
            private string userId;
            /// <summary>
            /// Defaults to false, and false is never written, so a missing field 3 and a false flag
            /// look the same on the wire.
            /// </summary>
            private bool showBranding;
            private string gameFSRedirectMap;
            private string partnerId;
            private PlayerInsightState playerInsightState;
            
            public string Token {
                get {
                    return token;
                }
                set {
                    token = value;
                }
            }
            
            public string UserId {
                get {
                    return userId;
                }
                set {
                    userId = value;
                }
            }
            
            public bool ShowBranding {
                get {
                    return showBranding;
                }
                set {
                    showBranding = value;
                }
            }
            
            public string GameFSRedirectMap {
                get {
                    return gameFSRedirectMap;
                }
                set {
                    gameFSRedirectMap = value;
                }
            }
            
            public string PartnerId {
                get {
                    return partnerId;
                }
                set {
                    partnerId = value;
                }
            }
            
            public PlayerInsightState PlayerInsightState {
                get {
                    return playerInsightState;
                }
                set {
                    playerInsightState = value;
                }
            }
            
            /// <summary>
            /// Writes fields 1 to 6 in ascending order, skipping each field whose value is null or,
            /// for ShowBranding, false.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((Token != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Token);
                }
                if ((UserId != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(UserId);
                }
                // Varint field, written only when true.
                if (ShowBranding) {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(ShowBranding);
                }
                if ((GameFSRedirectMap != null)) {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(GameFSRedirectMap);
                }
                if ((PartnerId != null)) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(PartnerId);
                }
                // Passes the nested state to WriteMessage together with sizeCacheId, the same key
                // CalculateSize methods use for their cached sizes.
                if ((PlayerInsightState != null)) {
                    writer.WriteTag(6, WireType.LengthDelimited);
                    writer.WriteMessage(PlayerInsightState, sizeCacheId);
                }
            }
        }
    }
}
