/*
 * Turns authentication settings into request messages, sends them over a Channel and converts the
 * typed replies; it also encodes the reply messages and the error message. AuthenticateCaller
 * builds an AuthenticateArgs for message type 13, and ConnectCaller builds a ConnectArgs for type
 * 10. Each caller has a blocking Call that returns the converted result, and a CallAsync that
 * marks the caller as used and hands a private success method to Channel.Call as its reply
 * callback. That method runs the subclass's Convert and then the stored callback.
 * AuthenticateOutput, StartDialog and ErrorOutput each pair Serialize, Deserialize and a cached
 * CalculateSize over fixed field numbers, and they skip unknown numbers when reading.
 */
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
        public abstract class AuthenticateCaller<T>
        {
            // the connection that will be used
            public Channel Channel;

            // each caller can only be used once
            private bool inUse;
            /// <summary>
            /// Callback kept by CallAsync for the success method. When it is null, the converted
            /// value is dropped.
            /// </summary>
            private Callback<T> onSuccess;

            /// <summary>
            /// Copied into field 1 of each request this caller builds. ConnectionId below goes into
            /// field 2 in the same way.
            /// </summary>
            public string GameId;

            public string ConnectionId;

            /// <summary>
            /// Turned into the repeated field 3 of the request by KeyValueConverter.Convert on every
            /// call. No conversion is done when the caller is set up.
            /// </summary>
            public Dictionary<string, string> AuthenticationArguments;

            /// <summary>
            /// The request gets this same list object, not a copy.
            /// </summary>
            public List<string> PlayerInsightSegments;

            public string ClientAPI;

            /// <summary>
            /// Converted to KeyValue messages by KeyValueConverter.Convert on each call, like
            /// AuthenticationArguments.
            /// </summary>
            public Dictionary<string, string> ClientInfo;

            /// <summary>
            /// Passed through as the same list object, like PlayerInsightSegments.
            /// </summary>
            public List<string> PlayCodes;

            /// <summary>
            /// Implemented by subclasses to turn the raw reply into T. Both the blocking Call and
            /// the async success path go through it.
            /// </summary>
            public abstract T Convert(AuthenticateOutput output);

            /// <summary>
            /// Blocking send of message type 13, with PlayerIOError as the error type. The request
            /// is rebuilt from the current field values on each call, so changes made between calls
            /// go out with the next one. This path neither reads nor sets inUse, so it can run any
            /// number of times, even after CallAsync.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<AuthenticateArgs, AuthenticateOutput, PlayerIOError>(13, new AuthenticateArgs
                {
                    GameId = GameId,
                    ConnectionId = ConnectionId,
                    AuthenticationArguments = KeyValueConverter.Convert(AuthenticationArguments),
                    PlayerInsightSegments = PlayerInsightSegments,
                    ClientAPI = ClientAPI,
                    ClientInfo = KeyValueConverter.Convert(ClientInfo),
                    PlayCodes = PlayCodes
                }));
            }

            /// <summary>
            /// inUse is set before the request is sent, and this class never resets it. A second
            /// CallAsync therefore throws even if the first one failed. onError goes to
            /// Channel.Call unchanged, while success wraps the reply before onSuccess sees it.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;

                    Channel.Call<AuthenticateArgs, AuthenticateOutput, PlayerIOError>(13, new AuthenticateArgs
                    {
                        GameId = GameId,
                        ConnectionId = ConnectionId,
                        AuthenticationArguments = KeyValueConverter.Convert(AuthenticationArguments),
                        PlayerInsightSegments = PlayerInsightSegments,
                        ClientAPI = ClientAPI,
                        ClientInfo = KeyValueConverter.Convert(ClientInfo),
                        PlayCodes = PlayCodes
                    }, success, onError);
                }
                else
                {
                    // Thrown straight to the code that called CallAsync. It is a plain Exception,
                    // not a PlayerIOError, and it never reaches onError.
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Runs Convert before checking the callback, so Convert runs even when onSuccess is
            /// null.
            /// </summary>
            private void success(AuthenticateOutput output)
            {
                var value = Convert(output);

                if (this.onSuccess != null)
                    this.onSuccess(value);
            }
        }


        /// <summary>
        ///  Used to log in partner users
        /// </summary>
        public abstract class ConnectCaller<T>
        {
            // the connection that will be used
            public Channel Channel;

            // each caller can only be used once
            private bool inUse;
            /// <summary>
            /// Plays the same role as in AuthenticateCaller: it is set by CallAsync and read by
            /// success.
            /// </summary>
            private Callback<T> onSuccess;

            public string GameId;

            public string ConnectionId;

            /// <summary>
            /// UserId, Auth and PartnerId are copied unchanged into the ConnectArgs of each call.
            /// </summary>
            public string UserId;

            public string Auth;

            public string PartnerId;

            public List<string> PlayerInsightSegments;
            public string ClientAPI;
            /// <summary>
            /// The only dictionary in this caller. It goes through KeyValueConverter.Convert on
            /// each call.
            /// </summary>
            public Dictionary<string, string> ClientInfo;

            /// <summary>
            /// As in AuthenticateCaller, both Call and success pass the reply through this method.
            /// </summary>
            public abstract T Convert(ConnectOutput output);

            /// <summary>
            /// Blocking request with message type 10. PlayerInsightSegments goes out as the same
            /// list; only ClientInfo goes through KeyValueConverter.Convert. This path does not use
            /// inUse.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<ConnectArgs, ConnectOutput, PlayerIOError>(10, new ConnectArgs
                {
                    GameId = GameId, ConnectionId = ConnectionId, UserId = UserId, Auth = Auth, PartnerId = PartnerId, PlayerInsightSegments = PlayerInsightSegments, ClientAPI = ClientAPI, ClientInfo = KeyValueConverter.Convert(ClientInfo)
                }));
            }

            /// <summary>
            /// Same single-use rule as AuthenticateCaller.CallAsync. It sends message type 10 with
            /// a ConnectArgs built exactly as Call builds it, and the flag stays set after the
            /// request, whatever its outcome.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<ConnectArgs, ConnectOutput, PlayerIOError>
                        (10, new ConnectArgs
                        {
                            GameId = GameId, ConnectionId = ConnectionId, UserId = UserId, Auth = Auth, PartnerId = PartnerId, PlayerInsightSegments = PlayerInsightSegments, ClientAPI = ClientAPI, ClientInfo = KeyValueConverter.Convert(ClientInfo)
                        }, success, onError);
                }
                else
                {
                    // Thrown to the code that called CallAsync and not routed to onError.
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Converts first, then forwards the value only when a callback was given.
            /// </summary>
            private void success(ConnectOutput output)
            {
                var value = Convert(output);

                if (this.onSuccess != null)
                    this.onSuccess(value);
            }
        }

        #endregion

        #region Authentication output

        /// <summary>
        /// Result of the type 13 request and the input to AuthenticateCaller.Convert. Field numbers 1 to
        /// 12 fix the wire layout and must match the other side. The names in the exception
        /// messages map to those numbers.
        /// </summary>
        public class AuthenticateOutput : IMessage
        {
            /// <summary>
            /// Size cache pair, keyed by the identity of the id object passed to CalculateSize.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            /// <summary>
            /// Field 1, a length-delimited string.
            /// </summary>
            private string token;

            public string Token
            {
                get { return token; }
                set { token = value; }
            }

            /// <summary>
            /// Field 2, a length-delimited string.
            /// </summary>
            private string userId;

            public string UserId
            {
                get { return userId; }
                set { userId = value; }
            }

            /// <summary>
            /// Field 3, a varint. Only true is written, so false and a missing field read back the
            /// same.
            /// </summary>
            private bool showBranding;

            public bool ShowBranding
            {
                get { return showBranding; }
                set { showBranding = value; }
            }
            
            /// <summary>
            /// Field 4, a length-delimited string.
            /// </summary>
            private string gameFSRedirectMap;

            public string GameFSRedirectMap
            {
                get { return gameFSRedirectMap; }
                set { gameFSRedirectMap = value; }
            }

            /// <summary>
            /// Field 5, a nested message. When it is null the field is left off.
            /// </summary>
            private PlayerInsightState playerInsightState;

            public PlayerInsightState PlayerInsightState
            {
                get { return playerInsightState; }
                set { playerInsightState = value; }
            }

            /// <summary>
            /// Field 6. Each dialog is written as its own nested message.
            /// </summary>
            private List<StartDialog> startDialogs;

            public List<StartDialog> StartDialogs
            {
                get { return startDialogs; }
                set { startDialogs = value; }
            }

            /// <summary>
            /// Field 7, written only when true.
            /// </summary>
            private bool isSocialNetworkUser;

            public bool IsSocialNetworkUser
            {
                get { return isSocialNetworkUser; }
                set { isSocialNetworkUser = value; }
            }

            /// <summary>
            /// Field 8. Each non-null entry is written as one string.
            /// </summary>
            private List<string> newPlayCodes;

            public List<string> NewPlayCodes
            {
                get { return newPlayCodes; }
                set { newPlayCodes = value; }
            }

            /// <summary>
            /// Field 9, a length-delimited string.
            /// </summary>
            private string notificationClickPayload;

            public string NotificationClickPayload
            {
                get { return notificationClickPayload; }
                set { notificationClickPayload = value; }
            }

            /// <summary>
            /// Field 10, written only when true.
            /// </summary>
            private bool isInstalledByYahoo;

            public bool IsInstalledByYahoo
            {
                get { return isInstalledByYahoo; }
                set { isInstalledByYahoo = value; }
            }

            /// <summary>
            /// Field 11. Each non-null entry is written as one string.
            /// </summary>
            private List<string> apiEndPoints;

            public List<string> ApiEndPoints
            {
                get { return apiEndPoints; }
                set { apiEndPoints = value; }
            }

            /// <summary>
            /// Field 12, a varint int32. Zero is left off, so a reader cannot tell zero from
            /// absent.
            /// </summary>
            private int apiSecurity;

            public int ApiSecurity
            {
                get { return apiSecurity; }
                set { apiSecurity = value; }
            }



            /// <summary>
            /// Fields are written in ascending number order. Defaults are left out: null strings
            /// and lists, false flags and a zero ApiSecurity are not written, and a reader sees
            /// them as defaults. An empty string is not null, so it is written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Token != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Token);
                }
                if (UserId != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(UserId);
                }
                if (ShowBranding)
                {
                    // The tag for varint field 3 is (3 << 3) | 0 = 24, one byte, and WriteBool
                    // then writes true.
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(ShowBranding);
                }
                if (GameFSRedirectMap != null)
                {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(GameFSRedirectMap);
                }
                if (PlayerInsightState != null)
                {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    // The nested message is written with the same id that was used for sizing.
                    writer.WriteMessage(PlayerInsightState, sizeCacheId);
                }
                if (StartDialogs != null && StartDialogs.Count > 0)
                {
                    foreach (var dialog in StartDialogs)
                    {
                        if (dialog != null)
                        {
                            // Each dialog becomes its own field-6 entry, and null dialogs are
                            // dropped.
                            writer.WriteTag(6, WireType.LengthDelimited);
                            writer.WriteMessage(dialog, sizeCacheId);
                        }
                    }
                }
                if (IsSocialNetworkUser)
                {
                    writer.WriteTag(7, WireType.Varint);
                    writer.WriteBool(IsSocialNetworkUser);
                }
                if (NewPlayCodes != null && NewPlayCodes.Count > 0)
                {
                    foreach (var playCode in NewPlayCodes)
                    {
                        if (playCode != null)
                        {
                            writer.WriteTag(8, WireType.LengthDelimited);
                            writer.WriteString(playCode);
                        }
                    }
                }
                if (NotificationClickPayload != null)
                {
                    writer.WriteTag(9, WireType.LengthDelimited);
                    writer.WriteString(NotificationClickPayload);
                }
                if (IsInstalledByYahoo)
                {
                    writer.WriteTag(10, WireType.Varint);
                    writer.WriteBool(IsInstalledByYahoo);
                }
                if (ApiEndPoints != null && ApiEndPoints.Count > 0)
                {
                    foreach (var endPoint in ApiEndPoints)
                    {
                        if (endPoint != null)
                        {
                            writer.WriteTag(11, WireType.LengthDelimited);
                            writer.WriteString(endPoint);
                        }
                    }
                }
                if (ApiSecurity != 0)
                {
                    writer.WriteTag(12, WireType.Varint);
                    // The tag for field 12 is (12 << 3) | 0 = 96, still one byte.
                    writer.WriteInt32(ApiSecurity);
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
                // Reads headers until none remain. The properties are not reset first, so a reused
                // instance keeps the values of fields the new input leaves out.
                while (reader.ReadHeader(out fieldNumber, out fieldType))
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if (fieldType == WireType.LengthDelimited)
                                {
                                    Token = reader.ReadString();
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
                                    UserId = reader.ReadString();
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
                                    ShowBranding = reader.ReadBool();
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
                                    GameFSRedirectMap = reader.ReadString();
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
                                    // A second field 5 replaces the earlier object and does not
                                    // merge into it.
                                    PlayerInsightState = reader.ReadMessage(new PlayerInsightState());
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
                                    if (StartDialogs == null)
                                    {
                                        StartDialogs = new List<StartDialog>();
                                    }
                                    // Dialogs are appended in wire order. The list is created on
                                    // the first element and never cleared here.
                                    StartDialogs.Add(reader.ReadMessage(new StartDialog()));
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
                                    IsSocialNetworkUser = reader.ReadBool();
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
                                    if (NewPlayCodes == null)
                                    {
                                        NewPlayCodes = new List<string>();
                                    }
                                    // Appends in the same way as field 6. Reading into an instance
                                    // that already has play codes adds to them.
                                    NewPlayCodes.Add(reader.ReadString());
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
                                    NotificationClickPayload = reader.ReadString();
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
                                    IsInstalledByYahoo = reader.ReadBool();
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
                                    if (ApiEndPoints == null)
                                    {
                                        ApiEndPoints = new List<string>();
                                    }
                                    // End points are appended in arrival order, under the same
                                    // create-on-first rule.
                                    ApiEndPoints.Add(reader.ReadString());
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
                                    // Field 12 is read as a varint int32, the counterpart of
                                    // WriteInt32 in Serialize.
                                    ApiSecurity = reader.ReadInt32();
                                }
                                else
                                {
                                    throw new WrongWireTypeException(12, "ApiSecurity");
                                }
                                break;
                            }
                        default:
                            {
                                // Unknown numbers are skipped, so the known fields around them are
                                // still read.
                                reader.Skip(fieldNumber, fieldType);
                                break;
                            }
                    }
                }
            }

            public int CalculateSize(
                object sizeCacheId)
            {
                // Returns the stored size only when the very same id object is passed again, and
                // otherwise recomputes.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                // Each check below mirrors the one in Serialize. A field written without being
                // counted here, or counted without being written, would make the size disagree
                // with the bytes.
                var number = 0;
                if (Token != null)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Token));
                }
                if (UserId != null)
                {
                    number += (MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId));
                }
                if (ShowBranding)
                {
                    // A true bool adds the tag size and one bool value.
                    number += (MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(ShowBranding));
                }
                if (GameFSRedirectMap != null)
                {
                    number += (MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(GameFSRedirectMap));
                }
                if (PlayerInsightState != null)
                {
                    // The nested size is computed with the same id this method received.
                    number += (MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(PlayerInsightState, sizeCacheId));
                }
                if (StartDialogs != null && StartDialogs.Count > 0)
                {
                    foreach (StartDialog dialog in StartDialogs)
                    {
                        if (dialog != null)
                        {
                            number += (MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(dialog, sizeCacheId));
                        }
                    }
                }
                if (IsSocialNetworkUser)
                {
                    number += (MessageSizer.GetTagSize(7) + MessageSizer.GetBoolSize(IsSocialNetworkUser));
                }
                if (NewPlayCodes != null && NewPlayCodes.Count > 0)
                {
                    foreach (string playCode in NewPlayCodes)
                    {
                        if (playCode != null)
                        {
                            number += (MessageSizer.GetTagSize(8) + MessageSizer.GetStringSize(playCode));
                        }
                    }
                }
                if (NotificationClickPayload != null)
                {
                    number += (MessageSizer.GetTagSize(9) + MessageSizer.GetStringSize(NotificationClickPayload));
                }
                if (IsInstalledByYahoo)
                {
                    number += (MessageSizer.GetTagSize(10) + MessageSizer.GetBoolSize(IsInstalledByYahoo));
                }
                if (ApiEndPoints != null && ApiEndPoints.Count > 0)
                {
                    foreach (string endPoint in ApiEndPoints)
                    {
                        if (endPoint != null)
                        {
                            number += (MessageSizer.GetTagSize(11) + MessageSizer.GetStringSize(endPoint));
                        }
                    }
                }
                // A zero ApiSecurity adds nothing, which matches Serialize leaving it out.
                if (ApiSecurity != 0)
                {
                    number += (MessageSizer.GetTagSize(12) + MessageSizer.GetInt32Size(ApiSecurity));
                }
                // Stores the finished sum under this id.
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }

        // Dialog to show at start, with its arguments
        public class StartDialog : IMessage
        {
            /// <summary>
            /// Size cache pair, keyed by the identity of the id object.
            /// </summary>
            private object cachedSizeId;

            private int cachedSize;

            /// <summary>
            /// Field 1, a length-delimited string, left off when null.
            /// </summary>
            private string name;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// Field 2, repeated, with one nested KeyValue per entry.
            /// </summary>
            private List<KeyValue> arguments;

            public List<KeyValue> Arguments
            {
                get { return arguments; }
                set { arguments = value; }
            }

            /// <summary>
            /// Writes Name first, then each non-null argument under its own tag 2. With two
            /// arguments and no name, the output is just two field-2 entries.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Name != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Name);
                }
                if (Arguments != null && Arguments.Count > 0)
                {
                    foreach (var argument in Arguments)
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
            /// Field 1 keeps the last value read, field 2 appends to the existing list, a known
            /// field with the wrong wire type throws, and unknown numbers are skipped.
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
                                    Name = reader.ReadString();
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
                                    if (Arguments == null)
                                    {
                                        Arguments = new List<KeyValue>();
                                    }
                                    Arguments.Add(reader.ReadMessage(new KeyValue()));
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
            /// Uses the same cache rule and the same field conditions as Serialize.
            /// </summary>
            public int CalculateSize(
                object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                var number = 0;
                if (Name != null)
                {
                    number += (MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Name));
                }
                if (Arguments != null && Arguments.Count > 0)
                {
                    foreach (KeyValue argument in Arguments)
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
            /// ErrorCode goes out as field 1, a varint, only when it is non-zero. Message goes out
            /// as field 2 only when it is not null, so a default instance writes no bytes.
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
                // Reads headers until none remain, keeping the last value of each field.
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
            /// Mirrors Serialize: a zero ErrorCode and a null Message each add nothing.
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
                // Stores the sum under this id for later calls.
                cachedSizeId = sizeCacheId;
                cachedSize = number;
                return number;
            }
        }
        #endregion
    }
}
