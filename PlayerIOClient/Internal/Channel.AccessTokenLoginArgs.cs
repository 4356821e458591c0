/*
 * Holds the fields of an access-token login request and moves them to and from a protobuf-style
 * wire form. Serialize writes each non-null string under its field number, and writes each of the
 * two lists as one tagged entry per non-null element. Deserialize reads tagged fields back in any
 * order and throws WrongWireTypeException when a known number arrives with the wrong wire type.
 * CalculateSize computes the encoded length under the same presence rules as Serialize and caches
 * the total per size-cache object. Serialize hands that same cache object on to each nested
 * ClientInfo entry.
 */
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        /// <summary>
        /// Field numbers are 1 GameId, 2 AccessToken, 3 PartnerId, 4 PlayerInsightSegments
        /// (repeated), 5 ClientAPI and 6 ClientInfo (repeated KeyValue). Serialize, Deserialize and
        /// CalculateSize each hard-code them, so renumbering a field means editing all three.
        /// </summary>
        public class AccessTokenLoginArgs : IMessage {
            /// <summary>
            /// Holds the cache object from the last CalculateSize run. The comparison with it is by
            /// reference and decides whether cachedSize can be returned as is.
            /// </summary>
            private object cachedSizeId;
            /// <summary>
            /// Holds the size from that run. The property setters never reset it, so it goes stale
            /// if fields change between two sizings that use the same cache object.
            /// </summary>
            private int cachedSize;
            private string gameId;
            private string accessToken;
            private string partnerId;
            /// <summary>
            /// Repeated field 4. A null list and an empty list encode identically, as no entries at
            /// all.
            /// </summary>
            private System.Collections.Generic.List<string> playerInsightSegments;
            private string clientAPI;
            /// <summary>
            /// Repeated field 6 of nested KeyValue messages. Null elements are dropped both when
            /// writing and when sizing.
            /// </summary>
            private System.Collections.Generic.List<KeyValue> clientInfo;
            
            public string GameId {
                get {
                    return gameId;
                }
                set {
                    gameId = value;
                }
            }
            
            public string AccessToken {
                get {
                    return accessToken;
                }
                set {
                    accessToken = value;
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
            
            public System.Collections.Generic.List<string> PlayerInsightSegments {
                get {
                    return playerInsightSegments;
                }
                set {
                    playerInsightSegments = value;
                }
            }
            
            public string ClientAPI {
                get {
                    return clientAPI;
                }
                set {
                    clientAPI = value;
                }
            }
            
            public System.Collections.Generic.List<KeyValue> ClientInfo {
                get {
                    return clientInfo;
                }
                set {
                    clientInfo = value;
                }
            }
            
            /// <summary>
            /// Emits fields in ascending number order. It passes sizeCacheId through to
            /// WriteMessage for each ClientInfo entry, the same kind of key CalculateSize takes.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((GameId != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(GameId);
                }
                if ((AccessToken != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(AccessToken);
                }
                if ((PartnerId != null)) {
                    writer.WriteTag(3, WireType.LengthDelimited);
                    writer.WriteString(PartnerId);
                }
                // Null and empty lists write nothing. For example, segments ["a", null, "b"]
                // produce two field-4 entries, so after a round trip the list is ["a", "b"].
                if (((PlayerInsightSegments != null) 
                            && (0 < PlayerInsightSegments.Count))) {
                    foreach (string segment in PlayerInsightSegments) {
                        if ((segment != null)) {
                            writer.WriteTag(4, WireType.LengthDelimited);
                            writer.WriteString(segment);
                        }
                    }
                    
                }
                if ((ClientAPI != null)) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(ClientAPI);
                }
                if (((ClientInfo != null) 
                            && (0 < ClientInfo.Count))) {
                    foreach (KeyValue info in ClientInfo) {
                        if ((info != null)) {
                            writer.WriteTag(6, WireType.LengthDelimited);
                            writer.WriteMessage(info, sizeCacheId);
                        }
                    }
                    
                }
            }
            
            /// <summary>
            /// Reads headers until ReadHeader reports no more. A scalar field seen twice keeps the
            /// later value, repeated fields append, and unknown numbers are skipped instead of
            /// failing.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                GameId = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(1, "GameId");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                AccessToken = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(2, "AccessToken");
                            }
                            break;
                        case 3:
                            if (wireType == WireType.LengthDelimited) {
                                PartnerId = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(3, "PartnerId");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                // Creates the list on first occurrence and then appends to it. If
                                // the target's list is already set, it keeps its old entries and
                                // gains the new ones.
                                if ((PlayerInsightSegments == null)) {
                                    PlayerInsightSegments = new System.Collections.Generic.List<string>();
                                }
                                PlayerInsightSegments.Add(reader.ReadString());
                            }
                            else {
                                throw new WrongWireTypeException(4, "PlayerInsightSegments");
                            }
                            break;
                        case 5:
                            if (wireType == WireType.LengthDelimited) {
                                ClientAPI = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(5, "ClientAPI");
                            }
                            break;
                        case 6:
                            if (wireType == WireType.LengthDelimited) {
                                if ((ClientInfo == null)) {
                                    ClientInfo = new System.Collections.Generic.List<KeyValue>();
                                }
                                // Reads each entry into a fresh KeyValue instance before adding
                                // it.
                                ClientInfo.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
                            }
                            else {
                                throw new WrongWireTypeException(6, "ClientInfo");
                            }
                            break;
                        // Passes unknown field numbers to Skip with their wire type, so the reader
                        // steps over a value of that shape and carries on.
                        default:
                            reader.Skip(fieldNumber, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// A repeat call with the same cache object (by reference) returns the stored size at
            /// once. Otherwise the method sums tag size plus payload size for every field Serialize
            /// would write, under exactly the same null and empty checks, so the two methods must
            /// change together.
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
                if ((AccessToken != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(AccessToken);
                }
                if ((PartnerId != null)) {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(PartnerId);
                }
                // Uses the same skip rules as Serialize. With ["a", null, "b"], only two tag-4
                // entries are counted.
                if (((PlayerInsightSegments != null) 
                            && (0 < PlayerInsightSegments.Count))) {
                    foreach (string segment in PlayerInsightSegments) {
                        if ((segment != null)) {
                            size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment);
                        }
                    }
                    
                }
                if ((ClientAPI != null)) {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(ClientAPI);
                }
                if (((ClientInfo != null) 
                            && (0 < ClientInfo.Count))) {
                    foreach (KeyValue info in ClientInfo) {
                        if ((info != null)) {
                            // Nested sizes use the same sizeCacheId, so each KeyValue also records
                            // its size under this cache object.
                            size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
                        }
                    }
                    
                }
                // Stores the total under this cache object so the next call with the same object
                // skips the summing.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
