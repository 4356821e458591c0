using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        /// <summary>
        /// Response to the captcha request: two optional strings, the key as field 1 and the image
        /// URL as field 2.
        /// </summary>
        public class identifier648 : IMessage {
            private object cachedSizeId;
            private int cachedSize;
            private string captchaKey;
            private string captchaImageUrl;
            
            public string identifier649 {
                get {
                    return captchaKey;
                }
                set {
                    captchaKey = value;
                }
            }
            
            public string identifier650 {
                get {
                    return captchaImageUrl;
                }
                set {
                    captchaImageUrl = value;
                }
            }
            
            /// <summary>
            /// A null string is left out entirely, while an empty string is still written with its
            /// tag. These conditions must match CalculateSize, or the computed size will not match
            /// the bytes written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((identifier649 != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier649);
                }
                if ((identifier650 != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier650);
                }
            }
            
            /// <summary>
            /// Both fields expect a length-delimited value; any other wire type throws. If a field
            /// appears twice on the wire, the later value overwrites the earlier one.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                identifier649 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(1, "CaptchaKey");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                identifier650 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(2, "CaptchaImageUrl");
                            }
                            break;
                        default:
                            reader.Skip(fieldNumber, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Cached by sizeCacheId identity. Example: with only the key set, the size is
            /// GetTagSize(1) + GetStringSize(key).
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((cachedSizeId == sizeCacheId)) {
                    return cachedSize;
                }
                int size;
                size = 0;
                if ((identifier649 != null)) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier649);
                }
                if ((identifier650 != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier650);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
