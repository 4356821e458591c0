/*
 * Holds protobuf-encoded request and response messages nested in Channel, plus abstract generic
 * caller classes that send four of those requests through Channel.Call with the fixed ids 244,
 * 247, 271 and 274. Each message's Serialize writes only fields that are set: non-null strings and
 * messages, non-zero numbers, true booleans and non-null list items. Deserialize reads tagged
 * fields until ReadHeader reports none left, and CalculateSize, where defined, measures the same
 * fields Serialize writes. CalculateSize caches its result by the identity of the sizeCacheId
 * object, and nested messages get the same id, so one id covers a whole message tree. A caller
 * class copies its public field into a new request, runs Channel.Call either synchronously or with
 * callbacks, and hands the decoded response to the subclass's Convert to build a T; each instance
 * can start only one asynchronous call, because its inUse flag is set but never cleared in these
 * classes.
 */
using ProtoWriter = PlayerIOClient.Internal.MessageWriter;
using ProtoReader = PlayerIOClient.Internal.MessageReader;
using ProtoSize = PlayerIOClient.Internal.MessageSizer;
using WireType = Google.Protobuf.WireFormat.WireType;
using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {

        /// <summary>
        /// Abstract caller parameterised by the result type T. A subclass supplies Convert; the
        /// user sets Channel and PlayCodes, then invokes either Call or CallAsync.
        /// </summary>
        public abstract class play_codes<T>
        {
            /// <summary>
            /// Must be assigned before Call or CallAsync, since both dereference it directly and a
            /// null value raises NullReferenceException.
            /// </summary>
            public Channel Channel;
            /// <summary>
            /// Guards CallAsync: once true it stays true, so a second CallAsync on the same
            /// instance throws even after the first call has finished. The synchronous Call ignores
            /// this flag.
            /// </summary>
            private bool inUse = false;

            /// <summary>
            /// Stored by CallAsync so that the private success handler, which Channel.Call invokes
            /// with the decoded response, can forward the converted result.
            /// </summary>
            private Callback<T> onSuccess;

            /// <summary>
            /// Placed by reference into each new request, so the contents this list has when the
            /// request is serialized are what get sent.
            /// </summary>
            public List<String> PlayCodes;

            /// <summary>
            /// Implemented by the subclass to map the raw response into T. Both Call and the
            /// asynchronous success path run it, so it sees every successful response.
            /// </summary>
            public abstract T Convert(response_play_codes output);

            /// <summary>
            /// Synchronous path: builds a fresh request from PlayCodes, passes it with id 244 to
            /// Channel.Call, and runs Convert on the returned response before returning it. inUse
            /// is neither checked nor set.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<request_play_codes, response_play_codes, PlayerIOError>(244, new request_play_codes { PlayCodes = PlayCodes }));
            }

            /// <summary>
            /// Asynchronous path: the response goes to the private success method, while onError is
            /// handed straight to Channel.Call, so errors reach the caller without passing through
            /// Convert.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // Raised before the request is issued, so a CallAsync made from inside a
                    // callback that runs during Channel.Call also finds the instance busy.
                    inUse = true;
                    this.onSuccess = onSuccess;
                    // success is passed as a method group bound to this instance, so the onSuccess
                    // stored just above is the one used when the response arrives.
                    Channel.Call<request_play_codes, response_play_codes, PlayerIOError>(244, new request_play_codes { PlayCodes = PlayCodes }, success, onError);
                }
                else
                {
                    // Thrown on the second and every later CallAsync on this instance; issuing
                    // another asynchronous request needs a new caller object.
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Converts first and only then checks onSuccess, so Convert still runs when the caller
            /// passed a null success callback, and its result is simply dropped.
            /// </summary>
            private void success(response_play_codes output)
            {
                T dc = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(dc);
                }
            }
        }

        /// <summary>
        /// Request message whose only field, number 1, is a repeated string of request ids. A list
        /// of ["a", null, "b"] is written as two field-1 entries, "a" then "b".
        /// </summary>
        public class request_game_requests_delete : IMessage
        {
            /// <summary>
            /// These fields hold the last CalculateSize result and the sizeCacheId object it was
            /// computed for; the id is compared by reference, not by value.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;

            private List<string> _requestIds;
            public List<string> RequestIds
            {
                get { return _requestIds; }
                set { _requestIds = value; }
            }

            /// <summary>
            /// Emits one length-delimited field-1 entry per non-null id, in list order. sizeCacheId
            /// is not used here because there is no nested message whose length must be looked up.
            /// </summary>
            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (RequestIds != null && RequestIds.Count > 0)
                {
                    foreach (var requestIdsValue in RequestIds)
                    {
                        if (requestIdsValue != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteString(requestIdsValue);
                        }
                    }
                }
            }

            /// <summary>
            /// Appends each field-1 string to RequestIds. Values already in the list are kept, so
            /// deserializing into a used instance grows its list rather than replacing it.
            /// </summary>
            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                // ReadHeader yields the field number and wire type of the next entry and returns
                // false at the end of the input, which ends the loop.
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                // The list is created only on the first matching entry, so a
                                // message without field 1 leaves RequestIds null rather than
                                // empty.
                                if (_requestIds == null)
                                {
                                    _requestIds = new List<string>();
                                }
                                _requestIds.Add(reader.ReadString());
                            }
                            else
                            {
                                // A field-1 entry with any wire type other than length-delimited
                                // is rejected rather than skipped; the exception reports the field
                                // number and property name.
                                throw new WrongWireTypeException(1, "RequestIds");
                            }
                            break;

                        // Entries with unrecognised field numbers are skipped according to their
                        // wire type, so they do not stop decoding.
                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// Sums a tag size plus a string size for each non-null id, which are the same entries
            /// Serialize writes, so the two must change together. For ["a", null, "b"] the total is
            /// GetTagSize(1)+GetStringSize("a") plus GetTagSize(1)+GetStringSize("b").
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                // A repeat call with the same id object returns the stored size. Property changes
                // made after the first measurement are not reflected until a different id object
                // is passed.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (RequestIds != null && RequestIds.Count > 0)
                {
                    foreach (var requestIdsValue in RequestIds)
                    {
                        if (requestIdsValue != null)
                        {
                            num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(requestIdsValue);
                        }
                    }
                }

                // The id and the total are recorded together so the early return above can match
                // them on the next call.
                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Response carrying repeated game_request messages in field 1 and a boolean in field 2.
        /// The boolean is sent only when true, so a reader that sees no field 2 keeps false.
        /// </summary>
        public class response_game_requests_delete : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private List<game_request> _requests;
            public List<game_request> Requests
            {
                get { return _requests; }
                set { _requests = value; }
            }
            private bool _moreRequestsWaiting;
            public bool MoreRequestsWaiting
            {
                get { return _moreRequestsWaiting; }
                set { _moreRequestsWaiting = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (Requests != null && Requests.Count > 0)
                {
                    foreach (var requestsValue in Requests)
                    {
                        if (requestsValue != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            // Passes the outer sizeCacheId down, so the nested game_request can
                            // reuse any size it cached under the same id during CalculateSize.
                            writer.WriteMessage(requestsValue, sizeCacheId);
                        }
                    }
                }
                // False is the default and is left off the wire. Deserialize restores it simply by
                // never assigning the field when field 2 is absent.
                if (MoreRequestsWaiting)
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(MoreRequestsWaiting);
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                if (_requests == null)
                                {
                                    _requests = new List<game_request>();
                                }
                                // Each field-1 entry is decoded into a fresh game_request by
                                // ReadMessage and appended, keeping the order in which the entries
                                // arrive.
                                _requests.Add(reader.ReadMessage(new game_request()));
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "Requests");
                            }
                            break;
                        case 2:
                            if (wt == WireType.Varint)
                            {
                                // If field 2 appears more than once, each read overwrites the
                                // previous one, so the last value wins.
                                _moreRequestsWaiting = reader.ReadBool();
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "MoreRequestsWaiting");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// Mirrors Serialize field by field. Nested message sizes come from GetMessageSize with
            /// the same id, and the boolean adds GetTagSize(2)+GetBoolSize only when true.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (Requests != null && Requests.Count > 0)
                {
                    foreach (var requestsValue in Requests)
                    {
                        if (requestsValue != null)
                        {
                            num += ProtoSize.GetTagSize(1) + ProtoSize.GetMessageSize(requestsValue, sizeCacheId);
                        }
                    }
                }
                if (MoreRequestsWaiting)
                {
                    num += ProtoSize.GetTagSize(2) + ProtoSize.GetBoolSize(MoreRequestsWaiting);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Caller for the RequestIds request, built like play_codes&lt;T&gt;. Call and CallAsync
        /// send a new request_game_requests_delete with id 247, and Convert maps the
        /// response_game_requests_delete to T.
        /// </summary>
        public abstract class game_requests_delete<T>
        {
            public Channel Channel;
            private bool inUse = false;

            private Callback<T> onSuccess;

            /// <summary>
            /// Shared by reference with each request built from it. A null list produces a request
            /// with no field-1 entries.
            /// </summary>
            public List<String> RequestIds;

            public abstract T Convert(response_game_requests_delete output);

            public T Call()
            {
                // Synchronous form: inUse is neither checked nor set, so Call can be used
                // repeatedly on one instance, even after CallAsync.
                return Convert(Channel.Call<request_game_requests_delete, response_game_requests_delete, PlayerIOError>(247, new request_game_requests_delete { RequestIds = RequestIds }));
            }

            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    // The same one-shot rule as in play_codes applies: inUse is raised before the
                    // call, and the stored onSuccess later receives Convert's result.
                    Channel.Call<request_game_requests_delete, response_game_requests_delete, PlayerIOError>(247, new request_game_requests_delete { RequestIds = RequestIds }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            private void success(response_game_requests_delete output)
            {
                T dc = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(dc);
                }
            }
        }

        /// <summary>
        /// Request with a single optional string, LastVersion, in field 1. A null value writes
        /// nothing, while an empty string is still written as a zero-length field.
        /// </summary>
        public class request_achievements_refresh : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private string _lastVersion;
            public string LastVersion
            {
                get { return _lastVersion; }
                set { _lastVersion = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (LastVersion != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(LastVersion);
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                // A repeated field 1 overwrites the earlier string, so the last
                                // occurrence is kept.
                                _lastVersion = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "LastVersion");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// Measures only field 1. The result is 0 when LastVersion is null, which matches the
            /// empty output of Serialize.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (LastVersion != null)
                {
                    num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(LastVersion);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Response holding a Version string in field 1 and repeated achievement messages in field
        /// 2. Serialize writes Version before the achievements, but Deserialize accepts the fields
        /// in any order.
        /// </summary>
        public class response_achievements_refresh : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private string _version;
            public string Version
            {
                get { return _version; }
                set { _version = value; }
            }
            private List<achievement> _achievements;
            public List<achievement> Achievements
            {
                get { return _achievements; }
                set { _achievements = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (Version != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Version);
                }
                // Null items inside Achievements are skipped, so the number of entries on the wire
                // can be lower than the list's Count.
                if (Achievements != null && Achievements.Count > 0)
                {
                    foreach (var achievementsValue in Achievements)
                    {
                        if (achievementsValue != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(achievementsValue, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                _version = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "Version");
                            }
                            break;
                        case 2:
                            if (wt == WireType.LengthDelimited)
                            {
                                // Achievements stays null until a field-2 entry arrives. A
                                // response with a version and no achievements therefore has
                                // Version set and Achievements null.
                                if (_achievements == null)
                                {
                                    _achievements = new List<achievement>();
                                }
                                _achievements.Add(reader.ReadMessage(new achievement()));
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "Achievements");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// Adds the Version term and one tag-plus-message term per non-null achievement. Each
            /// nested size is fetched with the same id so the achievement can cache it.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (Version != null)
                {
                    num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(Version);
                }
                if (Achievements != null && Achievements.Count > 0)
                {
                    foreach (var achievementsValue in Achievements)
                    {
                        if (achievementsValue != null)
                        {
                            num += ProtoSize.GetTagSize(2) + ProtoSize.GetMessageSize(achievementsValue, sizeCacheId);
                        }
                    }
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Seven-field record used in lists by response_achievements_refresh and user_achievements,
        /// and singly by response_achievement_progress. It has four strings in fields 1 to 4, two
        /// unsigned 32-bit values in fields 5 and 6, and a signed 64-bit value in field 7.
        /// </summary>
        public class achievement : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private string _identifier;
            public string Identifier
            {
                get { return _identifier; }
                set { _identifier = value; }
            }
            private string _title;
            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }
            private string _description;
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }
            private string _imageUrl;
            public string ImageUrl
            {
                get { return _imageUrl; }
                set { _imageUrl = value; }
            }
            private uint _progressGoal;
            public uint ProgressGoal
            {
                get { return _progressGoal; }
                set { _progressGoal = value; }
            }
            private uint _progress;
            public uint Progress
            {
                get { return _progress; }
                set { _progress = value; }
            }
            private long _lastUpdated;
            public long LastUpdated
            {
                get { return _lastUpdated; }
                set { _lastUpdated = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (Identifier != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Identifier);
                }
                if (Title != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(Title);
                }
                if (Description != null)
                {
                    writer.WriteTag(3, WireType.LengthDelimited);
                    writer.WriteString(Description);
                }
                if (ImageUrl != null)
                {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(ImageUrl);
                }
                // Numeric fields follow the default-omission rule: a zero ProgressGoal, Progress
                // or LastUpdated is not written, and the receiver's field simply stays 0.
                if (ProgressGoal != 0)
                {
                    writer.WriteTag(5, WireType.Varint);
                    writer.WriteUInt32(ProgressGoal);
                }
                if (Progress != 0)
                {
                    writer.WriteTag(6, WireType.Varint);
                    writer.WriteUInt32(Progress);
                }
                // LastUpdated is written with WriteInt64 as a varint, so Deserialize must read it
                // with ReadInt64 under the same field number 7.
                if (LastUpdated != 0)
                {
                    writer.WriteTag(7, WireType.Varint);
                    writer.WriteInt64(LastUpdated);
                }
            }

            /// <summary>
            /// Reads fields in any order. Each case checks the wire type expected for its field,
            /// length-delimited for the strings and varint for the three numbers, and throws on a
            /// mismatch.
            /// </summary>
            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                _identifier = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "Identifier");
                            }
                            break;
                        case 2:
                            if (wt == WireType.LengthDelimited)
                            {
                                _title = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "Title");
                            }
                            break;
                        case 3:
                            if (wt == WireType.LengthDelimited)
                            {
                                _description = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(3, "Description");
                            }
                            break;
                        case 4:
                            if (wt == WireType.LengthDelimited)
                            {
                                _imageUrl = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(4, "ImageUrl");
                            }
                            break;
                        case 5:
                            if (wt == WireType.Varint)
                            {
                                // Field 5 is read as an unsigned 32-bit value to match
                                // WriteUInt32, which keeps ProgressGoal and Progress symmetric
                                // with Serialize.
                                _progressGoal = reader.ReadUInt32();
                            }
                            else
                            {
                                throw new WrongWireTypeException(5, "ProgressGoal");
                            }
                            break;
                        case 6:
                            if (wt == WireType.Varint)
                            {
                                _progress = reader.ReadUInt32();
                            }
                            else
                            {
                                throw new WrongWireTypeException(6, "Progress");
                            }
                            break;
                        case 7:
                            if (wt == WireType.Varint)
                            {
                                _lastUpdated = reader.ReadInt64();
                            }
                            else
                            {
                                throw new WrongWireTypeException(7, "LastUpdated");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// For an achievement with only Identifier set and Progress 3, the total is
            /// GetTagSize(1)+GetStringSize(Identifier) plus GetTagSize(6)+GetUInt32Size(3); the
            /// other five fields add nothing.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (Identifier != null)
                {
                    num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(Identifier);
                }
                if (Title != null)
                {
                    num += ProtoSize.GetTagSize(2) + ProtoSize.GetStringSize(Title);
                }
                if (Description != null)
                {
                    num += ProtoSize.GetTagSize(3) + ProtoSize.GetStringSize(Description);
                }
                if (ImageUrl != null)
                {
                    num += ProtoSize.GetTagSize(4) + ProtoSize.GetStringSize(ImageUrl);
                }
                if (ProgressGoal != 0)
                {
                    num += ProtoSize.GetTagSize(5) + ProtoSize.GetUInt32Size(ProgressGoal);
                }
                if (Progress != 0)
                {
                    num += ProtoSize.GetTagSize(6) + ProtoSize.GetUInt32Size(Progress);
                }
                if (LastUpdated != 0)
                {
                    num += ProtoSize.GetTagSize(7) + ProtoSize.GetInt64Size(LastUpdated);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Caller that sends LastVersion in a request_achievements_refresh with id 271 and converts
        /// the response_achievements_refresh. It follows the same one-shot asynchronous rule as the
        /// other callers here.
        /// </summary>
        public abstract class achievements_refresh<T>
        {
            public Channel Channel;
            private bool inUse = false;

            private Callback<T> onSuccess;

            /// <summary>
            /// A null LastVersion leaves field 1 out of the request entirely.
            /// </summary>
            public String LastVersion;

            public abstract T Convert(response_achievements_refresh output);

            public T Call()
            {
                // Synchronous call with id 271 that returns Convert's result directly and leaves
                // inUse untouched.
                return Convert(Channel.Call<request_achievements_refresh, response_achievements_refresh, PlayerIOError>(271, new request_achievements_refresh { LastVersion = LastVersion }));
            }

            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<request_achievements_refresh, response_achievements_refresh, PlayerIOError>(271, new request_achievements_refresh { LastVersion = LastVersion }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            private void success(response_achievements_refresh output)
            {
                T dc = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(dc);
                }
            }
        }

        /// <summary>
        /// Request listing user ids in repeated string field 1, encoded and measured like
        /// request_game_requests_delete: null ids are skipped, and an absent field leaves UserIds
        /// null after decoding.
        /// </summary>
        public class request_achievements_load : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private List<string> _userIds;
            public List<string> UserIds
            {
                get { return _userIds; }
                set { _userIds = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (UserIds != null && UserIds.Count > 0)
                {
                    foreach (var userIdsValue in UserIds)
                    {
                        if (userIdsValue != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteString(userIdsValue);
                        }
                    }
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                if (_userIds == null)
                                {
                                    _userIds = new List<string>();
                                }
                                _userIds.Add(reader.ReadString());
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "UserIds");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (UserIds != null && UserIds.Count > 0)
                {
                    foreach (var userIdsValue in UserIds)
                    {
                        if (userIdsValue != null)
                        {
                            num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(userIdsValue);
                        }
                    }
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Response with one repeated field holding a user_achievements message per entry, so each
        /// entry pairs a user id with that user's achievements.
        /// </summary>
        public class response_achievements_load : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private List<user_achievements> _userAchievements;
            public List<user_achievements> UserAchievements
            {
                get { return _userAchievements; }
                set { _userAchievements = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (UserAchievements != null && UserAchievements.Count > 0)
                {
                    foreach (var userAchievementsValue in UserAchievements)
                    {
                        if (userAchievementsValue != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteMessage(userAchievementsValue, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                if (_userAchievements == null)
                                {
                                    _userAchievements = new List<user_achievements>();
                                }
                                // ReadMessage fills a new user_achievements, which in turn decodes
                                // its own nested achievement list.
                                _userAchievements.Add(reader.ReadMessage(new user_achievements()));
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "UserAchievements");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// Nested user_achievements sizes include their own achievement lists, all cached under
            /// the same id, so one CalculateSize on this response measures the full tree.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (UserAchievements != null && UserAchievements.Count > 0)
                {
                    foreach (var userAchievementsValue in UserAchievements)
                    {
                        if (userAchievementsValue != null)
                        {
                            num += ProtoSize.GetTagSize(1) + ProtoSize.GetMessageSize(userAchievementsValue, sizeCacheId);
                        }
                    }
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Groups one UserId string (field 1) with a repeated achievement list (field 2). It uses
        /// the same encoding as response_achievements_refresh, with a user id in place of the
        /// version.
        /// </summary>
        public class user_achievements : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private string _userId;
            public string UserId
            {
                get { return _userId; }
                set { _userId = value; }
            }
            private List<achievement> _achievements;
            public List<achievement> Achievements
            {
                get { return _achievements; }
                set { _achievements = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (UserId != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(UserId);
                }
                if (Achievements != null && Achievements.Count > 0)
                {
                    foreach (var achievementsValue in Achievements)
                    {
                        if (achievementsValue != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(achievementsValue, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                _userId = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "UserId");
                            }
                            break;
                        case 2:
                            if (wt == WireType.LengthDelimited)
                            {
                                // The list is created lazily here as well, so a user entry with no
                                // achievements decodes with Achievements null.
                                if (_achievements == null)
                                {
                                    _achievements = new List<achievement>();
                                }
                                _achievements.Add(reader.ReadMessage(new achievement()));
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "Achievements");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (UserId != null)
                {
                    num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(UserId);
                }
                if (Achievements != null && Achievements.Count > 0)
                {
                    foreach (var achievementsValue in Achievements)
                    {
                        if (achievementsValue != null)
                        {
                            num += ProtoSize.GetTagSize(2) + ProtoSize.GetMessageSize(achievementsValue, sizeCacheId);
                        }
                    }
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        /// <summary>
        /// Caller that sends UserIds in a request_achievements_load with id 274 and converts the
        /// response_achievements_load into T.
        /// </summary>
        public abstract class achievements_load<T>
        {
            public Channel Channel;
            private bool inUse = false;

            private Callback<T> onSuccess;

            /// <summary>
            /// Assigned by reference into each request. An empty or null list sends a request with
            /// no field-1 entries.
            /// </summary>
            public List<String> UserIds;

            public abstract T Convert(response_achievements_load output);

            public T Call()
            {
                return Convert(Channel.Call<request_achievements_load, response_achievements_load, PlayerIOError>(274, new request_achievements_load { UserIds = UserIds }));
            }

            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    // As in the other callers, onError goes straight to Channel.Call, while
                    // success passes the decoded response through Convert before calling
                    // onSuccess.
                    Channel.Call<request_achievements_load, response_achievements_load, PlayerIOError>(274, new request_achievements_load { UserIds = UserIds }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            private void success(response_achievements_load output)
            {
                T dc = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(dc);
                }
            }
        }

        /// <summary>
        /// Request pairing an AchievementId string in field 1 with a signed 32-bit Progress in
        /// field 2.
        /// </summary>
        public class request_achievement_progress : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;

            private string _achievementId;
            public string AchievementId
            {
                get { return _achievementId; }
                set { _achievementId = value; }
            }
            private int _progress;
            public int Progress
            {
                get { return _progress; }
                set { _progress = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (AchievementId != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(AchievementId);
                }
                // Progress is a signed int here, unlike the unsigned counters in achievement. A
                // value of 0 is left off the wire, and any non-zero value, negative ones included,
                // goes through WriteInt32 as a varint.
                if (Progress != 0)
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteInt32(Progress);
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                _achievementId = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "AchievementId");
                            }
                            break;
                        case 2:
                            if (wt == WireType.Varint)
                            {
                                // Read back with ReadInt32 to match the WriteInt32 in Serialize.
                                _progress = reader.ReadInt32();
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "Progress");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }

            /// <summary>
            /// Measures the same two optional fields as Serialize, using GetInt32Size for Progress.
            /// When AchievementId is null and Progress is 0, the size is 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                int num = 0;
                if (AchievementId != null)
                {
                    num += ProtoSize.GetTagSize(1) + ProtoSize.GetStringSize(AchievementId);
                }
                if (Progress != 0)
                {
                    num += ProtoSize.GetTagSize(2) + ProtoSize.GetInt32Size(Progress);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = num;
                return num;
            }
        }

        public partial class response_achievement_progress : IMessage
        {
            /// <summary>
            /// Response pairing one achievement message in field 1 with a CompletedNow boolean in
            /// field 2. It keeps the same per-id size cache fields as the other messages, compared
            /// by reference.
            /// </summary>
            private object cachedSizeId;
            private int cachedSize;

            private achievement _achievement;
            public achievement Achievement
            {
                get { return _achievement; }
                set { _achievement = value; }
            }
            private bool _completedNow;
            public bool CompletedNow
            {
                get { return _completedNow; }
                set { _completedNow = value; }
            }

            public void Serialize(ProtoWriter writer, object sizeCacheId)
            {
                if (Achievement != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    // Writes the nested achievement as a length-delimited entry, passing
                    // sizeCacheId through so the size the achievement cached under that id
                    // applies.
                    writer.WriteMessage(Achievement, sizeCacheId);
                }
                // Only a true CompletedNow is written; false is what a reader ends up with when
                // field 2 is absent.
                if (CompletedNow)
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(CompletedNow);
                }
            }

            public void Deserialize(ProtoReader reader)
            {
                int num;
                WireType wt;
                while (reader.ReadHeader(out num, out wt))
                {
                    switch (num)
                    {
                        case 1:
                            if (wt == WireType.LengthDelimited)
                            {
                                // Unlike the list fields, a repeated field 1 replaces the earlier
                                // achievement with a newly decoded one instead of merging the two.
                                _achievement = reader.ReadMessage(new achievement());
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "Achievement");
                            }
                            break;
                        case 2:
                            if (wt == WireType.Varint)
                            {
                                _completedNow = reader.ReadBool();
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "CompletedNow");
                            }
                            break;

                        default:
                            reader.Skip(num, wt);
                            break;
                    }
                }
            }
        }
    }
}
