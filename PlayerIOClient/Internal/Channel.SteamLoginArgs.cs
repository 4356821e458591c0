/*
 * Holds the fields of a Steam login request and moves them to and from a protobuf-style wire form.
 * Serialize writes each non-null string under its number and writes the two lists as one tagged
 * entry per non-null element. CalculateSize computes the matching encoded length and caches it per
 * size-cache object. Deserialize reads the same numbers back, appends list entries and skips
 * numbers it does not know. Field numbers 4 to 6 match AccessTokenLoginArgs, while 2 and 3 carry
 * the Steam app id and session ticket.
 */
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        /// <summary>
        /// Field numbers are 1 GameId, 2 SteamAppId, 3 SteamSessionTicket, 4 PlayerInsightSegments,
        /// 5 ClientAPI and 6 ClientInfo. Serialize, Deserialize and CalculateSize each spell them
        /// out, so renumbering means editing all three.
        /// </summary>
        public class SteamLoginArgs : IMessage {
            /// <summary>
            /// Holds the cache object from the last sizing. A match by reference short-circuits
            /// CalculateSize.
            /// </summary>
            private object cachedSizeId;
            /// <summary>
            /// Property setters leave this untouched, so it reflects the fields as they were when
            /// it was computed.
            /// </summary>
            private int cachedSize;
            private string gameId;
            private string steamAppId;
            private string steamSessionTicket;
            /// <summary>
            /// Null and empty both mean no field-4 entries on the wire.
            /// </summary>
            private System.Collections.Generic.List<string> playerInsightSegments;
            private string clientAPI;
            /// <summary>
            /// Null elements are dropped when writing and when sizing.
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
            
            public string SteamAppId {
                get {
                    return steamAppId;
                }
                set {
                    steamAppId = value;
                }
            }
            
            public string SteamSessionTicket {
                get {
                    return steamSessionTicket;
                }
                set {
                    steamSessionTicket = value;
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
            /// Emits fields in ascending number order and passes sizeCacheId into WriteMessage for
            /// each ClientInfo entry.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((GameId != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(GameId);
                }
                if ((SteamAppId != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(SteamAppId);
                }
                if ((SteamSessionTicket != null)) {
                    writer.WriteTag(3, WireType.LengthDelimited);
                    writer.WriteString(SteamSessionTicket);
                }
                // For example, ["x", null] writes a single field-4 entry, so after a round trip
                // the list is ["x"].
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
            
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                // Reads until ReadHeader returns false. A repeated scalar field overwrites the
                // earlier value, list fields accumulate, and anything unknown is skipped.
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
                                SteamAppId = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(2, "SteamAppId");
                            }
                            break;
                        case 3:
                            if (wireType == WireType.LengthDelimited) {
                                SteamSessionTicket = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(3, "SteamSessionTicket");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                // Creates the list lazily on first sight. A list that is already
                                // populated is extended, not replaced.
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
                                // Gives each ClientInfo entry its own new KeyValue.
                                ClientInfo.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
                            }
                            else {
                                // A known number with the wrong wire type is an error, unlike an
                                // unknown number, which is skipped.
                                throw new WrongWireTypeException(6, "ClientInfo");
                            }
                            break;
                        default:
                            reader.Skip(fieldNumber, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Uses the same cache-object check as the other messages. On a miss it sums tag and
            /// payload sizes under the conditions Serialize uses, so both methods must change
            /// together.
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
                if ((SteamAppId != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(SteamAppId);
                }
                if ((SteamSessionTicket != null)) {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(SteamSessionTicket);
                }
                // With ["x", null], only one tag-4 entry is counted, matching what Serialize
                // writes.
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
                            // The nested sizing receives this sizeCacheId, so each KeyValue
                            // records its size under the same cache object.
                            size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
                        }
                    }
                    
                }
                // Stores the total under this cache object for the next call.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
