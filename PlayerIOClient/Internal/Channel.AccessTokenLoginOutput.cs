/*
 * Holds the reply of an access-token login and moves it to and from a protobuf-style wire form.
 * Serialize writes strings only when non-null, ShowBranding only when true, and the nested
 * PlayerInsightState only when set. CalculateSize applies the same conditions to compute the
 * encoded length and caches it per size-cache object. Deserialize reads tagged fields in any
 * order, throws WrongWireTypeException on a wrong wire type for a known number, and skips unknown
 * numbers. AccessTokenLoginCaller receives this type from Channel.Call and hands it to its
 * subclass's Convert.
 */
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        /// <summary>
        /// Field numbers are 1 Token, 2 UserId, 3 ShowBranding (varint), 4 GameFSRedirectMap, 5
        /// FacebookUserId, 6 PartnerId and 7 PlayerInsightState. Serialize, Deserialize and
        /// CalculateSize each hard-code them.
        /// </summary>
        public class AccessTokenLoginOutput : IMessage {
            /// <summary>
            /// Holds the cache object from the last CalculateSize run, compared by reference.
            /// </summary>
            private object cachedSizeId;
            /// <summary>
            /// Holds the size from that run. Later property edits do not clear it.
            /// </summary>
            private int cachedSize;
            private string token;
            private string userId;
            /// <summary>
            /// Defaults to false, which is also what a missing field 3 decodes to.
            /// </summary>
            private bool showBranding;
            private string gameFSRedirectMap;
            private string facebookUserId;
            private string partnerId;
            /// <summary>
            /// Nested message. Null means field 7 is absent.
            /// </summary>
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
            
            public string FacebookUserId {
                get {
                    return facebookUserId;
                }
                set {
                    facebookUserId = value;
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
            /// Writes fields in ascending number order and passes sizeCacheId on to WriteMessage
            /// for the nested PlayerInsightState.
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
                // False is never written. A false flag and a missing one decode the same way, so
                // omitting it loses nothing.
                if (ShowBranding) {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(ShowBranding);
                }
                if ((GameFSRedirectMap != null)) {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(GameFSRedirectMap);
                }
                if ((FacebookUserId != null)) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(FacebookUserId);
                }
                if ((PartnerId != null)) {
                    writer.WriteTag(6, WireType.LengthDelimited);
                    writer.WriteString(PartnerId);
                }
                if ((PlayerInsightState != null)) {
                    writer.WriteTag(7, WireType.LengthDelimited);
                    writer.WriteMessage(PlayerInsightState, sizeCacheId);
                }
            }
            
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                // Loops until ReadHeader reports no more fields. A field repeated in the input
                // overwrites the earlier value.
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                Token = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(1, "Token");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                UserId = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(2, "UserId");
                            }
                            break;
                        case 3:
                            // ShowBranding is the only varint field here. Any other wire type for
                            // number 3 throws.
                            if (wireType == WireType.Varint) {
                                ShowBranding = reader.ReadBool();
                            }
                            else {
                                throw new WrongWireTypeException(3, "ShowBranding");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                GameFSRedirectMap = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(4, "GameFSRedirectMap");
                            }
                            break;
                        case 5:
                            if (wireType == WireType.LengthDelimited) {
                                FacebookUserId = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(5, "FacebookUserId");
                            }
                            break;
                        case 6:
                            if (wireType == WireType.LengthDelimited) {
                                PartnerId = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(6, "PartnerId");
                            }
                            break;
                        case 7:
                            if (wireType == WireType.LengthDelimited) {
                                // Reads a fresh PlayerInsightState each time field 7 appears,
                                // replacing any earlier one rather than merging with it.
                                PlayerInsightState = reader.ReadMessage<PlayerInsightState>(new PlayerInsightState());
                            }
                            else {
                                throw new WrongWireTypeException(7, "PlayerInsightState");
                            }
                            break;
                        // Steps over unknown numbers by wire type, so extra fields in the input do
                        // not stop reading.
                        default:
                            reader.Skip(fieldNumber, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Returns the stored value when given the same cache object again. Otherwise it sums
            /// tag size plus payload size under the conditions Serialize uses. For example, with
            /// only Token set and ShowBranding false, only field 1 is counted.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((cachedSizeId == sizeCacheId)) {
                    return cachedSize;
                }
                int size;
                size = 0;
                if ((Token != null)) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Token);
                }
                if ((UserId != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId);
                }
                if (ShowBranding) {
                    // Counts this field only when it is true, matching Serialize.
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(ShowBranding);
                }
                if ((GameFSRedirectMap != null)) {
                    size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(GameFSRedirectMap);
                }
                if ((FacebookUserId != null)) {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(FacebookUserId);
                }
                if ((PartnerId != null)) {
                    size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(PartnerId);
                }
                if ((PlayerInsightState != null)) {
                    // Sizes the nested state with the same sizeCacheId, so it records its own size
                    // under this cache object too.
                    size += MessageSizer.GetTagSize(7) + MessageSizer.GetMessageSize(PlayerInsightState, sizeCacheId);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
