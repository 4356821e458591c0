/*
 * Defines wire messages and request callers nested in Channel, for a Steam login request (421), a
 * public key request (424) and the data exchanged when joining a cluster. Each message writes a
 * tag and wire type before every field that differs from its default and decodes by reading
 * headers in a loop and dispatching on the tag number. Each message sizes itself with a one-entry
 * cache keyed by the identity of a caller-supplied object. The generic callers fill an args
 * message from their public fields and send it through Channel.Call with the request number. Their
 * abstract Convert turns the reply into T, either returned directly by Call or passed to a success
 * callback by CallAsync.
 */
using System;
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public partial class SteamLoginOutput : IMessage {
            /// <summary>
            /// Reads headers until the reader reports no more and assigns each known field as it
            /// arrives. A field absent from the input keeps whatever value the object already held.
            /// If a tag is repeated, the last occurrence wins.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int tag;
                WireType wireType;
                // ReadHeader returns false at the end of input, which is the only normal exit from
                // this loop; every case must consume its payload or the next header would be read
                // from the middle of a value.
                while (reader.ReadHeader(out tag, out wireType)) {
                    switch (tag) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                this.Token = reader.ReadString();
                            } else {
                                // Throwing here stops decoding partway, so fields decoded before
                                // the bad header stay set on this object while later fields are
                                // never read.
                                throw new WrongWireTypeException(1, "Token");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                this.UserId = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(2, "UserId");
                            }
                            break;
                        case 3:
                            // Booleans arrive as varints, so only the Varint wire type is accepted
                            // for tag 3; any other wire type for this tag aborts decoding.
                            if (wireType == WireType.Varint) {
                                this.ShowBranding = reader.ReadBool();
                            } else {
                                throw new WrongWireTypeException(3, "ShowBranding");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                // The redirect map is stored as the raw string exactly as read; no
                                // parsing happens in this method.
                                this.GameFSRedirectMap = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(4, "GameFSRedirectMap");
                            }
                            break;
                        case 5:
                            if (wireType == WireType.LengthDelimited) {
                                this.PartnerId = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(5, "PartnerId");
                            }
                            break;
                        case 6:
                            if (wireType == WireType.LengthDelimited) {
                                // A new PlayerInsightState is created for each occurrence of tag 6, so
                                // a repeated field 6 replaces the earlier value rather than
                                // merging with it.
                                this.PlayerInsightState = reader.ReadMessage(new Channel.PlayerInsightState());
                            } else {
                                throw new WrongWireTypeException(6, "PlayerInsightState");
                            }
                            break;
                        default:
                            // Unknown tags are skipped using their wire type, so input carrying
                            // fields this class does not know about still decodes instead of
                            // failing.
                            reader.Skip(tag, wireType);
                            break;
                    }
                }
            }
            /// <summary>
            /// Sums tag size plus payload size for each field that is set. Null strings, a null
            /// PlayerInsightState and a false ShowBranding contribute nothing, so a message with
            /// every field at its default sizes to 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                // The id is compared by reference (object ==), so only the identical object hits
                // the cache. After sizing under one id, fields changed and sized again under that
                // same id return the old figure.
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }
                int size = 0;
                if (Token != null) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Token);
                }
                if (UserId != null) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId);
                }
                // A false flag is left out entirely, matching the rule that default values are not
                // counted; only true adds a key plus a one-byte varint.
                if (ShowBranding) {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(ShowBranding);
                }
                if (GameFSRedirectMap != null) {
                    size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(GameFSRedirectMap);
                }
                if (PartnerId != null) {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(PartnerId);
                }
                if (PlayerInsightState != null) {
                    // The same sizeCacheId is handed to the nested message so its size is computed
                    // under the same sizing pass as this one.
                    size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(PlayerInsightState, sizeCacheId);
                }
                // Recording the id together with the size is what lets a repeat call with the same
                // id return early at the top of this method.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// This is the base caller for request 421. It builds a SteamLoginArgs from the public
        /// fields and turns the SteamLoginOutput reply into T through the subclass's Convert. Channel
        /// and the request fields must be set before Call or CallAsync, because they are read only
        /// when the request is built.
        /// </summary>
        public abstract class SteamLoginCaller<T> {
            /// <summary>
            /// Call and CallAsync dereference this field when building the request, so it must be
            /// assigned first or a NullReferenceException results.
            /// </summary>
            public Channel Channel;
            /// <summary>
            /// Set on the first CallAsync and cleared nowhere in this class, so each caller
            /// instance accepts exactly one asynchronous call; Call neither reads nor sets it.
            /// </summary>
            private bool inUse = false;
            /// <summary>
            /// Saved by CallAsync so that success can deliver the converted result later.
            /// </summary>
            private Callback<T> onSuccess;
            /// <summary>
            /// Subclasses implement this to map the raw reply to T; both Call and the asynchronous
            /// success path go through it.
            /// </summary>
            public abstract T Convert(Channel.SteamLoginOutput output);
            public string GameId;
            public string SteamAppId;
            public string SteamSessionTicket;
            public List<string> PlayerInsightSegments;
            public string ClientAPI;
            /// <summary>
            /// Converted through KeyValueConverter at the moment the request is built; changing the
            /// dictionary afterwards does not alter a request already built.
            /// </summary>
            public Dictionary<string, string> ClientInfo;
            /// <summary>
            /// Builds the args from the current field values, sends them as request 421 through
            /// Channel.Call without callbacks, and passes the returned SteamLoginOutput straight to
            /// Convert.
            /// </summary>
            public T Call() {
                return Convert(this.Channel.Call<Channel.SteamLoginArgs, Channel.SteamLoginOutput, PlayerIOError>(421, new Channel.SteamLoginArgs {
                    GameId = GameId,
                    SteamAppId = SteamAppId,
                    SteamSessionTicket = SteamSessionTicket,
                    PlayerInsightSegments = PlayerInsightSegments,
                    ClientAPI = ClientAPI,
                    ClientInfo = KeyValueConverter.Convert(ClientInfo),
                }));
            }
            /// <summary>
            /// Guards with inUse so a second CallAsync on the same instance throws before anything
            /// is sent. The reply is routed through success rather than directly to onSuccess,
            /// while onError goes to Channel.Call unchanged and never passes through Convert.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if (!this.inUse) {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<Channel.SteamLoginArgs, Channel.SteamLoginOutput, PlayerIOError>(421, new Channel.SteamLoginArgs {
                        GameId = GameId,
                        SteamAppId = SteamAppId,
                        SteamSessionTicket = SteamSessionTicket,
                        PlayerInsightSegments = PlayerInsightSegments,
                        ClientAPI = ClientAPI,
                        ClientInfo = KeyValueConverter.Convert(ClientInfo),
                    }, success, onError);
                } else {
                    // Thrown synchronously to the caller of CallAsync, so onError is not invoked
                    // for this case.
                    throw new Exception("Caller already in use");
                }
            }
            /// <summary>
            /// Convert runs even when onSuccess is null, so any work Convert does happens whether
            /// or not a callback was given; the result is delivered only if a callback exists.
            /// </summary>
            private void success(Channel.SteamLoginOutput output) {
                T result = this.Convert(output);
                if (this.onSuccess != null) {
                    this.onSuccess(result);
                }
            }
        }
        /// <summary>
        /// These attributes only silence two code-analysis design rules about public nested types
        /// and value-type equality; they have no effect at run time.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
        public class PublicKeyArgs : IMessage {
            /// <summary>
            /// Writes nothing, so the body sent for request 424 has zero bytes, consistent with
            /// CalculateSize returning 0.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
            }
            /// <summary>
            /// Every header is skipped because this message has no fields; the loop still has to
            /// run so that any input bytes are consumed.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int tag;
                WireType wireType;
                while (reader.ReadHeader(out tag, out wireType)) {
                    reader.Skip(tag, wireType);
                }
            }
            private object cachedSizeId;
            private int cachedSize;
            /// <summary>
            /// The size is always 0, but the id is still recorded so this method follows the same
            /// caching contract as the other messages.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }
                int size = 0;
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
        public class PublicKeyOutput : IMessage {
            /// <summary>
            /// Holds the key bytes exactly as read from tag 1; the array is stored by the reader's
            /// result without further processing here.
            /// </summary>
            private byte[] publicKey;
            public byte[] PublicKey {
                get {
                    return publicKey;
                }
                set {
                    publicKey = value;
                }
            }
            private string nonce;
            public string Nonce {
                get {
                    return nonce;
                }
                set {
                    nonce = value;
                }
            }
            /// <summary>
            /// Null fields are omitted, but an empty non-null PublicKey array is still written as
            /// tag 1 with zero-length content, so a reader can tell empty from absent.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (PublicKey != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteBytes(PublicKey);
                }
                if (Nonce != null) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(Nonce);
                }
            }
            /// <summary>
            /// Same decode loop as the other messages: tags 1 and 2 must be length-delimited,
            /// anything else is skipped, and a wrong wire type on a known tag throws.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int tag;
                WireType wireType;
                while (reader.ReadHeader(out tag, out wireType)) {
                    switch (tag) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                this.PublicKey = reader.ReadBytes();
                            } else {
                                throw new WrongWireTypeException(1, "PublicKey");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.LengthDelimited) {
                                this.Nonce = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(2, "Nonce");
                            }
                            break;
                        default:
                            reader.Skip(tag, wireType);
                            break;
                    }
                }
            }
            private object cachedSizeId;
            private int cachedSize;
            /// <summary>
            /// Uses exactly the null checks Serialize uses, so the counted size matches the bytes
            /// written; the two methods must change together.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }
                int size = 0;
                if (PublicKey != null) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetBytesSize(PublicKey);
                }
                if (Nonce != null) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Nonce);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
        /// <summary>
        /// This is the base caller for request 424. It sends an empty PublicKeyArgs and turns the
        /// PublicKeyOutput reply into T through Convert. Channel must be set before calling.
        /// </summary>
        public abstract class PublicKeyCaller<T> {
            public Channel Channel;
            /// <summary>
            /// As in the login caller, set on first CallAsync and cleared nowhere in this class, so
            /// one instance serves a single asynchronous call.
            /// </summary>
            private bool inUse = false;
            private Callback<T> onSuccess;
            public abstract T Convert(Channel.PublicKeyOutput output);
            /// <summary>
            /// Sends an empty PublicKeyArgs as request 424 and converts the reply; no fields on
            /// this caller other than Channel are read.
            /// </summary>
            public T Call() {
                return Convert(this.Channel.Call<Channel.PublicKeyArgs, Channel.PublicKeyOutput, PlayerIOError>(424, new Channel.PublicKeyArgs {
                }));
            }
            /// <summary>
            /// A second CallAsync on the same instance throws before sending. Errors go straight to
            /// onError without Convert.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if (!this.inUse) {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<Channel.PublicKeyArgs, Channel.PublicKeyOutput, PlayerIOError>(424, new Channel.PublicKeyArgs {
                    }, success, onError);
                } else {
                    throw new Exception("Caller already in use");
                }
            }
            /// <summary>
            /// Converts first and then invokes onSuccess only if it is non-null, the same order as
            /// the login caller's success.
            /// </summary>
            private void success(Channel.PublicKeyOutput output) {
                T result = this.Convert(output);
                if (this.onSuccess != null) {
                    this.onSuccess(result);
                }
            }
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
        public class JoinClusterArgs : IMessage {
            private string clusterAccessKey;
            public string ClusterAccessKey {
                get {
                    return clusterAccessKey;
                }
                set {
                    clusterAccessKey = value;
                }
            }
            /// <summary>
            /// Written only when true; false is never sent, so the receiver sees false and absent
            /// as the same thing.
            /// </summary>
            private bool isDevelopmentServer;
            public bool IsDevelopmentServer {
                get {
                    return isDevelopmentServer;
                }
                set {
                    isDevelopmentServer = value;
                }
            }
            /// <summary>
            /// Each element is sent as its own tag-3 varint rather than as one packed block; a null
            /// or empty list sends nothing.
            /// </summary>
            private List<int> ports;
            public List<int> Ports {
                get {
                    return ports;
                }
                set {
                    ports = value;
                }
            }
            private string machineName;
            public string MachineName {
                get {
                    return machineName;
                }
                set {
                    machineName = value;
                }
            }
            private string version;
            public string Version {
                get {
                    return version;
                }
                set {
                    version = value;
                }
            }
            private string machineId;
            public string MachineId {
                get {
                    return machineId;
                }
                set {
                    machineId = value;
                }
            }
            private string os;
            public string Os {
                get {
                    return os;
                }
                set {
                    os = value;
                }
            }
            private string cpu;
            public string Cpu {
                get {
                    return cpu;
                }
                set {
                    cpu = value;
                }
            }
            /// <summary>
            /// Zero in any of the uint fields below means the field is omitted from the wire, so a
            /// real value of 0 cannot be distinguished from unset.
            /// </summary>
            private uint cpuCores;
            public uint CpuCores {
                get {
                    return cpuCores;
                }
                set {
                    cpuCores = value;
                }
            }
            private uint cpuLogicalCores;
            public uint CpuLogicalCores {
                get {
                    return cpuLogicalCores;
                }
                set {
                    cpuLogicalCores = value;
                }
            }
            private uint cpuAddressWidth;
            public uint CpuAddressWidth {
                get {
                    return cpuAddressWidth;
                }
                set {
                    cpuAddressWidth = value;
                }
            }
            private uint cpuMaxClockSpeed;
            public uint CpuMaxClockSpeed {
                get {
                    return cpuMaxClockSpeed;
                }
                set {
                    cpuMaxClockSpeed = value;
                }
            }
            private uint ramMegabytes;
            public uint RamMegabytes {
                get {
                    return ramMegabytes;
                }
                set {
                    ramMegabytes = value;
                }
            }
            private uint ramSpeed;
            public uint RamSpeed {
                get {
                    return ramSpeed;
                }
                set {
                    ramSpeed = value;
                }
            }
            /// <summary>
            /// Writes fields in ascending tag order, 1 to 5 and then 10 to 18, skipping each one
            /// that holds its default (null, false or 0).
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (ClusterAccessKey != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(ClusterAccessKey);
                }
                if (IsDevelopmentServer) {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(IsDevelopmentServer);
                }
                // An empty list and a null list produce identical output, nothing at all;
                // otherwise each element repeats the tag 3 key.
                if (Ports != null && Ports.Count > 0) {
                    foreach (int element in Ports) {
                        writer.WriteTag(3, WireType.Varint);
                        writer.WriteInt32(element);
                    }
                }
                if (MachineName != null) {
                    writer.WriteTag(4, WireType.LengthDelimited);
                    writer.WriteString(MachineName);
                }
                if (Version != null) {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(Version);
                }
                // Tag numbers jump from 5 to 10 here; Deserialize and CalculateSize use the same
                // numbers, and all three must agree for a round trip to work.
                if (MachineId != null) {
                    writer.WriteTag(10, WireType.LengthDelimited);
                    writer.WriteString(MachineId);
                }
                if (Os != null) {
                    writer.WriteTag(11, WireType.LengthDelimited);
                    writer.WriteString(Os);
                }
                if (Cpu != null) {
                    writer.WriteTag(12, WireType.LengthDelimited);
                    writer.WriteString(Cpu);
                }
                if (CpuCores != 0) {
                    writer.WriteTag(13, WireType.Varint);
                    writer.WriteUInt32(CpuCores);
                }
                if (CpuLogicalCores != 0) {
                    writer.WriteTag(14, WireType.Varint);
                    writer.WriteUInt32(CpuLogicalCores);
                }
                if (CpuAddressWidth != 0) {
                    writer.WriteTag(15, WireType.Varint);
                    writer.WriteUInt32(CpuAddressWidth);
                }
                if (CpuMaxClockSpeed != 0) {
                    // Under protobuf key encoding, field numbers 16 and above need a two-byte key
                    // instead of one, so tags 16 to 18 cost one byte more each than tags 1 to 15.
                    writer.WriteTag(16, WireType.Varint);
                    writer.WriteUInt32(CpuMaxClockSpeed);
                }
                if (RamMegabytes != 0) {
                    writer.WriteTag(17, WireType.Varint);
                    writer.WriteUInt32(RamMegabytes);
                }
                if (RamSpeed != 0) {
                    writer.WriteTag(18, WireType.Varint);
                    writer.WriteUInt32(RamSpeed);
                }
            }
            /// <summary>
            /// Decodes every field Serialize writes plus skipping unknown tags; string fields
            /// reject any wire type but length-delimited and numeric fields reject any but varint.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int tag;
                WireType wireType;
                while (reader.ReadHeader(out tag, out wireType)) {
                    switch (tag) {
                        case 1:
                            if (wireType == WireType.LengthDelimited) {
                                this.ClusterAccessKey = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(1, "ClusterAccessKey");
                            }
                            break;
                        case 2:
                            if (wireType == WireType.Varint) {
                                this.IsDevelopmentServer = reader.ReadBool();
                            } else {
                                throw new WrongWireTypeException(2, "IsDevelopmentServer");
                            }
                            break;
                        case 3:
                            // Only the Varint wire type is accepted for ports, so input that
                            // encodes this list as a single length-delimited packed block throws
                            // WrongWireTypeException.
                            if (wireType == WireType.Varint) {
                                // The list is created lazily on the first port; if Ports was
                                // already set before decoding, new values are appended to the
                                // existing entries rather than replacing them.
                                if (this.Ports == null) {
                                    this.Ports = new List<int>();
                                }
                                this.Ports.Add(reader.ReadInt32());
                            } else {
                                throw new WrongWireTypeException(3, "Ports");
                            }
                            break;
                        case 4:
                            if (wireType == WireType.LengthDelimited) {
                                this.MachineName = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(4, "MachineName");
                            }
                            break;
                        case 5:
                            if (wireType == WireType.LengthDelimited) {
                                this.Version = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(5, "Version");
                            }
                            break;
                        case 10:
                            if (wireType == WireType.LengthDelimited) {
                                this.MachineId = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(10, "MachineId");
                            }
                            break;
                        case 11:
                            if (wireType == WireType.LengthDelimited) {
                                this.Os = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(11, "os");
                            }
                            break;
                        case 12:
                            if (wireType == WireType.LengthDelimited) {
                                this.Cpu = reader.ReadString();
                            } else {
                                throw new WrongWireTypeException(12, "cpu");
                            }
                            break;
                        case 13:
                            if (wireType == WireType.Varint) {
                                this.CpuCores = reader.ReadUInt32();
                            } else {
                                throw new WrongWireTypeException(13, "cpuCores");
                            }
                            break;
                        case 14:
                            if (wireType == WireType.Varint) {
                                this.CpuLogicalCores = reader.ReadUInt32();
                            } else {
                                throw new WrongWireTypeException(14, "cpuLogicalCores");
                            }
                            break;
                        case 15:
                            if (wireType == WireType.Varint) {
                                this.CpuAddressWidth = reader.ReadUInt32();
                            } else {
                                throw new WrongWireTypeException(15, "cpuAddressWidth");
                            }
                            break;
                        case 16:
                            if (wireType == WireType.Varint) {
                                this.CpuMaxClockSpeed = reader.ReadUInt32();
                            } else {
                                throw new WrongWireTypeException(16, "cpuMaxClockSpeed");
                            }
                            break;
                        case 17:
                            if (wireType == WireType.Varint) {
                                this.RamMegabytes = reader.ReadUInt32();
                            } else {
                                throw new WrongWireTypeException(17, "ramMegabytes");
                            }
                            break;
                        case 18:
                            if (wireType == WireType.Varint) {
                                this.RamSpeed = reader.ReadUInt32();
                            } else {
                                throw new WrongWireTypeException(18, "ramSpeed");
                            }
                            break;
                        default:
                            // Unknown tags, including the unused numbers 6 to 9, are skipped by
                            // wire type so decoding continues.
                            reader.Skip(tag, wireType);
                            break;
                    }
                }
            }
            private object cachedSizeId;
            private int cachedSize;
            /// <summary>
            /// Mirrors Serialize field for field with the same default checks; a field added to one
            /// without the other makes the computed size disagree with the bytes actually written.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }
                int size = 0;
                if (ClusterAccessKey != null) {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(ClusterAccessKey);
                }
                if (IsDevelopmentServer) {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetBoolSize(IsDevelopmentServer);
                }
                // For Ports [80, 443], Serialize writes tag 3 twice; in protobuf varint encoding
                // that is one key byte plus one byte for 80 and one key byte plus two bytes for
                // 443, five bytes, which this loop must total to match.
                if (Ports != null && Ports.Count > 0) {
                    foreach (int element in Ports) {
                        size += MessageSizer.GetTagSize(3) + MessageSizer.GetInt32Size(element);
                    }
                }
                if (MachineName != null) {
                    size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(MachineName);
                }
                if (Version != null) {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(Version);
                }
                if (MachineId != null) {
                    size += MessageSizer.GetTagSize(10) + MessageSizer.GetStringSize(MachineId);
                }
                if (Os != null) {
                    size += MessageSizer.GetTagSize(11) + MessageSizer.GetStringSize(Os);
                }
                if (Cpu != null) {
                    size += MessageSizer.GetTagSize(12) + MessageSizer.GetStringSize(Cpu);
                }
                if (CpuCores != 0) {
                    size += MessageSizer.GetTagSize(13) + MessageSizer.GetUInt32Size(CpuCores);
                }
                if (CpuLogicalCores != 0) {
                    size += MessageSizer.GetTagSize(14) + MessageSizer.GetUInt32Size(CpuLogicalCores);
                }
                if (CpuAddressWidth != 0) {
                    size += MessageSizer.GetTagSize(15) + MessageSizer.GetUInt32Size(CpuAddressWidth);
                }
                if (CpuMaxClockSpeed != 0) {
                    // For CpuMaxClockSpeed 3000, protobuf encoding needs a two-byte key for tag 16
                    // and a two-byte varint for 3000, so this field adds four bytes.
                    size += MessageSizer.GetTagSize(16) + MessageSizer.GetUInt32Size(CpuMaxClockSpeed);
                }
                if (RamMegabytes != 0) {
                    size += MessageSizer.GetTagSize(17) + MessageSizer.GetUInt32Size(RamMegabytes);
                }
                if (RamSpeed != 0) {
                    size += MessageSizer.GetTagSize(18) + MessageSizer.GetUInt32Size(RamSpeed);
                }
                // Cached exactly as in the other messages, so the same id returns this figure
                // until a different id is passed.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
        public partial class JoinClusterOutput : IMessage {
            private object cachedSizeId;
            private int cachedSize;
            /// <summary>
            /// The digit in each backing field name matches the tag its property is written under,
            /// from field1 with tag 1 up to field17 with tag 17.
            /// </summary>
            private string field1;
            public string InstanceId {
                get {
                    return field1;
                }
                set {
                    field1 = value;
                }
            }
            private string field2;
            public string JoinedClusterName {
                get {
                    return field2;
                }
                set {
                    field2 = value;
                }
            }
            private uint field3;
            public uint MaxPlayersPerRoom {
                get {
                    return field3;
                }
                set {
                    field3 = value;
                }
            }
            private uint field4;
            public uint MaxCPUWatchTime {
                get {
                    return field4;
                }
                set {
                    field4 = value;
                }
            }
            private uint field5;
            public uint MaxRoomMB {
                get {
                    return field5;
                }
                set {
                    field5 = value;
                }
            }
            private bool field6;
            public bool CodescanGameCode {
                get {
                    return field6;
                }
                set {
                    field6 = value;
                }
            }
            /// <summary>
            /// Holds the raw bytes written under tag 7; an empty non-null array is still written,
            /// with zero-length content.
            /// </summary>
            private byte[] field7;
            public byte[] EncryptionKey {
                get {
                    return field7;
                }
                set {
                    field7 = value;
                }
            }
            /// <summary>
            /// A list of nested messages, each written as its own length-delimited tag-8 entry.
            /// </summary>
            private List<Channel.PlayerIOAddress> field8;
            public List<Channel.PlayerIOAddress> ValidEndpoints {
                get {
                    return field8;
                }
                set {
                    field8 = value;
                }
            }
            private string field9;
            public string DevelopmentServerRequiredVersion {
                get {
                    return field9;
                }
                set {
                    field9 = value;
                }
            }
            private string field10;
            public string DevelopmentServerLatestVersion {
                get {
                    return field10;
                }
                set {
                    field10 = value;
                }
            }
            private string field11;
            public string DevelopmentServerDownloadUrl {
                get {
                    return field11;
                }
                set {
                    field11 = value;
                }
            }
            private string field12;
            public string DevelopmentServerReleaseNotes {
                get {
                    return field12;
                }
                set {
                    field12 = value;
                }
            }
            /// <summary>
            /// Each non-null string is written as a separate tag-13 entry, so the order of the list
            /// is the order on the wire.
            /// </summary>
            private List<string> field13;
            public List<string> APIEndpoints {
                get {
                    return field13;
                }
                set {
                    field13 = value;
                }
            }
            private uint field14;
            public uint MaxRoomCloseAPIRequests {
                get {
                    return field14;
                }
                set {
                    field14 = value;
                }
            }
            private string field15;
            public string ApiServerName {
                get {
                    return field15;
                }
                set {
                    field15 = value;
                }
            }
            private string field16;
            public string ApiServerVersion {
                get {
                    return field16;
                }
                set {
                    field16 = value;
                }
            }
            private string field17;
            public string ActivityLog {
                get {
                    return field17;
                }
                set {
                    field17 = value;
                }
            }
            /// <summary>
            /// Writes fields in tag order 1 to 17, omitting nulls, zeros and a false
            /// CodescanGameCode, so a receiver sees those as defaults.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (InstanceId != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(InstanceId);
                }
                if (JoinedClusterName != null) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(JoinedClusterName);
                }
                if (MaxPlayersPerRoom != 0) {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteUInt32(MaxPlayersPerRoom);
                }
                if (MaxCPUWatchTime != 0) {
                    writer.WriteTag(4, WireType.Varint);
                    writer.WriteUInt32(MaxCPUWatchTime);
                }
                if (MaxRoomMB != 0) {
                    writer.WriteTag(5, WireType.Varint);
                    writer.WriteUInt32(MaxRoomMB);
                }
                // Only true is written; false and absent look identical to a reader.
                if (CodescanGameCode) {
                    writer.WriteTag(6, WireType.Varint);
                    writer.WriteBool(CodescanGameCode);
                }
                // The null check alone decides inclusion, so an empty key array still produces a
                // tag 7 entry with no content.
                if (EncryptionKey != null) {
                    writer.WriteTag(7, WireType.LengthDelimited);
                    writer.WriteBytes(EncryptionKey);
                }
                // A null or empty list writes nothing; otherwise each element gets its own tag 8
                // entry.
                if (ValidEndpoints != null && ValidEndpoints.Count > 0) {
                    foreach (Channel.PlayerIOAddress element in ValidEndpoints) {
                        // Null elements are skipped silently, so the number of tag-8 entries
                        // written can be smaller than ValidEndpoints.Count.
                        if (element != null) {
                            writer.WriteTag(8, WireType.LengthDelimited);
                            // The sizeCacheId is passed on to the nested message so its size
                            // belongs to the same sizing pass as this message.
                            writer.WriteMessage(element, sizeCacheId);
                        }
                    }
                }
                if (DevelopmentServerRequiredVersion != null) {
                    writer.WriteTag(9, WireType.LengthDelimited);
                    writer.WriteString(DevelopmentServerRequiredVersion);
                }
                if (DevelopmentServerLatestVersion != null) {
                    writer.WriteTag(10, WireType.LengthDelimited);
                    writer.WriteString(DevelopmentServerLatestVersion);
                }
                if (DevelopmentServerDownloadUrl != null) {
                    writer.WriteTag(11, WireType.LengthDelimited);
                    writer.WriteString(DevelopmentServerDownloadUrl);
                }
                if (DevelopmentServerReleaseNotes != null) {
                    writer.WriteTag(12, WireType.LengthDelimited);
                    writer.WriteString(DevelopmentServerReleaseNotes);
                }
                if (APIEndpoints != null && APIEndpoints.Count > 0) {
                    foreach (string element in APIEndpoints) {
                        // As with ValidEndpoints, null strings are dropped, so a reader can
                        // receive fewer APIEndpoints than the list held.
                        if (element != null) {
                            writer.WriteTag(13, WireType.LengthDelimited);
                            writer.WriteString(element);
                        }
                    }
                }
                // Zero is treated as unset and omitted, so a limit of 0 cannot be sent explicitly.
                if (MaxRoomCloseAPIRequests != 0) {
                    writer.WriteTag(14, WireType.Varint);
                    writer.WriteUInt32(MaxRoomCloseAPIRequests);
                }
                if (ApiServerName != null) {
                    writer.WriteTag(15, WireType.LengthDelimited);
                    writer.WriteString(ApiServerName);
                }
                if (ApiServerVersion != null) {
                    writer.WriteTag(16, WireType.LengthDelimited);
                    writer.WriteString(ApiServerVersion);
                }
                // ActivityLog is the last field written, under tag 17, and is skipped when null.
                if (ActivityLog != null) {
                    writer.WriteTag(17, WireType.LengthDelimited);
                    writer.WriteString(ActivityLog);
                }
            }
        }
    }
}
