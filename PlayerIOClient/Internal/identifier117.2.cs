using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {

        // Authentication request
        public class identifier146 : IMessage
        {
            /// <summary>
            /// Wire layout: 1 game id, 2 connection id, 3 repeated authentication arguments, 4
            /// repeated player insight segments, 5 client API, 6 repeated client info, 7 repeated
            /// play codes. identifier170 fills it from its own fields.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            private string gameId;

            public string identifier147
            {
                get { return gameId; }
                set { gameId = value; }
            }

            private string connectionId;

            public string identifier148
            {
                get { return connectionId; }
                set { connectionId = value; }
            }

            /// <summary>
            /// Key/value pairs as KeyValue messages. The callers build this list from a
            /// dictionary with KeyValueConverter.Convert.
            /// </summary>
            private List<Channel.KeyValue> authenticationArguments;

            public List<Channel.KeyValue> identifier149
            {
                get { return authenticationArguments; }
                set { authenticationArguments = value; }
            }

            /// <summary>
            /// Sent one string per field 4 entry. Null items are dropped on the wire.
            /// </summary>
            private List<string> playerInsightSegments;

            public List<string> identifier150
            {
                get { return playerInsightSegments; }
                set { playerInsightSegments = value; }
            }

            private string clientAPI;

            public string identifier151
            {
                get { return clientAPI; }
                set { clientAPI = value; }
            }

            private List<Channel.KeyValue> clientInfo;

            public List<Channel.KeyValue> identifier152
            {
                get { return clientInfo; }
                set { clientInfo = value; }
            }

            private List<string> playCodes;

            public List<string> identifier153
            {
                get { return playCodes; }
                set { playCodes = value; }
            }

            /// <summary>
            /// Writes in ascending field order. Null strings and null or empty lists are left out,
            /// so the reader gets them as null. An empty string is still written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (identifier147 != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier147);
                }
                if (identifier148 != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier148);
                }
                // One field 3 entry for each non-null argument. A list of four with one null
                // writes three entries.
                if (identifier149 != null && identifier149.Count > 0)
                {
                    foreach (var argument in identifier149)
                    {
                        if (argument != null)
                        {
                            writer.WriteTag(3, WireType.LengthDelimited);
                            writer.WriteMessage(argument, sizeCacheId);
                        }
                    }
                }
                if (identifier150 != null && identifier150.Count > 0)
                {
                    foreach (var segment in identifier150)
                    {
                        if (segment != null)
                        {
                            writer.WriteTag(4, WireType.LengthDelimited);
                            writer.WriteString(segment);
                        }
                    }
                }
                // Written only when set, even as an empty string.
                if (identifier151 != null)
                {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(identifier151);
                }
                if (identifier152 != null && identifier152.Count > 0)
                {
                    foreach (var info in identifier152)
                    {
                        if (info != null)
                        {
                            writer.WriteTag(6, WireType.LengthDelimited);
                            writer.WriteMessage(info, sizeCacheId);
                        }
                    }
                }
                if (identifier153 != null && identifier153.Count > 0)
                {
                    foreach (var playCode in identifier153)
                    {
                        if (playCode != null)
                        {
                            writer.WriteTag(7, WireType.LengthDelimited);
                            writer.WriteString(playCode);
                        }
                    }
                }
            }

            /// <summary>
            /// Repeated fields append to the lists already present and create them on the first
            /// element. Wrong wire types throw WrongWireTypeException with the field number and name.
            /// Unknown numbers are skipped.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType fieldType;
                while (reader.ReadHeader(out fieldNumber, out fieldType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier147 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(1, "GameId");
                                }
                                break;
                            }
                        case 2:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier148 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(2, "ConnectionId");
                                }
                                break;
                            }
                        case 3:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    // The list is created only when field 3 first appears. Without
                                    // any arguments on the wire, identifier149 stays as it was.
                                    if (identifier149 == null)
                                    {
                                        identifier149 = new List<Channel.KeyValue>();
                                    }
                                    identifier149.Add(reader.ReadMessage(new Channel.KeyValue()));
                                }
                                else
                                {
                                    throw new WrongWireTypeException(3, "AuthenticationArguments");
                                }
                                break;
                            }
                        case 4:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    if (identifier150 == null)
                                    {
                                        identifier150 = new List<string>();
                                    }
                                    identifier150.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new WrongWireTypeException(4, "PlayerInsightSegments");
                                }
                                break;
                            }
                        case 5:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier151 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(5, "ClientAPI");
                                }
                                break;
                            }
                        case 6:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    if (identifier152 == null)
                                    {
                                        identifier152 = new List<Channel.KeyValue>();
                                    }
                                    identifier152.Add(reader.ReadMessage(new Channel.KeyValue()));
                                }
                                else
                                {
                                    throw new WrongWireTypeException(6, "ClientInfo");
                                }
                                break;
                            }
                        case 7:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    if (identifier153 == null)
                                    {
                                        identifier153 = new List<string>();
                                    }
                                    identifier153.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new WrongWireTypeException(7, "PlayCodes");
                                }
                                break;
                            }
                        default:
                            {
                                // Skipping keeps the reader aligned on the next header.
                                reader.Skip(fieldNumber, fieldType);
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Must test the same conditions as Serialize, or the size will not match the written
            /// bytes. Nested arguments and client info are sized with the same sizeCacheId that
            /// Serialize hands down.
            /// </summary>
            public int CalculateSize(
                object sizeCacheId)
            {
                // Compared by reference. The cached value is returned even if fields changed after
                // the count.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                var number = 0;
                if (identifier147 != null)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier147));
                }
                if (identifier148 != null)
                {
                    number += (MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier148));
                }
                if (identifier149 != null && identifier149.Count > 0)
                {
                    foreach (Channel.KeyValue argument in identifier149)
                    {
                        if (argument != null)
                        {
                            number += (MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(argument, sizeCacheId));
                        }
                    }
                }
                if (identifier150 != null && identifier150.Count > 0)
                {
                    foreach (string segment in identifier150)
                    {
                        if (segment != null)
                        {
                            number += (MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment));
                        }
                    }
                }
                if (identifier151 != null)
                {
                    number += (MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier151));
                }
                if (identifier152 != null && identifier152.Count > 0)
                {
                    foreach (Channel.KeyValue info in identifier152)
                    {
                        if (info != null)
                        {
                            number += (MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId));
                        }
                    }
                }
                // Each non-null play code adds GetTagSize(7) plus its string size. Two codes and a
                // null add two such terms.
                if (identifier153 != null && identifier153.Count > 0)
                {
                    foreach (string playCode in identifier153)
                    {
                        if (playCode != null)
                        {
                            number += (MessageSizer.GetTagSize(7) + MessageSizer.GetStringSize(playCode));
                        }
                    }
                }
                // The cache is set only after the full sum, so a returned cached value is always
                // complete.
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }

        public partial class CreateRoomArgs : IMessage
        {
            /// <summary>
            /// Holder of two strings, two flags and an argument list. The accessors store and
            /// return values unchanged, with no checks.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            private string firstText;

            public string RoomId
            {
                get { return firstText; }
                set { firstText = value; }
            }

            private string secondText;

            public string RoomType
            {
                get { return secondText; }
                set { secondText = value; }
            }

            /// <summary>
            /// The flags start as false, and the texts and list as null, until set.
            /// </summary>
            private bool firstFlag;

            public bool Visible
            {
                get { return firstFlag; }
                set { firstFlag = value; }
            }

            /// <summary>
            /// Arguments use the same KeyValue key/value message as the request.
            /// </summary>
            private List<Channel.KeyValue> arguments;

            public List<Channel.KeyValue> RoomData
            {
                get { return arguments; }
                set { arguments = value; }
            }

            private bool secondFlag;

            public bool IsDevRoom
            {
                get { return secondFlag; }
                set { secondFlag = value; }
            }
        }
    }
}
