using System;
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{

    public abstract partial class Channel
    {

        #region Authentication callers

        /// <summary>
        ///     Authenticates a user for a game with the given authentication arguments
        ///     and converts the result.
        /// </summary>
        public abstract class identifier170<T>
        {
            // the connection that will be used
            public Channel Channel;

            // each caller can only be used once
            private bool inUse;
            /// <summary>
            /// Stored when CallAsync starts so success can hand on the converted result; nothing
            /// ever clears it, in keeping with one use per caller.
            /// </summary>
            private Callback<T> onSuccess;

            /// <summary>
            /// Call and CallAsync read these fields when they build the request. Reassigning a
            /// field afterwards does not change a request already built.
            /// </summary>
            public string GameId;

            public string ConnectionId;

            /// <summary>
            /// Turned into the repeated field 3 of the request by KeyValueConverter.Convert on every
            /// call. No conversion is done when the caller is set up.
            /// </summary>
            public Dictionary<string, string> AuthenticationArguments;

            public List<string> PlayerInsightSegments;

            public string ClientAPI;

            /// <summary>
            /// Converted the same way as AuthenticationArguments and sent as the repeated field 6.
            /// </summary>
            public Dictionary<string, string> ClientInfo;

            public List<string> PlayCodes;

            /// <summary>
            /// Turns the raw result into T. On the blocking path it runs inside Call. On the async
            /// path it runs inside success, before onSuccess is invoked.
            /// </summary>
            public abstract T Convert(identifier154 output);

            /// <summary>
            /// Blocking request with message type 13. It neither reads nor sets inUse, so it can be
            /// called again, even after CallAsync.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<identifier146, identifier154, PlayerIOError>(13, new identifier146
                {
                    identifier147 = GameId,
                    identifier148 = ConnectionId,
                    identifier149 = KeyValueConverter.Convert(AuthenticationArguments),
                    identifier150 = PlayerInsightSegments,
                    identifier151 = ClientAPI,
                    identifier152 = KeyValueConverter.Convert(ClientInfo),
                    identifier153 = PlayCodes
                }));
            }

            /// <summary>
            /// Non-blocking form of the same type 13 request. The first call marks the caller used.
            /// Any later call throws before anything is sent, including after a failed first call,
            /// because inUse is never reset.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // The flag and the callback are set before the send, so success finds
                    // onSuccess assigned even if the channel completes at once.
                    inUse = true;
                    this.onSuccess = onSuccess;

                    Channel.Call<identifier146, identifier154, PlayerIOError>(13, new identifier146
                    {
                        identifier147 = GameId,
                        identifier148 = ConnectionId,
                        identifier149 = KeyValueConverter.Convert(AuthenticationArguments),
                        identifier150 = PlayerInsightSegments,
                        identifier151 = ClientAPI,
                        identifier152 = KeyValueConverter.Convert(ClientInfo),
                        identifier153 = PlayCodes
                    }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Completion handler given to the channel. Convert runs even when onSuccess is null,
            /// and the value is then dropped. onError goes straight to the channel and never passes
            /// through this method.
            /// </summary>
            private void success(identifier154 output)
            {
                var value = Convert(output);

                if (this.onSuccess != null)
                    this.onSuccess(value);
            }
        }


        /// <summary>
        ///  Used to log in partner users
        /// </summary>
        public abstract class identifier145<T>
        {
            // the connection that will be used
            public Channel Channel;

            // each caller can only be used once
            private bool inUse;
            /// <summary>
            /// Same one-shot rule as the other caller: set once in CallAsync, never cleared.
            /// </summary>
            private Callback<T> onSuccess;

            public string GameId;

            public string ConnectionId;

            public string UserId;

            public string Auth;

            /// <summary>
            /// Sent as request field 5, right after the user id and auth string.
            /// </summary>
            public string PartnerId;

            public List<string> PlayerInsightSegments;
            public string ClientAPI;
            public Dictionary<string, string> ClientInfo;

            /// <summary>
            /// Turns the partner sign-in result into T. It runs in Call or in success, always
            /// before onSuccess.
            /// </summary>
            public abstract T Convert(identifier132 output);

            /// <summary>
            /// Blocking request with message type 10. PlayerInsightSegments goes out as the same
            /// list; only ClientInfo goes through KeyValueConverter.Convert. This path does not use
            /// inUse.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<identifier120, identifier132, PlayerIOError>(10, new identifier120
                {
                    identifier121 = GameId, identifier122 = ConnectionId, identifier123 = UserId, identifier124 = Auth, identifier125 = PartnerId, identifier126 = PlayerInsightSegments, identifier127 = ClientAPI, identifier128 = KeyValueConverter.Convert(ClientInfo)
                }));
            }

            /// <summary>
            /// Non-blocking type 10 request. A second call throws, whatever the outcome of the
            /// first.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<identifier120, identifier132, PlayerIOError>
                        (10, new identifier120
                        {
                            identifier121 = GameId, identifier122 = ConnectionId, identifier123 = UserId, identifier124 = Auth, identifier125 = PartnerId, identifier126 = PlayerInsightSegments, identifier127 = ClientAPI, identifier128 = KeyValueConverter.Convert(ClientInfo)
                        }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Convert runs before the null check, so it also runs when no success callback was
            /// given.
            /// </summary>
            private void success(identifier132 output)
            {
                var value = Convert(output);

                if (this.onSuccess != null)
                    this.onSuccess(value);
            }
        }

        #endregion

        #region Authentication output

        /// <summary>
        /// Result of the type 13 request and the input to identifier170.Convert. Field numbers 1 to
        /// 12 fix the wire layout and must match the other side. The names in the exception
        /// messages map to those numbers.
        /// </summary>
        public class identifier154 : IMessage
        {
            /// <summary>
            /// Holds the sizeCacheId object of the last count. While the same object is passed in,
            /// CalculateSize returns cachedSize even if fields have changed since.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            private string token;

            public string identifier155
            {
                get { return token; }
                set { token = value; }
            }

            private string userId;

            public string identifier156
            {
                get { return userId; }
                set { userId = value; }
            }

            private bool showBranding;

            public bool identifier157
            {
                get { return showBranding; }
                set { showBranding = value; }
            }
            
            private string gameFSRedirectMap;

            public string identifier158
            {
                get { return gameFSRedirectMap; }
                set { gameFSRedirectMap = value; }
            }

            private PlayerInsightState playerInsightState;

            public PlayerInsightState identifier159
            {
                get { return playerInsightState; }
                set { playerInsightState = value; }
            }

            private List<identifier167> startDialogs;

            public List<identifier167> identifier160
            {
                get { return startDialogs; }
                set { startDialogs = value; }
            }

            private bool isSocialNetworkUser;

            public bool identifier161
            {
                get { return isSocialNetworkUser; }
                set { isSocialNetworkUser = value; }
            }

            private List<string> newPlayCodes;

            public List<string> identifier162
            {
                get { return newPlayCodes; }
                set { newPlayCodes = value; }
            }

            private string notificationClickPayload;

            public string identifier163
            {
                get { return notificationClickPayload; }
                set { notificationClickPayload = value; }
            }

            private bool isInstalledByYahoo;

            public bool identifier164
            {
                get { return isInstalledByYahoo; }
                set { isInstalledByYahoo = value; }
            }

            private List<string> apiEndPoints;

            public List<string> identifier165
            {
                get { return apiEndPoints; }
                set { apiEndPoints = value; }
            }

            private int apiSecurity;

            public int identifier166
            {
                get { return apiSecurity; }
                set { apiSecurity = value; }
            }



            /// <summary>
            /// Fields are written in ascending number order. Defaults are left out: null strings
            /// and lists, false flags and a zero identifier166 are not written, and a reader sees
            /// them as defaults. An empty string is not null, so it is written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (identifier155 != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier155);
                }
                if (identifier156 != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier156);
                }
                if (identifier157)
                {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(identifier157);
                }
                if (identifier158 != null)
                {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(identifier158);
                }
                if (identifier159 != null)
                {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    // The same sizeCacheId is handed down, so nested messages are sized against
                    // the same cache key as this message.
                    writer.WriteMessage(identifier159, sizeCacheId);
                }
                // Repeated field with one tag per element. Null entries are skipped, so three
                // dialogs with one null yield two field 6 entries.
                if (identifier160 != null && identifier160.Count > 0)
                {
                    foreach (var dialog in identifier160)
                    {
                        if (dialog != null)
                        {
                            writer.WriteTag(6, WireType.LengthDelimited);
                            writer.WriteMessage(dialog, sizeCacheId);
                        }
                    }
                }
                if (identifier161)
                {
                    writer.WriteTag(7, WireType.Varint);
                    writer.WriteBool(identifier161);
                }
                if (identifier162 != null && identifier162.Count > 0)
                {
                    foreach (var playCode in identifier162)
                    {
                        if (playCode != null)
                        {
                            writer.WriteTag(8, WireType.LengthDelimited);
                            writer.WriteString(playCode);
                        }
                    }
                }
                if (identifier163 != null)
                {
                    writer.WriteTag(9, WireType.LengthDelimited);
                    writer.WriteString(identifier163);
                }
                if (identifier164)
                {
                    writer.WriteTag(10, WireType.Varint);
                    writer.WriteBool(identifier164);
                }
                if (identifier165 != null && identifier165.Count > 0)
                {
                    foreach (var endPoint in identifier165)
                    {
                        if (endPoint != null)
                        {
                            writer.WriteTag(11, WireType.LengthDelimited);
                            writer.WriteString(endPoint);
                        }
                    }
                }
                // Zero is the omitted default. Any other value, negative ones included, is written
                // as field 12 with varint type.
                if (identifier166 != 0)
                {
                    writer.WriteTag(12, WireType.Varint);
                    writer.WriteInt32(identifier166);
                }
            }

            /// <summary>
            /// Reads until ReadHeader reports no more fields. A known field with the wrong wire
            /// type throws WrongWireTypeException with its number and name. Unknown numbers are skipped, so
            /// added fields do not break this reader. A scalar field seen twice keeps the last
            /// value.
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
                                    identifier155 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(1, "Token");
                                }
                                break;
                            }
                        case 2:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier156 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(2, "UserId");
                                }
                                break;
                            }
                        case 3:
                            {
                                if (fieldType == WireType.Varint)
                                {
                                    identifier157 = reader.ReadBool();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(3, "ShowBranding");
                                }
                                break;
                            }
                        case 4:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier158 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(4, "GameFSRedirectMap");
                                }
                                break;
                            }
                        case 5:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier159 = reader.ReadMessage(new PlayerInsightState());
                                }
                                else
                                {
                                    throw new WrongWireTypeException(5, "PlayerInsightState");
                                }
                                break;
                            }
                        case 6:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    // The list is created on the first element and then appended
                                    // to. Deserializing into an object that already holds dialogs
                                    // keeps the old ones ahead of the new.
                                    if (identifier160 == null)
                                    {
                                        identifier160 = new List<identifier167>();
                                    }
                                    identifier160.Add(reader.ReadMessage(new identifier167()));
                                }
                                else
                                {
                                    throw new WrongWireTypeException(6, "StartDialogs");
                                }
                                break;
                            }
                        case 7:
                            {
                                if (fieldType == WireType.Varint)
                                {
                                    identifier161 = reader.ReadBool();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(7, "IsSocialNetworkUser");
                                }
                                break;
                            }
                        case 8:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    if (identifier162 == null)
                                    {
                                        identifier162 = new List<string>();
                                    }
                                    identifier162.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new WrongWireTypeException(8, "NewPlayCodes");
                                }
                                break;
                            }
                        case 9:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    identifier163 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(9, "NotificationClickPayload");
                                }
                                break;
                            }
                        case 10:
                            {
                                if (fieldType == WireType.Varint)
                                {
                                    identifier164 = reader.ReadBool();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(10, "IsInstalledByYahoo");
                                }
                                break;
                            }
                        case 11:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    if (identifier165 == null)
                                    {
                                        identifier165 = new List<string>();
                                    }
                                    identifier165.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new WrongWireTypeException(11, "ApiEndPoints");
                                }
                                break;
                            }
                        case 12:
                            {
                                if (fieldType == WireType.Varint)
                                {
                                    identifier166 = reader.ReadInt32();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(12, "ApiSecurity");
                                }
                                break;
                            }
                        default:
                            {
                                // Consumes the unknown field so the next header is read from the
                                // right place.
                                reader.Skip(fieldNumber, fieldType);
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Must test exactly the conditions Serialize uses, field by field. Otherwise the
            /// computed length disagrees with the bytes written.
            /// </summary>
            public int CalculateSize(
                object sizeCacheId)
            {
                // Compared by reference. A new sizeCacheId object forces a full recount.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                var number = 0;
                if (identifier155 != null)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier155));
                }
                if (identifier156 != null)
                {
                    number += (MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier156));
                }
                if (identifier157)
                {
                    number += (MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(identifier157));
                }
                if (identifier158 != null)
                {
                    number += (MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier158));
                }
                if (identifier159 != null)
                {
                    number += (MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(identifier159, sizeCacheId));
                }
                if (identifier160 != null && identifier160.Count > 0)
                {
                    foreach (identifier167 dialog in identifier160)
                    {
                        if (dialog != null)
                        {
                            number += (MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(dialog, sizeCacheId));
                        }
                    }
                }
                if (identifier161)
                {
                    number += (MessageSizer.GetTagSize(7) + MessageSizer.GetBoolSize(identifier161));
                }
                // Every element pays its own tag: two play codes cost 2 × GetTagSize(8) plus both
                // string sizes. A null element costs nothing, as in Serialize.
                if (identifier162 != null && identifier162.Count > 0)
                {
                    foreach (string playCode in identifier162)
                    {
                        if (playCode != null)
                        {
                            number += (MessageSizer.GetTagSize(8) + MessageSizer.GetStringSize(playCode));
                        }
                    }
                }
                if (identifier163 != null)
                {
                    number += (MessageSizer.GetTagSize(9) + MessageSizer.GetStringSize(identifier163));
                }
                if (identifier164)
                {
                    number += (MessageSizer.GetTagSize(10) + MessageSizer.GetBoolSize(identifier164));
                }
                if (identifier165 != null && identifier165.Count > 0)
                {
                    foreach (string endPoint in identifier165)
                    {
                        if (endPoint != null)
                        {
                            number += (MessageSizer.GetTagSize(11) + MessageSizer.GetStringSize(endPoint));
                        }
                    }
                }
                if (identifier166 != 0)
                {
                    number += (MessageSizer.GetTagSize(12) + MessageSizer.GetInt32Size(identifier166));
                }
                // The cache is set only after the full sum, so it never holds a partial count.
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }

        // Dialog to show at start, with its arguments
        public class identifier167 : IMessage
        {
            /// <summary>
            /// Same reference-keyed size cache as the result message.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            private string name;

            public string identifier168
            {
                get { return name; }
                set { name = value; }
            }

            private List<KeyValue> arguments;

            public List<KeyValue> identifier169
            {
                get { return arguments; }
                set { arguments = value; }
            }

            /// <summary>
            /// Writes the name as field 1, then each non-null argument as field 2. A null or empty
            /// argument list writes nothing after the name.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (identifier168 != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier168);
                }
                if (identifier169 != null && identifier169.Count > 0)
                {
                    foreach (var argument in identifier169)
                    {
                        if (argument != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(argument, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// An argument list present before the call is appended to, not replaced. A wrong wire
            /// type on field 1 or 2 throws, and other numbers are skipped.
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
                                    identifier168 = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(1, "Name");
                                }
                                break;
                            }
                        case 2:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    if (identifier169 == null)
                                    {
                                        identifier169 = new List<KeyValue>();
                                    }
                                    identifier169.Add(reader.ReadMessage(new KeyValue()));
                                }
                                else
                                {
                                    throw new WrongWireTypeException(2, "Arguments");
                                }
                                break;
                            }
                        default:
                            {
                                reader.Skip(fieldNumber, fieldType);
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Must mirror Serialize: the name only when not null, and one tag plus message size
            /// for each non-null argument.
            /// </summary>
            public int CalculateSize(
                object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                var number = 0;
                if (identifier168 != null)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier168));
                }
                if (identifier169 != null && identifier169.Count > 0)
                {
                    foreach (KeyValue argument in identifier169)
                    {
                        if (argument != null)
                        {
                            number += (MessageSizer.GetTagSize(2) + MessageSizer.GetMessageSize(argument, sizeCacheId));
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }
        #endregion
        #region Error output
        public partial class ErrorOutput : IMessage
        {
            /// <summary>
            /// Field 1 holds the error code and is left out when zero, so a zero code and an absent
            /// one read back the same. The message is written only when not null.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (ErrorCode != 0)
                {
                    writer.WriteTag(1, WireType.Varint);
                    writer.WriteInt32(ErrorCode);
                }
                if (Message != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(Message);
                }
            }

            /// <summary>
            /// A wrong wire type on field 1 or 2 throws WrongWireTypeException. Other field numbers are
            /// skipped.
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
                                if (fieldType == WireType.Varint)
                                {
                                    ErrorCode = reader.ReadInt32();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(1, "ErrorCode");
                                }
                                break;
                            }
                        case 2:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    Message = reader.ReadString();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(2, "Message");
                                }
                                break;
                            }
                        default:
                            {
                                reader.Skip(fieldNumber, fieldType);
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Mirrors Serialize: a zero code and a null message add nothing. Nothing set gives a
            /// size of 0.
            /// </summary>
            public int CalculateSize(
                object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                var number = 0;
                if (ErrorCode != 0)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size(ErrorCode));
                }
                if (Message != null)
                {
                    number += (MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Message));
                }
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }
        #endregion
    }
}
