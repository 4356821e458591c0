/*
 * Builds, writes and reads the authentication request message in protobuf wire format, and holds
 * the data fields of the room creation request. AuthenticateArgs writes its seven fields in
 * ascending number order in Serialize and reads them back in any order in Deserialize.
 * CalculateSize adds up the same tags and values under the same null and empty checks, so the size
 * it reports matches the bytes Serialize writes. The size is stored together with the sizeCacheId
 * object it was computed for, and that stored size is returned while the same object is passed
 * again. CreateRoomArgs here only keeps its values behind properties.
 */
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {

        // Authentication request
        public class AuthenticateArgs : IMessage
        {
            /// <summary>
            /// Wire layout: 1 game id, 2 connection id, 3 repeated authentication arguments, 4
            /// repeated player insight segments, 5 client API, 6 repeated client info, 7 repeated
            /// play codes. AuthenticateCaller fills it from its own fields.
            /// </summary>
            private object cachedSizeId;

            /// <summary>
            /// Size stored by the last CalculateSize call. It holds only while cachedSizeId is the
            /// same object as the id passed in.
            /// </summary>
            private int cachedSize;

            /// <summary>
            /// Field 1. It is left off the wire when null, but an empty string is still written.
            /// </summary>
            private string gameId;

            public string GameId
            {
                get { return gameId; }
                set { gameId = value; }
            }

            /// <summary>
            /// Field 2. It follows the same null rule as GameId.
            /// </summary>
            private string connectionId;

            public string ConnectionId
            {
                get { return connectionId; }
                set { connectionId = value; }
            }

            /// <summary>
            /// Key/value pairs as KeyValue messages. The callers build this list from a
            /// dictionary with KeyValueConverter.Convert.
            /// </summary>
            private List<Channel.KeyValue> authenticationArguments;

            public List<Channel.KeyValue> AuthenticationArguments
            {
                get { return authenticationArguments; }
                set { authenticationArguments = value; }
            }

            /// <summary>
            /// Field 4. Each non-null entry is written as its own tag-4 string, so a list of three
            /// segments gives three separate field-4 entries on the wire.
            /// </summary>
            private List<string> playerInsightSegments;

            public List<string> PlayerInsightSegments
            {
                get { return playerInsightSegments; }
                set { playerInsightSegments = value; }
            }

            /// <summary>
            /// Field 5. It is written only when not null.
            /// </summary>
            private string clientAPI;

            public string ClientAPI
            {
                get { return clientAPI; }
                set { clientAPI = value; }
            }

            /// <summary>
            /// Field 6. It holds KeyValue messages built the same way as the authentication
            /// arguments.
            /// </summary>
            private List<Channel.KeyValue> clientInfo;

            public List<Channel.KeyValue> ClientInfo
            {
                get { return clientInfo; }
                set { clientInfo = value; }
            }

            /// <summary>
            /// Field 7. Each non-null entry becomes one tag-7 string.
            /// </summary>
            private List<string> playCodes;

            public List<string> PlayCodes
            {
                get { return playCodes; }
                set { playCodes = value; }
            }

            /// <summary>
            /// Writes tags from the protobuf field number and wire type. Every field here is
            /// length-delimited, so field 1 gets the tag (1 &lt;&lt; 3) | 2 = 10, which fits in one
            /// byte. Null or empty lists write nothing, and null entries inside a list are dropped,
            /// so a reader can get fewer elements than the list held. The sizeCacheId is passed on
            /// to WriteMessage for the nested KeyValue messages.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (GameId != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(GameId);
                }
                if (ConnectionId != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(ConnectionId);
                }
                if (AuthenticationArguments != null && AuthenticationArguments.Count > 0)
                {
                    foreach (var argument in AuthenticationArguments)
                    {
                        // Null entries are skipped here and in CalculateSize alike, which keeps
                        // the written bytes and the computed size in step.
                        if (argument != null)
                        {
                            writer.WriteTag(3, WireType.LengthDelimited);
                            writer.WriteMessage(argument, sizeCacheId);
                        }
                    }
                }
                if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
                {
                    foreach (var segment in PlayerInsightSegments)
                    {
                        if (segment != null)
                        {
                            writer.WriteTag(4, WireType.LengthDelimited);
                            writer.WriteString(segment);
                        }
                    }
                }
                if (ClientAPI != null)
                {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(ClientAPI);
                }
                if (ClientInfo != null && ClientInfo.Count > 0)
                {
                    foreach (var info in ClientInfo)
                    {
                        if (info != null)
                        {
                            writer.WriteTag(6, WireType.LengthDelimited);
                            writer.WriteMessage(info, sizeCacheId);
                        }
                    }
                }
                if (PlayCodes != null && PlayCodes.Count > 0)
                {
                    foreach (var playCode in PlayCodes)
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
                // Loops until ReadHeader reports no further header. Fields already set on this
                // instance are not cleared first, so scalars missing from the input keep their
                // earlier values, and a scalar read twice keeps the last one.
                while (reader.ReadHeader(out fieldNumber, out fieldType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    GameId = reader.ReadString();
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
                                    ConnectionId = reader.ReadString();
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
                                    // any arguments on the wire, AuthenticationArguments stays as it was.
                                    if (AuthenticationArguments == null)
                                    {
                                        AuthenticationArguments = new List<Channel.KeyValue>();
                                    }
                                    // Each tag-3 entry is read into a fresh KeyValue and appended
                                    // in wire order.
                                    AuthenticationArguments.Add(reader.ReadMessage(new Channel.KeyValue()));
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
                                    if (PlayerInsightSegments == null)
                                    {
                                        PlayerInsightSegments = new List<string>();
                                    }
                                    // Appends in arrival order. Reading into an instance that
                                    // already holds segments adds to them and does not replace
                                    // them.
                                    PlayerInsightSegments.Add(reader.ReadString());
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
                                    ClientAPI = reader.ReadString();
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
                                    if (ClientInfo == null)
                                    {
                                        ClientInfo = new List<Channel.KeyValue>();
                                    }
                                    // Follows the same append rule as field 3, applied to
                                    // ClientInfo.
                                    ClientInfo.Add(reader.ReadMessage(new Channel.KeyValue()));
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
                                    if (PlayCodes == null)
                                    {
                                        PlayCodes = new List<string>();
                                    }
                                    PlayCodes.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new WrongWireTypeException(7, "PlayCodes");
                                }
                                break;
                            }
                        default:
                            {
                                // An unknown field number is passed to Skip together with its wire
                                // type, so the reader can move past that value and go on to the
                                // next header.
                                reader.Skip(fieldNumber, fieldType);
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Sums the encoded bytes of this message's own fields, as Serialize would write them.
            /// </summary>
            public int CalculateSize(
                object sizeCacheId)
            {
                // Compares object references, so only the very same id object hits the cache. If a
                // property changes and the same id is passed again, the earlier, now outdated size
                // is returned.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                // Each term is the tag size plus the value size, under exactly the conditions
                // Serialize uses. Tags for field numbers 1 to 15 each encode in one varint byte.
                var number = 0;
                if (GameId != null)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(GameId));
                }
                if (ConnectionId != null)
                {
                    number += (MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(ConnectionId));
                }
                if (AuthenticationArguments != null && AuthenticationArguments.Count > 0)
                {
                    foreach (Channel.KeyValue argument in AuthenticationArguments)
                    {
                        if (argument != null)
                        {
                            // The nested KeyValue size is computed with the same id this method
                            // received.
                            number += (MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(argument, sizeCacheId));
                        }
                    }
                }
                if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
                {
                    foreach (string segment in PlayerInsightSegments)
                    {
                        if (segment != null)
                        {
                            number += (MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment));
                        }
                    }
                }
                if (ClientAPI != null)
                {
                    number += (MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(ClientAPI));
                }
                if (ClientInfo != null && ClientInfo.Count > 0)
                {
                    foreach (Channel.KeyValue info in ClientInfo)
                    {
                        if (info != null)
                        {
                            number += (MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId));
                        }
                    }
                }
                if (PlayCodes != null && PlayCodes.Count > 0)
                {
                    foreach (string playCode in PlayCodes)
                    {
                        if (playCode != null)
                        {
                            number += (MessageSizer.GetTagSize(7) + MessageSizer.GetStringSize(playCode));
                        }
                    }
                }
                // The result is stored only after the full sum is done, and it is keyed to this id
                // for later calls.
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }

        public partial class CreateRoomArgs : IMessage
        {
            /// <summary>
            /// Same size cache pair as AuthenticateArgs, keyed by the identity of the id object.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            /// <summary>
            /// Backs RoomId.
            /// </summary>
            private string firstText;

            public string RoomId
            {
                get { return firstText; }
                set { firstText = value; }
            }

            /// <summary>
            /// Backs RoomType.
            /// </summary>
            private string secondText;

            public string RoomType
            {
                get { return secondText; }
                set { secondText = value; }
            }

            /// <summary>
            /// Backs Visible. It defaults to false.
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

            /// <summary>
            /// Backs IsDevRoom. It defaults to false.
            /// </summary>
            private bool secondFlag;

            public bool IsDevRoom
            {
                get { return secondFlag; }
                set { secondFlag = value; }
            }
        }
    }
}
