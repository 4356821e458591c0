/*
 * Declares the channel's two abstract calls, blocking and with callbacks, each keyed by a method
 * number, and the wire messages the channel uses. Each message writes its fields by number with a
 * wire type and skips unknown numbers on reading. KeyValue and RunningRoom keep their size per
 * size-cache id, while ConnectArgs and request_play_codes measure themselves by writing into a
 * scratch writer. Null strings and null lists are written as absent fields.
 */
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
    // The channel's calls, and the pieces the other files use that none of them holds. Layouts of
    // messages found nowhere else are chosen here; bodyless ones read as empty.
    public abstract partial class Channel
    {
        /// <summary>
        /// Sends the request under the method number and returns the reply, or throws the error
        /// the service sent back as TErr.
        /// </summary>
        public abstract TOut Call<TIn, TOut, TErr>(int method, TIn args)
            where TIn : IMessage where TOut : IMessage, new() where TErr : PlayerIOError;

        /// <summary>
        /// The same call without blocking: onSuccess gets the reply, onError the error.
        /// </summary>
        public abstract void Call<TIn, TOut, TErr>(int method, TIn args, Callback<TOut> onSuccess, Callback<TErr> onError)
            where TIn : IMessage where TOut : IMessage, new() where TErr : PlayerIOError;

        /// <summary>
        /// Entries come out in the dictionary's enumeration order. A null dictionary stays null,
        /// and an empty one gives an empty list.
        /// </summary>
        public static class KeyValueConverter
        {
            public static List<KeyValue> Convert(Dictionary<string, string> values)
            {
                if (values == null)
                    return null;
                var list = new List<KeyValue>();
                foreach (var pair in values)
                    list.Add(new KeyValue { Key = pair.Key, Value = pair.Value });
                return list;
            }
        }

        // Key/value pair: 1 Key, 2 Value.
        public class KeyValue : IMessage
        {
            /// <summary>
            /// The size-cache id the cached size belongs to. A different id object forces a
            /// recount.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            public string Key { get; set; }
            public string Value { get; set; }

            /// <summary>
            /// A null Key or Value is left out. An empty string is still written as a zero-length
            /// field.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Key != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Key);
                }
                if (Value != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(Value);
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int field;
                WireType type;
                // Reads until ReadHeader reports no more fields. A repeated field 1 or 2
                // overwrites the earlier value, and either field with any wire type other than
                // length-delimited throws.
                while (reader.ReadHeader(out field, out type))
                {
                    if (field == 1 || field == 2)
                    {
                        if (type != WireType.LengthDelimited)
                            throw new WrongWireTypeException(field, field == 1 ? "Key" : "Value");
                        if (field == 1) Key = reader.ReadString(); else Value = reader.ReadString();
                    }
                    else
                        reader.Skip(field, type);
                }
            }

            public int CalculateSize(object sizeCacheId)
            {
                // Ids are compared by reference. The first call for an id stores the size and
                // later calls with the same id return it, so Key and Value must not change while
                // one id is in use.
                if (cachedSizeId == sizeCacheId)
                    return cachedSize;
                int size = 0;
                if (Key != null)
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Key);
                if (Value != null)
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Value);
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        // Method-10 request: 1 GameId, 2 ConnectionId, 3 UserId, 4 Auth, 5 PartnerId,
        // 6* PlayerInsightSegments, 7 ClientAPI, 8* ClientInfo. Sent only, so unknown on reading.
        public class ConnectArgs : EmptyMessage, IMessage
        {
            public string GameId, ConnectionId, UserId, Auth, PartnerId, ClientAPI;
            public List<string> PlayerInsightSegments;
            public List<KeyValue> ClientInfo;

            /// <summary>
            /// Because the class names IMessage again, these new members, not EmptyMessage's, are
            /// what IMessage calls reach. Fields 1 to 5 are taken from the array by position, so
            /// its order must match the numbers: GameId is field 1 and PartnerId field 5.
            /// </summary>
            public new void Serialize(MessageWriter writer, object sizeCacheId)
            {
                string[] texts = { GameId, ConnectionId, UserId, Auth, PartnerId };
                for (int i = 0; i < texts.Length; i++)
                {
                    if (texts[i] != null)
                    {
                        writer.WriteTag(i + 1, WireType.LengthDelimited);
                        writer.WriteString(texts[i]);
                    }
                }
                // Repeated fields write one tag per item, and a null list writes nothing, like an
                // empty one.
                foreach (var segment in PlayerInsightSegments ?? new List<string>())
                {
                    writer.WriteTag(6, WireType.LengthDelimited);
                    writer.WriteString(segment);
                }
                if (ClientAPI != null)
                {
                    writer.WriteTag(7, WireType.LengthDelimited);
                    writer.WriteString(ClientAPI);
                }
                // Each ClientInfo pair goes under tag 8 as a nested message, with the caller's
                // size-cache id passed on.
                foreach (var info in ClientInfo ?? new List<KeyValue>())
                {
                    writer.WriteTag(8, WireType.LengthDelimited);
                    writer.WriteMessage(info, sizeCacheId);
                }
            }

            /// <summary>
            /// The size comes from a full serialization into a scratch writer on every call.
            /// Nothing is cached.
            /// </summary>
            public new int CalculateSize(object sizeCacheId)
            {
                var writer = new MessageWriter();
                Serialize(writer, sizeCacheId);
                return writer.ToArray().Length;
            }
        }

        /// <summary>
        /// These classes declare no members. Their reading and writing are EmptyMessage's.
        /// </summary>
        public class ConnectOutput : EmptyMessage { }
        public class PlayerInsightState : EmptyMessage { }
        public class response_play_codes : EmptyMessage { }
        public class game_request : EmptyMessage { }
        public class PlayerState : EmptyMessage { }
        public class UsedResource : EmptyMessage { }

        public partial class ErrorOutput
        {
            /// <summary>
            /// Size-cache state as in KeyValue. ErrorCode and Message hold the error's number and
            /// text.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;
            public int ErrorCode { get; set; }
            public string Message { get; set; }
        }

        // Play codes request: 1* PlayCodes. The reply's layout is unknown, so it reads as empty.
        public class request_play_codes : EmptyMessage, IMessage
        {
            /// <summary>
            /// Stays null until it is set or a first code is read.
            /// </summary>
            public List<string> PlayCodes;

            public new void Serialize(MessageWriter writer, object sizeCacheId)
            {
                foreach (var code in PlayCodes ?? new List<string>())
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(code);
                }
            }

            /// <summary>
            /// Each field 1 appends, so codes accumulate in order and duplicates are kept. The list
            /// is created only when a code arrives, so a body without any leaves PlayCodes null.
            /// </summary>
            public new void Deserialize(MessageReader reader)
            {
                int field;
                WireType type;
                while (reader.ReadHeader(out field, out type))
                {
                    if (field != 1)
                        reader.Skip(field, type);
                    else if (type != WireType.LengthDelimited)
                        throw new WrongWireTypeException(1, "PlayCodes");
                    else
                        (PlayCodes = PlayCodes ?? new List<string>()).Add(reader.ReadString());
                }
            }

            /// <summary>
            /// Measured like ConnectArgs, by a full scratch serialization on each call.
            /// </summary>
            public new int CalculateSize(object sizeCacheId)
            {
                var writer = new MessageWriter();
                Serialize(writer, sizeCacheId);
                return writer.ToArray().Length;
            }
        }

        public enum LockType { }

        /// <summary>
        /// By declaration order, Null is 0 and String is 1.
        /// </summary>
        public enum ValueType { Null, String }

        public partial class RunningRoom
        {
            /// <summary>
            /// Counts ExtendedRoomId when non-null and OnlineCount only when non-zero. Each
            /// repeated item gets its own tag, with null RoomData entries and null tokens skipped
            /// and null lists counted as empty. RoomData entries are measured under the same id, so
            /// their caches stay in step with this one.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                    return cachedSize;
                int size = 0;
                if (ExtendedRoomId != null)
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(ExtendedRoomId);
                if (OnlineCount != 0)
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(OnlineCount);
                foreach (var data in RoomData ?? new List<KeyValue>())
                    if (data != null)
                        size += MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(data, sizeCacheId);
                foreach (var id in OnlineUserIds ?? new List<uint>())
                    size += MessageSizer.GetTagSize(4) + MessageSizer.GetUInt32Size(id);
                foreach (var token in OnlinePlayerTokens ?? new List<string>())
                    if (token != null)
                        size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(token);
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
