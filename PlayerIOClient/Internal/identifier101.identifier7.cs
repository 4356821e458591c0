using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        /// <summary>
        /// Login request by access token. Fields 1–3 and 5 are single strings. Fields 4 and 6 are
        /// repeated, with one tag written per entry.
        /// </summary>
        public class identifier652 : IMessage {
            private object cachedSizeId;
            private int cachedSize;
            private string gameId;
            private string accessToken;
            private string partnerId;
            private System.Collections.Generic.List<string> playerInsightSegments;
            private string clientAPI;
            private System.Collections.Generic.List<KeyValue> clientInfo;
            
            public string identifier653 {
                get {
                    return gameId;
                }
                set {
                    gameId = value;
                }
            }
            
            public string identifier654 {
                get {
                    return accessToken;
                }
                set {
                    accessToken = value;
                }
            }
            
            public string identifier655 {
                get {
                    return partnerId;
                }
                set {
                    partnerId = value;
                }
            }
            
            public System.Collections.Generic.List<string> identifier656 {
                get {
                    return playerInsightSegments;
                }
                set {
                    playerInsightSegments = value;
                }
            }
            
            public string identifier657 {
                get {
                    return clientAPI;
                }
                set {
                    clientAPI = value;
                }
            }
            
            public System.Collections.Generic.List<KeyValue> identifier658 {
                get {
                    return clientInfo;
                }
                set {
                    clientInfo = value;
                }
            }
            
            /// <summary>
            /// Fields go out in field-number order. Every skip rule here (null string, null or
            /// empty list, null entry) is repeated in CalculateSize; if the two differ, the
            /// computed size will not match the bytes written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if ((identifier653 != null)) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier653);
                }
                if ((identifier654 != null)) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier654);
                }
                if ((identifier655 != null)) {
                    writer.WriteTag(3, WireType.LengthDelimited);
                    writer.WriteString(identifier655);
                }
                // A null or empty list writes nothing. Null entries are dropped, so a list of
                // three entries with one null produces two field-4 records.
                if (((identifier656 != null) 
                            && (0 < identifier656.Count))) {
                    foreach (string segment in identifier656) {
                        if ((segment != null)) {
                            writer.WriteTag(4, WireType.LengthDelimited);
                            writer.WriteString(segment);
                        }
                    }
                    
                }
                if ((identifier657 != null)) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(identifier657);
                }
                if (((identifier658 != null) 
                            && (0 < identifier658.Count))) {
                    // Nested messages are written with the same sizeCacheId, so their cached sizes
                    // belong to this pass.
                    foreach (KeyValue info in identifier658) {
                        if ((info != null)) {
                            writer.WriteTag(6, WireType.LengthDelimited);
                            writer.WriteMessage(info, sizeCacheId);
                        }
                    }
                    
                }
            }
            
            /// <summary>
            /// Unknown field numbers are skipped. A known number with the wrong wire type throws,
            /// naming the field.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                identifier653 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(1, "GameId");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                identifier654 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(2, "AccessToken");
                            }
                            break;
                        case 3:
                            if (wireType == WireType.LengthDelimited) {
                                identifier655 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(3, "PartnerId");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                // The list is created on the first entry, so a message with no
                                // field-4 records reads back with a null list rather than an empty
                                // one. Entries are appended, so reading into an object that
                                // already holds a list extends it.
                                if ((identifier656 == null)) {
                                    identifier656 = new System.Collections.Generic.List<string>();
                                }
                                identifier656.Add(reader.ReadString());
                            }
                            else {
                                throw new WrongWireTypeException(4, "PlayerInsightSegments");
                            }
                            break;
                        case 5:
                            if (wireType == WireType.LengthDelimited) {
                                identifier657 = reader.ReadString();
                            }
                            else {
                                throw new WrongWireTypeException(5, "ClientAPI");
                            }
                            break;
                        case 6:
                            if (wireType == WireType.LengthDelimited) {
                                if ((identifier658 == null)) {
                                    identifier658 = new System.Collections.Generic.List<KeyValue>();
                                }
                                // Each entry is read into a fresh instance.
                                identifier658.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
                            }
                            else {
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
            /// Called again with the same sizeCacheId reference, this returns the cached size
            /// without looking at fields changed in between.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((cachedSizeId == sizeCacheId)) {
                    return cachedSize;
                }
                int size;
                size = 0;
                if ((identifier653 != null)) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier653);
                }
                if ((identifier654 != null)) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier654);
                }
                if ((identifier655 != null)) {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(identifier655);
                }
                // Example: segments ["a", null, "b"] add two GetTagSize(4) plus the string sizes
                // of "a" and "b".
                if (((identifier656 != null) 
                            && (0 < identifier656.Count))) {
                    foreach (string segment in identifier656) {
                        if ((segment != null)) {
                            size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment);
                        }
                    }
                    
                }
                if ((identifier657 != null)) {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier657);
                }
                if (((identifier658 != null) 
                            && (0 < identifier658.Count))) {
                    foreach (KeyValue info in identifier658) {
                        if ((info != null)) {
                            // The child size uses the same sizeCacheId, so each child caches
                            // against the same pass.
                            size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
                        }
                    }
                    
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
