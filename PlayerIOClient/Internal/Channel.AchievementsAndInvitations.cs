/*
 * Defines the request and response messages for the achievement and invitation remote methods,
 * plus caller classes that send them over a PlayerIOChannel. The message types encode fields as
 * protobuf-style tagged values. Serialize writes only fields that differ from their default, and
 * CalculateSize counts exactly those fields and caches the total per sizeCacheId. Deserialize
 * reads tagged fields back and passes over field numbers it does not handle. Each caller builds a
 * fresh request from its public fields and passes it, with a fixed numeric method code, to
 * Channel.Call; the generic callers then turn the typed response into T through the subclass's
 * Convert.
 */
using PlayerIOChannel = PlayerIOClient.Internal.Channel;
using AchievementGetMessage = PlayerIOClient.Internal.Channel.request_achievement_progress;
using AchievementGetOutput = PlayerIOClient.Internal.Channel.response_achievement_progress;
using System;
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient
{
    namespace Internal
    {
        public abstract partial class Channel
        {
            public partial class response_achievement_progress : IMessage
            {
                /// <summary>
                /// Sums the encoded size of the fields that Serialize would write, under the same
                /// default-value conditions. A result for the current sizeCacheId is returned from
                /// the cache without looking at the fields again.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    // object == compares references here, so only the very same sizeCacheId
                    // instance hits the cache. A field changed after sizing stays uncounted until
                    // a new id object is passed.
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    // A null Achievement adds nothing. A present one adds its tag plus the nested
                    // message's size, and that nested size is sized under the same sizeCacheId so
                    // one id covers the whole tree.
                    if (Achievement != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(Achievement, sizeCacheId);
                    }
                    // In protobuf encoding a bool field counts only when true: false is the
                    // default and takes no bytes. If both fields are at their defaults, the total
                    // is 0.
                    if (CompletedNow != false)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetBoolSize(CompletedNow);
                    }
                    // The id and the size are stored together, so the next call with this same id
                    // object returns the size without recomputing it.
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Request message for the remote method AchievementChange: an achievement id (field 1,
            /// string) and a signed progress delta (field 2, varint).
            /// </summary>
            public class AchievementChangeMessage : IMessage
            {
                /// <summary>
                /// Holds the identity of the last sizeCacheId passed to CalculateSize; together
                /// with cachedSize it forms a one-entry cache.
                /// </summary>
                object cachedSizeId;
                int cachedSize;
                string _AchievementId;

                public string AchievementId
                {
                    get { return _AchievementId; }
                    set { _AchievementId = value; }
                }
                /// <summary>
                /// Backing value for field 2. At 0 it is treated as unset and is neither written
                /// nor counted.
                /// </summary>
                int _ProgressDelta;

                public int ProgressDelta
                {
                    get { return _ProgressDelta; }
                    set { _ProgressDelta = value; }
                }

                /// <summary>
                /// Writes each non-default field as a tag followed by its value, in field-number
                /// order. sizeCacheId is not used here, because this message has no nested message
                /// fields.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    // A null id is omitted entirely. An empty string is not null, so it is still
                    // written, as a tag and an empty string.
                    if (AchievementId != null)
                    {
                        // In protobuf the key byte for field 1 with length-delimited type is (1 <<
                        // 3) | 2 = 10.
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteString(AchievementId);
                    }
                    // Both positive and negative deltas are written; only exactly 0 is skipped. A
                    // delta of -3 goes out as field 2 with type Varint.
                    if (ProgressDelta != 0)
                    {
                        // Key for field 2 as a varint is (2 << 3) | 0 = 16.
                        writer.WriteTag(2, WireType.Varint);
                        writer.WriteInt32(ProgressDelta);
                    }
                }

                /// <summary>
                /// Reads tagged fields until ReadHeader reports no more data, and assigns each
                /// recognised field to its property. If a field number repeats, the later value
                /// overwrites the earlier one.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    // ReadHeader yields the field number in wire and its wire type in wiretype.
                    // The loop ends when it returns false.
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            // Field 1 must arrive length-delimited; any other wire type aborts the
                            // read with WrongWireTypeException naming the field.
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                    AchievementId = reader.ReadString();
                                else
                                    throw new WrongWireTypeException(1, "AchievementId");
                                break;
                            // Field 2 must be a varint. A field absent from the input leaves
                            // ProgressDelta at whatever value it held before Deserialize ran.
                            case 2: // 2
                                if (wiretype == WireType.Varint)
                                    ProgressDelta = reader.ReadInt32();
                                else
                                    throw new WrongWireTypeException(2, "ProgressDelta");
                                break;
                            // Any field number other than 1 or 2 is skipped according to its wire
                            // type, so the read does not stop on fields this class does not
                            // handle.
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Mirrors Serialize field by field. Adding or changing a field in one method
                /// without the other would make the size disagree with the bytes written.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    // Only a call with the same sizeCacheId instance returns the cached value,
                    // even if AchievementId or ProgressDelta changed since.
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    // Example: AchievementId "a1" and ProgressDelta 0 count only the tag and
                    // string for field 1. Field 2 adds nothing.
                    if (AchievementId != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(AchievementId);
                    }
                    if (ProgressDelta != 0)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(ProgressDelta);
                    }
                    // Records the result against this id so repeated sizing within one pass is not
                    // recomputed.
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public abstract class AchievementChangeCaller<T>
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                /// <summary>
                /// Set by the first CallAsync and cleared nowhere in this class, so any later
                /// CallAsync on the same instance throws. The blocking Call does not consult it.
                /// </summary>
                bool inUse = false;
                /// <summary>
                /// The callback stored by CallAsync, which success invokes once the converted
                /// result is ready.
                /// </summary>
                Callback<T> onSuccess = null;

                /// <summary>
                /// Copied into a new AchievementChangeMessage at each call, so changes made after
                /// the call starts do not alter the request already built.
                /// </summary>
                public string AchievementId;

                public int ProgressDelta;

                /// <summary>
                /// Subclasses turn the raw AchievementChangeOutput into the result type T. Both
                /// Call and the async success path go through it.
                /// </summary>
                public abstract T Convert(AchievementChangeOutput output);

                /// <summary>
                /// Blocking call to remote method AchievementChange
                /// </summary>
                public T Call()
                {
                    // Builds a new request from the public fields and passes it with method code
                    // 280 to Channel.Call, then converts the returned output. Channel must be set
                    // first, or the call throws NullReferenceException.
                    return Convert(Channel.Call<AchievementChangeMessage, AchievementChangeOutput, PlayerIOError>(280, new AchievementChangeMessage { AchievementId = AchievementId, ProgressDelta = ProgressDelta }));
                }

                /// <summary>
                /// Async call to remote method AchievementChange
                /// </summary>
                public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
                {
                    // Guards the stored onSuccess from being replaced while an earlier async
                    // request might still invoke it.
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    // Stored before the request is sent, so success sees the callback whichever
                    // way Channel invokes it.
                    this.onSuccess = onSuccess;

                    // Uses the same method code as Call; the two must stay equal. onError goes
                    // straight to the channel, while success goes through the private handler so
                    // Convert runs first.
                    Channel.Call<AchievementChangeMessage, AchievementChangeOutput, PlayerIOError>(280, new AchievementChangeMessage { AchievementId = AchievementId, ProgressDelta = ProgressDelta }, new Callback<AchievementChangeOutput>(success), onError);
                }

                /// <summary>
                /// Completion handler given to Channel.Call. It converts the output to T and
                /// forwards it.
                /// </summary>
                void success(AchievementChangeOutput output)
                {
                    // Convert runs even when no onSuccess was given, so any side effects of
                    // Convert still happen.
                    T value = Convert(output);
                    // A null onSuccess is allowed; the converted value is then dropped.
                    if (onSuccess != null)
                        onSuccess(value);
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public abstract class AchievementGetCaller<T>
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                /// <summary>
                /// Single-use guard for CallAsync, as in the other callers; Call ignores it.
                /// </summary>
                bool inUse = false;
                Callback<T> onSuccess = null;

                /// <summary>
                /// Copied with Progress into each new AchievementGetMessage request.
                /// </summary>
                public string AchievementId;

                public int Progress;

                /// <summary>
                /// Maps the progress response, which carries an Achievement and a CompletedNow
                /// flag, to T.
                /// </summary>
                public abstract T Convert(AchievementGetOutput output);

                /// <summary>
                /// Blocking call to remote method AchievementGet
                /// </summary>
                public T Call()
                {
                    // Sends method code 277 with the id and Progress and converts the reply. The
                    // async path uses the same code.
                    return Convert(Channel.Call<AchievementGetMessage, AchievementGetOutput, PlayerIOError>(277, new AchievementGetMessage { AchievementId = AchievementId, Progress = Progress }));
                }

                /// <summary>
                /// Async call to remote method AchievementGet
                /// </summary>
                public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
                {
                    // A second CallAsync on the same instance throws here before anything is sent.
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    this.onSuccess = onSuccess;

                    // The response is typed as AchievementGetOutput and reaches the private
                    // success handler, which converts it before onSuccess sees it.
                    Channel.Call<AchievementGetMessage, AchievementGetOutput, PlayerIOError>(277, new AchievementGetMessage { AchievementId = AchievementId, Progress = Progress }, new Callback<AchievementGetOutput>(success), onError);
                }

                /// <summary>
                /// Converts first, then hands the value to onSuccess if one was given.
                /// </summary>
                void success(AchievementGetOutput output)
                {
                    T value = Convert(output);
                    if (onSuccess != null)
                        onSuccess(value);
                }
            }

            /// <summary>
            /// Request message for AchievementSet, carrying an achievement id (field 1) and an
            /// absolute progress value (field 2).
            /// </summary>
            public class AchievementSetMessage : IMessage
            {

                object cachedSizeId;
                int cachedSize;
                string _AchievementId;

                /// <summary>
                /// Field #1
                /// </summary>
                public string AchievementId
                {
                    get { return _AchievementId; }
                    set { _AchievementId = value; }
                }
                int _Progress;

                /// <summary>
                /// Field #2
                /// </summary>
                public int Progress
                {
                    get { return _Progress; }
                    set { _Progress = value; }
                }

                /// <summary>
                /// Same layout as AchievementChangeMessage, with Progress as field 2. A null id and
                /// a Progress of 0 are left out of the output.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (AchievementId != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteString(AchievementId);
                    }
                    // Progress 0 is not written, so a reader that starts from a fresh message gets
                    // 0 back for it anyway.
                    if (Progress != 0)
                    {
                        writer.WriteTag(2, WireType.Varint);
                        writer.WriteInt32(Progress);
                    }
                }

                /// <summary>
                /// Rebuilds the id and Progress from tagged fields. A wrong wire type for field 1
                /// or 2 throws, and unknown fields are skipped.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                    AchievementId = reader.ReadString();
                                else
                                    throw new WrongWireTypeException(1, "AchievementId");
                                break;
                            case 2: // 2
                                if (wiretype == WireType.Varint)
                                    Progress = reader.ReadInt32();
                                else
                                    throw new WrongWireTypeException(2, "Progress");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Counts exactly what Serialize writes, under the same null and zero checks.
                /// Example: id null and Progress 0 give size 0.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (AchievementId != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(AchievementId);
                    }
                    if (Progress != 0)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(Progress);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Response to AchievementSet: the achievement as a nested message (field 1) and
            /// whether this call completed it (field 2).
            /// </summary>
            public class AchievementSetOutput : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                PlayerIOClient.Internal.Channel.achievement _Achievement;

                /// <summary>
                /// Field #1
                /// </summary>
                public PlayerIOClient.Internal.Channel.achievement Achievement
                {
                    get { return _Achievement; }
                    set { _Achievement = value; }
                }
                bool _CompletedNow;

                /// <summary>
                /// Field #2
                /// </summary>
                public bool CompletedNow
                {
                    get { return _CompletedNow; }
                    set { _CompletedNow = value; }
                }

                /// <summary>
                /// The nested achievement is written as a length-delimited message; sizeCacheId is
                /// passed down so its length can be taken from the size already counted.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (Achievement != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteMessage(Achievement, sizeCacheId);
                    }
                    // CompletedNow is written only when true; a false flag adds no bytes.
                    if (CompletedNow != false)
                    {
                        writer.WriteTag(2, WireType.Varint);
                        writer.WriteBool(CompletedNow);
                    }
                }

                /// <summary>
                /// Reads the nested achievement and the completion flag, throwing on a wrong wire
                /// type and skipping unknown field numbers.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                // A new achievement instance is handed to ReadMessage, and the
                                // result replaces any earlier Achievement, so a repeated field 1
                                // keeps the last one.
                                if (wiretype == WireType.LengthDelimited)
                                    Achievement = reader.ReadMessage(new PlayerIOClient.Internal.Channel.achievement());
                                else
                                    throw new WrongWireTypeException(1, "Achievement");
                                break;
                            case 2: // 2
                                if (wiretype == WireType.Varint)
                                    CompletedNow = reader.ReadBool();
                                else
                                    throw new WrongWireTypeException(2, "CompletedNow");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Includes the nested achievement's size, taken under the same sizeCacheId, plus
                /// the bool only when CompletedNow is true.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (Achievement != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(Achievement, sizeCacheId);
                    }
                    if (CompletedNow != false)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetBoolSize(CompletedNow);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public abstract class AchievementSetCaller<T>
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                /// <summary>
                /// Marks this caller as used after its first CallAsync; Call stays usable.
                /// </summary>
                bool inUse = false;
                Callback<T> onSuccess = null;

                public string AchievementId;

                public int Progress;

                public abstract T Convert(AchievementSetOutput output);

                /// <summary>
                /// Blocking call to remote method AchievementSet
                /// </summary>
                public T Call()
                {
                    // Sends method code 283 with a new request holding the current AchievementId
                    // and Progress, and converts the reply.
                    return Convert(Channel.Call<AchievementSetMessage, AchievementSetOutput, PlayerIOError>(283, new AchievementSetMessage { AchievementId = AchievementId, Progress = Progress }));
                }

                /// <summary>
                /// Async call to remote method AchievementSet
                /// </summary>
                public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
                {
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Uses the same method code as Call. onError goes to the channel unchanged.
                    Channel.Call<AchievementSetMessage, AchievementSetOutput, PlayerIOError>(283, new AchievementSetMessage { AchievementId = AchievementId, Progress = Progress }, new Callback<AchievementSetOutput>(success), onError);
                }

                /// <summary>
                /// Runs Convert on the reply, then calls onSuccess if it is not null.
                /// </summary>
                void success(AchievementSetOutput output)
                {
                    T value = Convert(output);
                    if (onSuccess != null)
                        onSuccess(value);
                }
            }

            /// <summary>
            /// Request for AchievementShow. Its only field is the achievement id, as field 1.
            /// </summary>
            public class AchievementShowMessage : IMessage
            {

                object cachedSizeId;
                int cachedSize;
                string _AchievementId;

                /// <summary>
                /// Field #1
                /// </summary>
                public string AchievementId
                {
                    get { return _AchievementId; }
                    set { _AchievementId = value; }
                }

                /// <summary>
                /// Writes field 1 only when the id is not null, so a null id produces an empty
                /// message.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (AchievementId != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteString(AchievementId);
                    }
                }

                /// <summary>
                /// Reads field 1 as a string and skips every other field number; a
                /// non-length-delimited field 1 throws.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                    AchievementId = reader.ReadString();
                                else
                                    throw new WrongWireTypeException(1, "AchievementId");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Size is the tag plus string for a non-null id, and 0 otherwise, matching
                /// Serialize.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (AchievementId != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(AchievementId);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public abstract class AchievementShowCaller<T>
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                /// <summary>
                /// Single-use guard for CallAsync; Call does not check it.
                /// </summary>
                bool inUse = false;
                Callback<T> onSuccess = null;

                public string AchievementId;

                /// <summary>
                /// The reply has the same shape as the change and set replies, an achievement plus
                /// a completion flag; the subclass decides how T is built from it.
                /// </summary>
                public abstract T Convert(AchievementShowOutput output);

                /// <summary>
                /// Blocking call to remote method AchievementShow
                /// </summary>
                public T Call()
                {
                    // Sends method code 286 with the id alone and converts the reply.
                    return Convert(Channel.Call<AchievementShowMessage, AchievementShowOutput, PlayerIOError>(286, new AchievementShowMessage { AchievementId = AchievementId }));
                }

                /// <summary>
                /// Async call to remote method AchievementShow
                /// </summary>
                public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
                {
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Same method code as Call. The reply goes through success, so Convert runs
                    // before onSuccess.
                    Channel.Call<AchievementShowMessage, AchievementShowOutput, PlayerIOError>(286, new AchievementShowMessage { AchievementId = AchievementId }, new Callback<AchievementShowOutput>(success), onError);
                }

                void success(AchievementShowOutput output)
                {
                    T value = Convert(output);
                    if (onSuccess != null)
                        onSuccess(value);
                }
            }

            /// <summary>
            /// Request for AchievementsGetState. It has no fields, so its encoded form is empty.
            /// </summary>
            public class AchievementsGetStateMessage : IMessage
            {

                object cachedSizeId;
                int cachedSize;

                /// <summary>
                /// Writes nothing: there are no fields to encode.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                }

                /// <summary>
                /// Reads through and skips every field, leaving the message unchanged.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// The computed size is always 0. The cache fields are still set, to keep the same
                /// contract as the other messages.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public abstract class AchievementsGetStateCaller<T>
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                bool inUse = false;
                Callback<T> onSuccess = null;

                /// <summary>
                /// Maps the state response, which holds a PlayerState, to T.
                /// </summary>
                public abstract T Convert(AchievementsGetStateOutput output);

                /// <summary>
                /// Blocking call to remote method AchievementsGetState
                /// </summary>
                public T Call()
                {
                    // Sends method code 301 with an empty request and converts the reply.
                    return Convert(Channel.Call<AchievementsGetStateMessage, AchievementsGetStateOutput, PlayerIOError>(301, new AchievementsGetStateMessage {  }));
                }

                /// <summary>
                /// Async call to remote method AchievementsGetState
                /// </summary>
                public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
                {
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Same method code as Call. Completion goes through success, which converts
                    // the reply before calling onSuccess.
                    Channel.Call<AchievementsGetStateMessage, AchievementsGetStateOutput, PlayerIOError>(301, new AchievementsGetStateMessage {  }, new Callback<AchievementsGetStateOutput>(success), onError);
                }

                void success(AchievementsGetStateOutput output)
                {
                    T value = Convert(output);
                    if (onSuccess != null)
                        onSuccess(value);
                }
            }

            /// <summary>
            /// Request for AchievementGroupMember: a repeated string field 1 holding segments, one
            /// tag per element.
            /// </summary>
            public class AchievementGroupMemberMessage : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                /// <summary>
                /// May be null. Null and an empty list both encode to nothing.
                /// </summary>
                List<string> _Segments;

                public List<string> Segments
                {
                    get { return _Segments; }
                    set { _Segments = value; }
                }

                /// <summary>
                /// Writes each non-null element as its own field 1 entry, in list order. Example:
                /// ["a", null, "b"] yields two tagged strings, and the null is dropped.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (this.Segments != null && this.Segments.Count > 0)
                    {
                        // repeated string Segments = 1;
                        foreach (string element in this.Segments)
                        {
                            // Null elements are skipped here and in CalculateSize alike, so the
                            // size and the written bytes stay equal.
                            if (element != null)
                            {
                                writer.WriteTag(1, WireType.LengthDelimited);
                                writer.WriteString(element);
                            }
                        }
                    }
                }

                /// <summary>
                /// Each field 1 occurrence appends one string. Calling Deserialize on a message
                /// whose list already has entries adds to them rather than replacing them.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                {
                                    // The list is created only when the first segment arrives, so
                                    // input with no field 1 leaves Segments null.
                                    if (Segments == null)
                                        Segments = new List<string>();
                                    Segments.Add(reader.ReadString());
                                }
                                else
                                    throw new WrongWireTypeException(1, "Segments");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Adds tag size plus string size for each non-null element, the same set that
                /// Serialize writes.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (this.Segments != null && this.Segments.Count > 0)
                    {
                        // repeated string Segments = 1;
                        foreach (string element in this.Segments)
                        {
                            // Skipping nulls here must match the check in Serialize; counting a
                            // null would overstate the size.
                            if (element != null)
                            {
                                size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(element);
                            }
                        }
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public abstract class AchievementGroupMemberCaller<T>
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                bool inUse = false;
                Callback<T> onSuccess = null;

                /// <summary>
                /// Passed into the request as the same List reference, not a copy, so the request
                /// and this caller share one list.
                /// </summary>
                public List<string> Segments;

                /// <summary>
                /// The reply is an AchievementGroupOutput holding a PlayerState, which the subclass
                /// maps to T.
                /// </summary>
                public abstract T Convert(AchievementGroupOutput output);

                /// <summary>
                /// Blocking call to remote method AchievementGroupMember
                /// </summary>
                public T Call()
                {
                    // Sends method code 304 with the current Segments list and converts the reply.
                    return Convert(Channel.Call<AchievementGroupMemberMessage, AchievementGroupOutput, PlayerIOError>(304, new AchievementGroupMemberMessage { Segments = Segments }));
                }

                /// <summary>
                /// Async call to remote method AchievementGroupMember
                /// </summary>
                public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
                {
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Uses the same method code as Call, with success wrapping Convert around the
                    // reply.
                    Channel.Call<AchievementGroupMemberMessage, AchievementGroupOutput, PlayerIOError>(304, new AchievementGroupMemberMessage { Segments = Segments }, new Callback<AchievementGroupOutput>(success), onError);
                }

                void success(AchievementGroupOutput output)
                {
                    T value = Convert(output);
                    if (onSuccess != null)
                        onSuccess(value);
                }
            }

            /// <summary>
            /// Request for InvitationActOn: the inviting user's id (field 1) and an invitation
            /// channel string (field 2), both length-delimited.
            /// </summary>
            public class InvitationActOnMessage : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                string _InvitingUserId;

                /// <summary>
                /// Field #1
                /// </summary>
                public string InvitingUserId
                {
                    get { return _InvitingUserId; }
                    set { _InvitingUserId = value; }
                }
                string _InvitationChannel;

                /// <summary>
                /// Field #2
                /// </summary>
                public string InvitationChannel
                {
                    get { return _InvitationChannel; }
                    set { _InvitationChannel = value; }
                }

                /// <summary>
                /// Writes each string field only when it is not null. With both null, the request
                /// is empty.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (InvitingUserId != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteString(InvitingUserId);
                    }
                    // Field 2 is written after field 1, keeping tags in ascending order.
                    if (InvitationChannel != null)
                    {
                        writer.WriteTag(2, WireType.LengthDelimited);
                        writer.WriteString(InvitationChannel);
                    }
                }

                /// <summary>
                /// Both known fields must be length-delimited, or WrongWireTypeException is thrown.
                /// Other field numbers are skipped.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                    InvitingUserId = reader.ReadString();
                                else
                                    throw new WrongWireTypeException(1, "InvitingUserId");
                                break;
                            case 2: // 2
                                if (wiretype == WireType.LengthDelimited)
                                    InvitationChannel = reader.ReadString();
                                else
                                    throw new WrongWireTypeException(2, "InvitationChannel");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Counts tag plus string for each non-null field, matching Serialize.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (InvitingUserId != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(InvitingUserId);
                    }
                    if (InvitationChannel != null)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(InvitationChannel);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Empty reply for InvitationActOn. The caller uses it only as a completion signal.
            /// </summary>
            public class InvitationActOnOutput : IMessage
            {
                object cachedSizeId;
                int cachedSize;

                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                }

                /// <summary>
                /// Unlike the other messages there is no switch: every field read is skipped,
                /// whatever its number.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        reader.Skip(wire, wiretype);
                    }
                }

                /// <summary>
                /// Always yields 0, because there are no fields to count.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Call async or blocking to call method
            /// </summary>
            public class InvitationActOnCaller
            {
                /// <summary>
                /// The client channel used to send messages
                /// </summary>
                public PlayerIOChannel Channel;

                /// <summary>
                /// Single-use guard for CallAsync, as in the generic callers.
                /// </summary>
                bool inUse = false;
                /// <summary>
                /// A parameterless callback: no result value is produced for this method.
                /// </summary>
                Callback onSuccess = null;

                public string InvitingUserId;

                public string InvitationChannel;

                /// <summary>
                /// Blocking call to remote method InvitationActOn
                /// </summary>
                public void Call()
                {
                    // Blocks on method code 307 and discards the reply; nothing is returned.
                    Channel.Call<InvitationActOnMessage, InvitationActOnOutput, PlayerIOError>(307, new InvitationActOnMessage { InvitingUserId = InvitingUserId, InvitationChannel = InvitationChannel });
                }

                /// <summary>
                /// Async call to remote method InvitationActOn
                /// </summary>
                public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
                {
                    if (inUse)
                        throw new Exception("Caller already in use");

                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Same method code as Call. The empty reply comes back to success, which
                    // ignores its content.
                    Channel.Call<InvitationActOnMessage, InvitationActOnOutput, PlayerIOError>(307, new InvitationActOnMessage { InvitingUserId = InvitingUserId, InvitationChannel = InvitationChannel }, new Callback<InvitationActOnOutput>(success), onError);
                }

                /// <summary>
                /// Signals completion only. The output is not read.
                /// </summary>
                void success(InvitationActOnOutput output)
                {
                    if (onSuccess != null)
                        onSuccess();
                }
            }

            /// <summary>
            /// Reply to AchievementsGetState: a single nested PlayerState as field 1.
            /// </summary>
            public class AchievementsGetStateOutput : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                PlayerIOClient.Internal.Channel.PlayerState _State;

                /// <summary>
                /// Field #1
                /// </summary>
                public PlayerIOClient.Internal.Channel.PlayerState State
                {
                    get { return _State; }
                    set { _State = value; }
                }

                /// <summary>
                /// Writes the state as a length-delimited nested message, and only when State is
                /// not null.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (State != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteMessage(State, sizeCacheId);
                    }
                }

                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                // A fresh PlayerState is filled by ReadMessage and replaces any
                                // earlier State.
                                if (wiretype == WireType.LengthDelimited)
                                    State = reader.ReadMessage(new PlayerIOClient.Internal.Channel.PlayerState());
                                else
                                    throw new WrongWireTypeException(1, "State");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Tag plus nested size for a non-null State, with the nested part sized under the
                /// same sizeCacheId; otherwise 0.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (State != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(State, sizeCacheId);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Reply to AchievementGroupMember, with the same layout as AchievementsGetStateOutput:
            /// one nested PlayerState as field 1.
            /// </summary>
            public class AchievementGroupOutput : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                PlayerIOClient.Internal.Channel.PlayerState _State;

                /// <summary>
                /// Field #1
                /// </summary>
                public PlayerIOClient.Internal.Channel.PlayerState State
                {
                    get { return _State; }
                    set { _State = value; }
                }

                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    // Omits field 1 when State is null, so an empty reply decodes with State left
                    // null.
                    if (State != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteMessage(State, sizeCacheId);
                    }
                }

                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                // Any wire type other than length-delimited for field 1 throws
                                // before a PlayerState is created.
                                if (wiretype == WireType.LengthDelimited)
                                    State = reader.ReadMessage(new PlayerIOClient.Internal.Channel.PlayerState());
                                else
                                    throw new WrongWireTypeException(1, "State");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Counts the same single field as Serialize, sharing sizeCacheId with the nested
                /// PlayerState.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (State != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(State, sizeCacheId);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Reply to AchievementChange: the achievement as a nested message (field 1) and
            /// whether this change completed it (field 2).
            /// </summary>
            public class AchievementChangeOutput : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                PlayerIOClient.Internal.Channel.achievement _Achievement;

                /// <summary>
                /// Field #1
                /// </summary>
                public PlayerIOClient.Internal.Channel.achievement Achievement
                {
                    get { return _Achievement; }
                    set { _Achievement = value; }
                }
                bool _CompletedNow;

                /// <summary>
                /// Field #2
                /// </summary>
                public bool CompletedNow
                {
                    get { return _CompletedNow; }
                    set { _CompletedNow = value; }
                }

                /// <summary>
                /// Writes the achievement if present, then the flag only when true; a reply with
                /// neither is empty.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (Achievement != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteMessage(Achievement, sizeCacheId);
                    }
                    // A false CompletedNow is omitted, so a reader left with the default false
                    // cannot tell it apart from an absent field.
                    if (CompletedNow != false)
                    {
                        writer.WriteTag(2, WireType.Varint);
                        writer.WriteBool(CompletedNow);
                    }
                }

                /// <summary>
                /// Reads both fields with wire-type checks, skipping field numbers other than 1 and
                /// 2.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                    Achievement = reader.ReadMessage(new PlayerIOClient.Internal.Channel.achievement());
                                else
                                    throw new WrongWireTypeException(1, "Achievement");
                                break;
                            case 2: // 2
                                // Field 2 is read as a varint bool and overwrites any earlier
                                // value.
                                if (wiretype == WireType.Varint)
                                    CompletedNow = reader.ReadBool();
                                else
                                    throw new WrongWireTypeException(2, "CompletedNow");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Size follows Serialize exactly: nested achievement when non-null, bool only when
                /// true.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (Achievement != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(Achievement, sizeCacheId);
                    }
                    if (CompletedNow != false)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetBoolSize(CompletedNow);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            /// <summary>
            /// Reply to AchievementShow, laid out like the change and set replies: nested
            /// achievement plus completion flag.
            /// </summary>
            public class AchievementShowOutput : IMessage
            {
                object cachedSizeId;
                int cachedSize;
                PlayerIOClient.Internal.Channel.achievement _Achievement;

                /// <summary>
                /// Field #1
                /// </summary>
                public PlayerIOClient.Internal.Channel.achievement Achievement
                {
                    get { return _Achievement; }
                    set { _Achievement = value; }
                }
                bool _CompletedNow;

                /// <summary>
                /// Field #2
                /// </summary>
                public bool CompletedNow
                {
                    get { return _CompletedNow; }
                    set { _CompletedNow = value; }
                }

                /// <summary>
                /// Field 1 comes first, then field 2 only when CompletedNow is true.
                /// </summary>
                public void Serialize(MessageWriter writer, object sizeCacheId)
                {
                    if (Achievement != null)
                    {
                        writer.WriteTag(1, WireType.LengthDelimited);
                        writer.WriteMessage(Achievement, sizeCacheId);
                    }
                    if (CompletedNow != false)
                    {
                        writer.WriteTag(2, WireType.Varint);
                        writer.WriteBool(CompletedNow);
                    }
                }

                /// <summary>
                /// Fills Achievement from a new instance and reads CompletedNow as a bool. A
                /// mismatched wire type throws.
                /// </summary>
                public void Deserialize(MessageReader reader)
                {
                    int wire;
                    WireType wiretype;
                    while (reader.ReadHeader(out wire, out wiretype))
                    {
                        switch (wire)
                        {
                            case 1: // 1
                                if (wiretype == WireType.LengthDelimited)
                                    Achievement = reader.ReadMessage(new PlayerIOClient.Internal.Channel.achievement());
                                else
                                    throw new WrongWireTypeException(1, "Achievement");
                                break;
                            case 2: // 2
                                if (wiretype == WireType.Varint)
                                    CompletedNow = reader.ReadBool();
                                else
                                    throw new WrongWireTypeException(2, "CompletedNow");
                                break;
                            default: reader.Skip(wire, wiretype); break;
                        }
                    }
                }

                /// <summary>
                /// Uses the same conditions as Serialize so the computed length matches the bytes
                /// written.
                /// </summary>
                public int CalculateSize(object sizeCacheId)
                {
                    if (cachedSizeId == sizeCacheId)
                        return cachedSize;
                    int size = 0;
                    if (Achievement != null)
                    {
                        size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(Achievement, sizeCacheId);
                    }
                    if (CompletedNow != false)
                    {
                        size += MessageSizer.GetTagSize(2) + MessageSizer.GetBoolSize(CompletedNow);
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = size;
                    return size;
                }
            }

            public partial class AddEventsArgs : IMessage
            {
                /// <summary>
                /// Cache slots for sizing this message, keyed by the identity of the last
                /// sizeCacheId.
                /// </summary>
                object cachedSizeId;
                int cachedSize;
                /// <summary>
                /// List of event entries. It may be null, since nothing here initializes it.
                /// </summary>
                List<PlayerIOClient.Internal.Channel.EventEntry> _Items;

                /// <summary>
                /// Gets or sets the list reference directly. Callers that set it share the list
                /// with this message and do not get a copy.
                /// </summary>
                public List<PlayerIOClient.Internal.Channel.EventEntry> Items
                {
                    get { return _Items; }
                    set { _Items = value; }
                }
            }
        }
    }
}
