using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        /// <summary>
        /// Login response. Fields 1, 2, 4, 5 and 6 are strings, field 3 is a bool and field 7 is a
        /// nested message.
        /// </summary>
        public class identifier659 : IMessage {
            private object cachedSizeId;
            private int cachedSize;
            private string token;
            private string userId;
            private bool showBranding;
            private string gameFSRedirectMap;
            private string facebookUserId;
            private string partnerId;
            private PlayerInsightState playerInsightState;
            
            public string identifier660 {
                get {
                    return token;
                }
                set {
                    token = value;
                }
            }
            
            public string identifier661 {
                get {
                    return userId;
                }
                set {
                    userId = value;
                }
            }
            
            public bool identifier662 {
                get {
                    return showBranding;
                }
                set {
                    showBranding = value;
                }
            }
            
            public string identifier663 {
                get {
                    return gameFSRedirectMap;
                }
                set {
                    gameFSRedirectMap = value;
                }
            }
            
            public string identifier664 {
                get {
                    return facebookUserId;
                }
                set {
                    facebookUserId = value;
                }
            }
            
            public string identifier665 {
                get {
                    return partnerId;
                }
                set {
                    partnerId = value;
                }
            }
            
            public PlayerInsightState identifier666 {
                get {
                    return playerInsightState;
                }
                set {
                    playerInsightState = value;
                }
            }
            
            /// <summary>
            /// Each field is written only when set. CalculateSize applies the same conditions, so
            /// the size matches what is written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((identifier660 != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier660);
                }
                if ((identifier661 != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier661);
                }
                // Only true is written. False is left out and reads back as the default false.
                if (identifier662) {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(identifier662);
                }
                if ((identifier663 != null)) {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(identifier663);
                }
                if ((identifier664 != null)) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(identifier664);
                }
                if ((identifier665 != null)) {
                    writer.WriteTag(6, WireType.LengthDelimited);
                    writer.WriteString(identifier665);
                }
                // The nested message shares sizeCacheId with this one.
                if ((identifier666 != null)) {
                    writer.WriteTag(7, WireType.LengthDelimited);
                    writer.WriteMessage(identifier666, sizeCacheId);
                }
            }
            
            /// <summary>
            /// Unknown numbers are skipped, and a known number with an unexpected wire type throws,
            /// naming the field. If a single field appears twice, the last value read is kept.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                identifier660 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(1, "Token");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                identifier661 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(2, "UserId");
                            }
                            break;
                        case 3:
                            // The bool is carried as a varint.
                            if (wireType == WireType.Varint) {
                                identifier662 = reader.ReadBool();
                            }
                            else {
                                throw new WrongWireTypeException(3, "ShowBranding");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                identifier663 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(4, "GameFSRedirectMap");
                            }
                            break;
                        case 5:
                            if (wireType == WireType.LengthDelimited) {
                                identifier664 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(5, "FacebookUserId");
                            }
                            break;
                        case 6:
                            if (wireType == WireType.LengthDelimited) {
                                identifier665 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(6, "PartnerId");
                            }
                            break;
                        case 7:
                            if (wireType == WireType.LengthDelimited) {
                                // A fresh nested instance is read each time, replacing any earlier
                                // one.
                                identifier666 = reader.ReadMessage<PlayerInsightState>(new PlayerInsightState());
                            }
                            else {
                                throw new WrongWireTypeException(7, "PlayerInsightState");
                            }
                            break;
                        default:
                            reader.Skip(fieldNumber, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Cached per sizeCacheId reference. Fields changed after caching are not seen until a
            /// different id is passed.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((cachedSizeId == sizeCacheId)) {
                    return cachedSize;
                }
                int size;
                size = 0;
                if ((identifier660 != null)) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier660);
                }
                if ((identifier661 != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier661);
                }
                // This mirrors the write, so false contributes nothing. Example: with only Token
                // and ShowBranding true set, the size is GetTagSize(1) + GetStringSize(token) +
                // GetTagSize(3) + GetBoolSize(true).
                if (identifier662) {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(identifier662);
                }
                if ((identifier663 != null)) {
                    size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier663);
                }
                if ((identifier664 != null)) {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier664);
                }
                if ((identifier665 != null)) {
                    size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(identifier665);
                }
                if ((identifier666 != null)) {
                    size += MessageSizer.GetTagSize(7) + MessageSizer.GetMessageSize(identifier666, sizeCacheId);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
