/*
 * Reads and sizes the captcha request fields: GameId as field 1 (length-delimited), and Width and
 * Height as fields 2 and 3 (varint Int32). Deserialize throws WrongWireTypeException on a wrong
 * wire type for a known number and skips unknown numbers. CalculateSize leaves out a null GameId
 * and a zero Width or Height, and caches its total per size-cache object.
 */
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public partial class CaptchaArgs : IMessage {
            
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                GameId = reader.ReadString();
            } else {
                throw new WrongWireTypeException(1, "GameId");
            }
                            break;
                        case 2:
                            // Width and Height must arrive as varints. A length-delimited field 2
                            // or 3 throws instead of being skipped.
                            if (wireType == WireType.Varint) {
                                Width = reader.ReadInt32();
            } else {
                throw new WrongWireTypeException(2, "Width");
            }
                            break;
                        case 3:
                            if (wireType == WireType.Varint) {
                                Height = reader.ReadInt32();
            } else {
                throw new WrongWireTypeException(3, "Height");
            }
                            break;
                        default:
                            reader.Skip(fieldNumber, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Returns the stored size when handed the same cache object again. For example, with
            /// GameId set, Width 200 and Height 0, only fields 1 and 2 are counted, because a zero
            /// dimension is left out.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((cachedSizeId == sizeCacheId)) {
                    return cachedSize;
                }
                int size;
                size = 0;
                if ((GameId != null)) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(GameId);
                }
                if ((Width != 0)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(Width);
                }
                if ((Height != 0)) {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetInt32Size(Height);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
