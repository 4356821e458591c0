/*
 * Holds the captcha reply, a key string as field 1 and an image URL string as field 2, and moves
 * it to and from a protobuf-style wire form. Serialize and CalculateSize both skip null strings,
 * so a reply with neither field set encodes to zero bytes. Deserialize accepts the fields in any
 * order, throws WrongWireTypeException when one arrives with a non-length-delimited wire type, and
 * skips unknown numbers.
 */
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public class CaptchaOutput : IMessage {
            /// <summary>
            /// Holds the cache object of the last CalculateSize run, compared by reference. The
            /// size stored next to it is not reset when a property changes.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            private string captchaKey;
            private string captchaImageUrl;
            
            public string CaptchaKey {
                get {
                    return captchaKey;
                }
                set {
                    captchaKey = value;
                }
            }
            
            public string CaptchaImageUrl {
                get {
                    return captchaImageUrl;
                }
                set {
                    captchaImageUrl = value;
                }
            }
            
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((CaptchaKey != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(CaptchaKey);
                }
                if ((CaptchaImageUrl != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(CaptchaImageUrl);
                }
            }
            
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                // Reads until no header remains. A field seen twice keeps the later value.
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                CaptchaKey = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(1, "CaptchaKey");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                CaptchaImageUrl = reader.ReadString();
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
            /// Repeat calls with the same cache object return the stored size. Otherwise each
            /// non-null string adds its tag size plus its string size, and with both strings null
            /// the result is 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((cachedSizeId == sizeCacheId)) {
                    return cachedSize;
                }
                int size;
                size = 0;
                if ((CaptchaKey != null)) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(CaptchaKey);
                }
                if ((CaptchaImageUrl != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(CaptchaImageUrl);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
