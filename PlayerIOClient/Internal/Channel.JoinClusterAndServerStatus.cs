/*
 * Reads, writes and sizes protobuf wire-format messages for joining a cluster and reporting server
 * status, and provides a caller that sends the join request and converts its reply.
 * JoinClusterOutput, ServerStatus and RunningRoom are all decoded tag by tag from a MessageReader.
 * ServerStatus and RunningRoom are also written to a MessageWriter. JoinClusterOutput and
 * ServerStatus compute their encoded size and cache it against a caller-supplied id object, which
 * is passed down to nested messages so that one sizing pass shares it. JoinClusterCaller<T> copies
 * its public fields into a JoinClusterArgs request, sends it through a Channel under number 504,
 * and hands the JoinClusterOutput reply to Convert.
 */
namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        
        public partial class JoinClusterOutput : PlayerIOClient.Internal.IMessage {
            
            /// <summary>
            /// Deserializes a message.
            /// </summary>
            /// <param name="reader">The reader to deserialize from.</param>
            public void Deserialize(PlayerIOClient.Internal.MessageReader reader) {
                // ReadHeader fills num with the field number and wire with the wire type of each
                // tag before every pass of the loop. The switch below acts only on those two
                // values.
                int num;
                Google.Protobuf.WireFormat.WireType wire;
                // Reads tag after tag until ReadHeader reports no more. A known field number must
                // arrive with its expected wire type, or the field number and name are raised in
                // WrongWireTypeException. A scalar field seen twice keeps the last value read, and
                // repeated fields append one element per occurrence.
                while (reader.ReadHeader(out num, out wire)) {
                    // Field numbers 1 to 17 are known here. Any other number falls through to the
                    // default branch and is stepped over, so a reply carrying extra fields still
                    // decodes.
                    switch (num) {
                        case 1:
                            // Protobuf strings, byte arrays and nested messages all use the
                            // LengthDelimited wire type. This test only confirms the framing, and
                            // the field number decides whether the payload is read as a string,
                            // bytes or a message.
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.InstanceId = reader.ReadString();
                                // continue goes straight back to ReadHeader for the next tag. A
                                // throw in any else branch stops decoding at once, and the fields
                                // assigned before it stay set on this instance.
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(1, "InstanceId");
                            }
                        case 2:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.JoinedClusterName = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(2, "JoinedClusterName");
                            }
                        case 3:
                            // Fields 3, 4, 5 and 14 are read as unsigned 32-bit varints. A value
                            // that was encoded as a negative signed number on the sending side
                            // would arrive here reinterpreted as a large unsigned one.
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.MaxPlayersPerRoom = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(3, "MaxPlayersPerRoom");
                            }
                        case 4:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.MaxCPUWatchTime = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(4, "MaxCPUWatchTime");
                            }
                        case 5:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.MaxRoomMB = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(5, "MaxRoomMB");
                            }
                        case 6:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                // A bool travels as a varint. ReadBool turns it into true or
                                // false, and CalculateSize only counts this field when it is true.
                                this.CodescanGameCode = reader.ReadBool();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(6, "CodescanGameCode");
                            }
                        case 7:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                // A second field 7 replaces the earlier byte array as a whole. The
                                // two payloads are not joined.
                                this.EncryptionKey = reader.ReadBytes();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(7, "EncryptionKey");
                            }
                        case 8:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                // The list is created only when the first endpoint arrives, so
                                // ValidEndpoints stays null when the reply has none. A list left
                                // over from an earlier Deserialize on the same instance is
                                // appended to, not replaced.
                                if ((this.ValidEndpoints == null)) {
                                    this.ValidEndpoints = new System.Collections.Generic.List<PlayerIOClient.Internal.Channel.PlayerIOAddress>();
                                }
                                // Each element is read into its own new PlayerIOAddress instance, so
                                // entries never share state.
                                this.ValidEndpoints.Add(reader.ReadMessage<PlayerIOClient.Internal.Channel.PlayerIOAddress>(new PlayerIOClient.Internal.Channel.PlayerIOAddress()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(8, "ValidEndpoints");
                            }
                        case 9:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.DevelopmentServerRequiredVersion = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(9, "DevelopmentServerRequiredVersion");
                            }
                        case 10:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.DevelopmentServerLatestVersion = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(10, "DevelopmentServerLatestVersion");
                            }
                        case 11:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.DevelopmentServerDownloadUrl = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(11, "DevelopmentServerDownloadUrl");
                            }
                        case 12:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.DevelopmentServerReleaseNotes = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(12, "DevelopmentServerReleaseNotes");
                            }
                        case 13:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                // Like ValidEndpoints, the list is made on first use and grows by
                                // one string per field 13, in the order the entries arrive. A
                                // reply without field 13 leaves APIEndpoints null rather than
                                // empty.
                                if ((this.APIEndpoints == null)) {
                                    this.APIEndpoints = new System.Collections.Generic.List<string>();
                                }
                                this.APIEndpoints.Add(reader.ReadString());
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(13, "APIEndpoints");
                            }
                        case 14:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.MaxRoomCloseAPIRequests = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(14, "MaxRoomCloseAPIRequests");
                            }
                        case 15:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.ApiServerName = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(15, "ApiServerName");
                            }
                        case 16:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.ApiServerVersion = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(16, "ApiServerVersion");
                            }
                        case 17:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.ActivityLog = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(17, "ActivityLog");
                            }
                        default:
                            // Skip receives the wire type so it can step over exactly one value of
                            // that kind. break only leaves the switch, and the while loop then
                            // reads the next header.
                            reader.Skip(num, wire);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Adds up the bytes of every present field, each as its tag size plus its value size,
            /// and stores the total against sizeCacheId. A later call with the very same id object
            /// returns the stored total without recounting, even if fields changed in between, so a
            /// fresh id object is needed after any edit.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                // Both operands are typed object, so == compares references. Two distinct id
                // objects never hit the cache, even if they are equal in content.
                if ((this.cachedSizeId == sizeCacheId)) {
                    return this.cachedSize;
                }
                int sizeAcc = 0;
                // Presence follows protobuf default omission: null strings and arrays, zero
                // numbers and false add nothing. An empty string is not null and still costs a tag
                // and a length. Under standard protobuf encoding, an InstanceId of "abc" costs a
                // 1-byte tag ((1<<3)|2 = 10), a 1-byte length and 3 bytes of text, 5 bytes in all.
                if ((this.InstanceId != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(1) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.InstanceId)));
                }
                if ((this.JoinedClusterName != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(2) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.JoinedClusterName)));
                }
                if ((this.MaxPlayersPerRoom != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(3) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.MaxPlayersPerRoom)));
                }
                if ((this.MaxCPUWatchTime != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(4) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.MaxCPUWatchTime)));
                }
                if ((this.MaxRoomMB != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(5) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.MaxRoomMB)));
                }
                // Only true is counted, so false is left out just as a zero number would be. Under
                // protobuf encoding a true field 6 costs a 1-byte tag plus a 1-byte varint, 2
                // bytes.
                if ((this.CodescanGameCode == true)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(6) + PlayerIOClient.Internal.MessageSizer.GetBoolSize(this.CodescanGameCode)));
                }
                if ((this.EncryptionKey != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(7) + PlayerIOClient.Internal.MessageSizer.GetBytesSize(this.EncryptionKey)));
                }
                // Each endpoint carries its own tag 8, so the tag size is added once per non-null
                // element and null entries are skipped. Passing sizeCacheId on lets each nested
                // PlayerIOAddress cache its own size against the same pass.
                if (((this.ValidEndpoints != null) 
                            && (0 < this.ValidEndpoints.Count))) {
                    for (int i = 0; (i < this.ValidEndpoints.Count); i = (i + 1)) {
                        PlayerIOClient.Internal.Channel.PlayerIOAddress k = this.ValidEndpoints[i];
                        if ((k != null)) {
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(8) + PlayerIOClient.Internal.MessageSizer.GetMessageSize(k, sizeCacheId)));
                        }
                    }
                }
                if ((this.DevelopmentServerRequiredVersion != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(9) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.DevelopmentServerRequiredVersion)));
                }
                if ((this.DevelopmentServerLatestVersion != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(10) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.DevelopmentServerLatestVersion)));
                }
                if ((this.DevelopmentServerDownloadUrl != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(11) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.DevelopmentServerDownloadUrl)));
                }
                if ((this.DevelopmentServerReleaseNotes != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(12) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.DevelopmentServerReleaseNotes)));
                }
                // Field 13 is repeated, so every non-null string pays for its own tag. Three
                // endpoints of 10 characters each would cost 3 × (1 + 1 + 10) = 36 bytes under
                // protobuf encoding.
                if (((this.APIEndpoints != null) 
                            && (0 < this.APIEndpoints.Count))) {
                    for (int i = 0; (i < this.APIEndpoints.Count); i = (i + 1)) {
                        string j = this.APIEndpoints[i];
                        if ((j != null)) {
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(13) + PlayerIOClient.Internal.MessageSizer.GetStringSize(j)));
                        }
                    }
                }
                // Under protobuf encoding a tag is (field << 3) | wiretype written as a varint.
                // Fields 1 to 15 fit in one byte, and fields 16 and 17 below need two. With that
                // encoding, ApiServerVersion "1.0" costs 2 + 1 + 3 = 6 bytes, because (16<<3)|2 =
                // 130 passes the one-byte limit of 127.
                if ((this.MaxRoomCloseAPIRequests != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(14) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.MaxRoomCloseAPIRequests)));
                }
                if ((this.ApiServerName != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(15) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.ApiServerName)));
                }
                if ((this.ApiServerVersion != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(16) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.ApiServerVersion)));
                }
                if ((this.ActivityLog != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(17) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.ActivityLog)));
                }
                // The id and total are stored only after a full count. A throw partway through
                // leaves the previous cache entry as it was.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = sizeAcc;
                return sizeAcc;
            }
        }
        
        /// <summary>
        /// Base for a caller that sends the registration request JoinClusterArgs and turns the
        /// JoinClusterOutput reply into T through Convert. The public fields are the request inputs.
        /// They are read at the moment of each call, so changing them between calls changes what is
        /// sent.
        /// </summary>
        public abstract class JoinClusterCaller<T> {
            
            /// <summary>
            /// Must be set before Call or CallAsync, because both dereference it to send the
            /// request.
            /// </summary>
            public PlayerIOClient.Internal.Channel Channel;
            
            /// <summary>
            /// Set to true by the first CallAsync. It is private and nothing in this class clears
            /// it, so each instance accepts a single CallAsync and any later one throws. Call
            /// neither reads nor sets it.
            /// </summary>
            private bool inUse;
            
            /// <summary>
            /// Holds the callback given to CallAsync until the reply arrives, so that success can
            /// forward the converted result.
            /// </summary>
            private PlayerIOClient.Callback<T> onSuccess;
            
            /// <summary>
            /// The public fields from here to ramSpeed are copied into JoinClusterArgs under
            /// matching names each time a request is built. os and cpu go into Os and Cpu.
            /// </summary>
            public string ClusterAccessKey;
            
            public bool IsDevelopmentServer;
            
            /// <summary>
            /// Assigned to the request's Ports as it stands, so a null list here reaches the
            /// request as null.
            /// </summary>
            public System.Collections.Generic.List<int> Ports;
            
            public string MachineName;
            
            public string Version;
            
            public string MachineId;
            
            public string os;
            
            public string cpu;
            
            /// <summary>
            /// The processor and memory figures are unsigned 32-bit values and go into the request
            /// unchanged.
            /// </summary>
            public uint cpuCores;
            
            public uint cpuLogicalCores;
            
            public uint cpuAddressWidth;
            
            public uint cpuMaxClockSpeed;
            
            public uint ramMegabytes;
            
            public uint ramSpeed;

            /// <summary>
            /// Turns the decoded reply into the value this caller hands out. Call runs it on the
            /// calling thread. On the async path it runs inside success, once the reply arrives.
            /// </summary>
            public abstract T Convert(JoinClusterOutput output);

            /// <summary>
            /// Sends synchronously and returns Convert's result directly. It does not touch inUse,
            /// so it can be called any number of times, before or after CallAsync. 504 selects the
            /// remote operation, and PlayerIOError is the error type given to Channel.Call.
            /// </summary>
            public T Call() {
                return this.Convert(this.Channel.Call<JoinClusterArgs, JoinClusterOutput, PlayerIOClient.PlayerIOError>(504, new JoinClusterArgs() {
                            ClusterAccessKey = this.ClusterAccessKey,
                            IsDevelopmentServer = this.IsDevelopmentServer,
                            Ports = this.Ports,
                            MachineName = this.MachineName,
                            Version = this.Version,
                            MachineId = this.MachineId,
                            Os = this.os,
                            Cpu = this.cpu,
                            CpuCores = this.cpuCores,
                            CpuLogicalCores = this.cpuLogicalCores,
                            CpuAddressWidth = this.cpuAddressWidth,
                            CpuMaxClockSpeed = this.cpuMaxClockSpeed,
                            RamMegabytes = this.ramMegabytes,
                            RamSpeed = this.ramSpeed}));
            }

            /// <summary>
            /// Asynchronously attempts to invoke this service.
            /// </summary>
            /// <param name="onSuccess">
            /// A callback method with the return value.
            /// </param>
            /// <param name="onError">
            /// A callback method with exception information.
            /// </param>
            public void CallAsync(PlayerIOClient.Callback<T> onSuccess, PlayerIOClient.Callback<PlayerIOClient.PlayerIOError> onError) {
                // Enforces the single-use rule. The flag is tested and set without a lock, so two
                // threads calling at the same moment could both pass the test.
                if ((this.inUse == false)) {
                    // The flag is raised before the request goes out, so a second CallAsync made
                    // from inside a callback is refused.
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    // Builds the same request as Call, so a field added to one initializer must be
                    // added to the other. The reply goes to success, which converts it, while
                    // onError is handed to Channel.Call as given and bypasses Convert.
                    this.Channel.Call<JoinClusterArgs, JoinClusterOutput, PlayerIOClient.PlayerIOError>(504, new JoinClusterArgs() {
                                ClusterAccessKey = this.ClusterAccessKey,
                                IsDevelopmentServer = this.IsDevelopmentServer,
                                Ports = this.Ports,
                                MachineName = this.MachineName,
                                Version = this.Version,
                                MachineId = this.MachineId,
                                Os = this.os,
                                Cpu = this.cpu,
                                CpuCores = this.cpuCores,
                                CpuLogicalCores = this.cpuLogicalCores,
                                CpuAddressWidth = this.cpuAddressWidth,
                                CpuMaxClockSpeed = this.cpuMaxClockSpeed,
                                RamMegabytes = this.ramMegabytes,
                                RamSpeed = this.ramSpeed}, this.success, onError);
                }
                else {
                    // Reached on every CallAsync after the first on the same instance.
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// Converts first and only then checks the callback, so with a null onSuccess the reply
            /// is still converted and the result is dropped.
            /// </summary>
            private void success(JoinClusterOutput output) {
                T message = this.Convert(output);
                if ((this.onSuccess != null)) {
                    this.onSuccess(message);
                }
            }
        }
        
        /// <summary>
        /// Status report message for a server, with field numbers 2 to 9 and 11 to 19; numbers 1
        /// and 10 are not used here. Serialize and CalculateSize apply the same presence tests and
        /// tags, so the counted size matches what is written.
        /// </summary>
        public class ServerStatus : PlayerIOClient.Internal.IMessage {
            
            /// <summary>
            /// Id object of the last CalculateSize pass. It is compared by reference against the
            /// next id to decide whether cachedSize can be reused.
            /// </summary>
            private object cachedSizeId;
            
            /// <summary>
            /// Byte total from the pass identified by cachedSizeId.
            /// </summary>
            private int cachedSize;
            
            private string serverId;
            
            private int appDomains;
            
            private int serverTypes;
            
            private int machineCpu;
            
            private int processCpu;
            
            private int memoryUsage;
            
            private int availableMemory;
            
            private int freeMemory;
            
            /// <summary>
            /// A null list and an empty list both produce no field 11 or 12 when writing. On
            /// reading, the list is only created when the first element arrives.
            /// </summary>
            private System.Collections.Generic.List<RunningRoom> runningRooms;
            
            private System.Collections.Generic.List<UsedResource> usedResources;
            
            /// <summary>
            /// Unsigned counters written and read as uint32 varints under fields 13 to 18, and left
            /// out when zero.
            /// </summary>
            private uint apiRequests;
            
            private uint apiRequestsError;
            
            private uint apiRequestsFailed;
            
            private uint apiRequestsExecuting;
            
            private uint apiRequestsQueued;
            
            private uint apiRequestsTime;
            
            /// <summary>
            /// Written as an int64 varint under field 19, and left out when zero.
            /// </summary>
            private long serverUnixTimeUtc;
            
            public string ServerId {
                get {
                    return this.serverId;
                }
                set {
                    this.serverId = value;
                }
            }
            
            public int AppDomains {
                get {
                    return this.appDomains;
                }
                set {
                    this.appDomains = value;
                }
            }
            
            public int ServerTypes {
                get {
                    return this.serverTypes;
                }
                set {
                    this.serverTypes = value;
                }
            }
            
            public int MachineCPU {
                get {
                    return this.machineCpu;
                }
                set {
                    this.machineCpu = value;
                }
            }
            
            public int ProcessCPU {
                get {
                    return this.processCpu;
                }
                set {
                    this.processCpu = value;
                }
            }
            
            public int MemoryUsage {
                get {
                    return this.memoryUsage;
                }
                set {
                    this.memoryUsage = value;
                }
            }
            
            public int AvailableMemory {
                get {
                    return this.availableMemory;
                }
                set {
                    this.availableMemory = value;
                }
            }
            
            public int FreeMemory {
                get {
                    return this.freeMemory;
                }
                set {
                    this.freeMemory = value;
                }
            }
            
            public System.Collections.Generic.List<RunningRoom> RunningRooms {
                get {
                    return this.runningRooms;
                }
                set {
                    this.runningRooms = value;
                }
            }
            
            public System.Collections.Generic.List<UsedResource> UsedResources {
                get {
                    return this.usedResources;
                }
                set {
                    this.usedResources = value;
                }
            }
            
            public uint APIRequests {
                get {
                    return this.apiRequests;
                }
                set {
                    this.apiRequests = value;
                }
            }
            
            public uint APIRequestsError {
                get {
                    return this.apiRequestsError;
                }
                set {
                    this.apiRequestsError = value;
                }
            }
            
            public uint APIRequestsFailed {
                get {
                    return this.apiRequestsFailed;
                }
                set {
                    this.apiRequestsFailed = value;
                }
            }
            
            public uint APIRequestsExecuting {
                get {
                    return this.apiRequestsExecuting;
                }
                set {
                    this.apiRequestsExecuting = value;
                }
            }
            
            public uint APIRequestsQueued {
                get {
                    return this.apiRequestsQueued;
                }
                set {
                    this.apiRequestsQueued = value;
                }
            }
            
            public uint APIRequestsTime {
                get {
                    return this.apiRequestsTime;
                }
                set {
                    this.apiRequestsTime = value;
                }
            }
            
            public long ServerUnixTimeUtc {
                get {
                    return this.serverUnixTimeUtc;
                }
                set {
                    this.serverUnixTimeUtc = value;
                }
            }
            
            /// <summary>
            /// Serializes the message
            /// </summary>
            /// <param name="writer">The writer to serialize to.</param>
            public void Serialize(PlayerIOClient.Internal.MessageWriter writer, object sizeCacheId) {
                // Fields are written in ascending field-number order. Each one follows the same
                // test CalculateSize uses, so a null or zero field costs nothing in either method.
                if ((this.ServerId != null)) {
                    writer.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                    writer.WriteString(this.ServerId);
                }
                // Only zero is left out, so negative counts are still written. How many bytes a
                // negative value takes is decided by WriteInt32.
                if ((this.AppDomains != 0)) {
                    writer.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.AppDomains);
                }
                if ((this.ServerTypes != 0)) {
                    writer.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.ServerTypes);
                }
                if ((this.MachineCPU != 0)) {
                    writer.WriteTag(5, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.MachineCPU);
                }
                if ((this.ProcessCPU != 0)) {
                    writer.WriteTag(6, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.ProcessCPU);
                }
                if ((this.MemoryUsage != 0)) {
                    writer.WriteTag(7, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.MemoryUsage);
                }
                if ((this.AvailableMemory != 0)) {
                    writer.WriteTag(8, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.AvailableMemory);
                }
                if ((this.FreeMemory != 0)) {
                    writer.WriteTag(9, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.FreeMemory);
                }
                // Each non-null room gets its own tag 11 followed by WriteMessage, and null
                // entries are skipped. sizeCacheId is passed along with each room so the nested
                // size can be looked up against the same pass that CalculateSize used.
                if (((this.RunningRooms != null) 
                            && (0 < this.RunningRooms.Count))) {
                    for (int i = 0; (i < this.RunningRooms.Count); i = (i + 1)) {
                        RunningRoom k = this.RunningRooms[i];
                        if ((k != null)) {
                            writer.WriteTag(11, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteMessage(k, sizeCacheId);
                        }
                    }
                }
                // Same pattern for resources under tag 12. Element order in the list is kept on
                // the wire.
                if (((this.UsedResources != null) 
                            && (0 < this.UsedResources.Count))) {
                    for (int i = 0; (i < this.UsedResources.Count); i = (i + 1)) {
                        UsedResource j = this.UsedResources[i];
                        if ((j != null)) {
                            writer.WriteTag(12, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteMessage(j, sizeCacheId);
                        }
                    }
                }
                // Fields 13 to 15 fit in a one-byte tag under protobuf encoding. Fields 16 to 19
                // below need a two-byte tag.
                if ((this.APIRequests != 0)) {
                    writer.WriteTag(13, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.APIRequests);
                }
                if ((this.APIRequestsError != 0)) {
                    writer.WriteTag(14, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.APIRequestsError);
                }
                if ((this.APIRequestsFailed != 0)) {
                    writer.WriteTag(15, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.APIRequestsFailed);
                }
                if ((this.APIRequestsExecuting != 0)) {
                    writer.WriteTag(16, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.APIRequestsExecuting);
                }
                if ((this.APIRequestsQueued != 0)) {
                    writer.WriteTag(17, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.APIRequestsQueued);
                }
                if ((this.APIRequestsTime != 0)) {
                    writer.WriteTag(18, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.APIRequestsTime);
                }
                // Under protobuf encoding a value of 1,000,000,000 needs 30 bits, so 5 varint
                // bytes, and field 19 has a two-byte tag because (19<<3)|0 = 152 is over 127. That
                // makes 7 bytes in all.
                if ((this.ServerUnixTimeUtc != 0)) {
                    writer.WriteTag(19, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt64(this.ServerUnixTimeUtc);
                }
            }
            
            /// <summary>
            /// Deserializes a message.
            /// </summary>
            /// <param name="reader">The reader to deserialize from.</param>
            public void Deserialize(PlayerIOClient.Internal.MessageReader reader) {
                int num;
                Google.Protobuf.WireFormat.WireType wire;
                // Fields missing from the input keep whatever value the instance already held,
                // because nothing is reset before the loop. Decoding into a fresh ServerStatus
                // gives null, zero or an absent list for each missing field.
                while (reader.ReadHeader(out num, out wire)) {
                    switch (num) {
                        case 2:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.ServerId = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(2, "ServerId");
                            }
                        case 3:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                // Fields 3 to 9 are read as signed 32-bit varints, matching the
                                // WriteInt32 calls in Serialize.
                                this.AppDomains = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(3, "AppDomains");
                            }
                        case 4:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.ServerTypes = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(4, "ServerTypes");
                            }
                        case 5:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.MachineCPU = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(5, "MachineCPU");
                            }
                        case 6:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.ProcessCPU = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(6, "ProcessCPU");
                            }
                        case 7:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.MemoryUsage = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(7, "MemoryUsage");
                            }
                        case 8:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.AvailableMemory = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(8, "AvaliableMemory");
                            }
                        case 9:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.FreeMemory = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(9, "FreeMemory");
                            }
                        case 11:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                // Each field 11 adds one newly read RunningRoom. Deserializing
                                // into an instance that already holds rooms appends the new ones
                                // after the old.
                                if ((this.RunningRooms == null)) {
                                    this.RunningRooms = new System.Collections.Generic.List<RunningRoom>();
                                }
                                this.RunningRooms.Add(reader.ReadMessage<RunningRoom>(new RunningRoom()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(11, "RunningRooms");
                            }
                        case 12:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                // Same lazy creation and appending for UsedResources under field
                                // 12.
                                if ((this.UsedResources == null)) {
                                    this.UsedResources = new System.Collections.Generic.List<UsedResource>();
                                }
                                this.UsedResources.Add(reader.ReadMessage<UsedResource>(new UsedResource()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(12, "UsedResources");
                            }
                        case 13:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.APIRequests = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(13, "APIRequests");
                            }
                        case 14:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.APIRequestsError = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(14, "APIRequestsError");
                            }
                        case 15:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.APIRequestsFailed = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(15, "APIRequestsFailed");
                            }
                        case 16:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.APIRequestsExecuting = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(16, "APIRequestsExecuting");
                            }
                        case 17:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.APIRequestsQueued = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(17, "APIRequestsQueued");
                            }
                        case 18:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.APIRequestsTime = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(18, "APIRequestsTime");
                            }
                        case 19:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                // Read as a signed 64-bit varint, matching WriteInt64 in
                                // Serialize.
                                this.ServerUnixTimeUtc = reader.ReadInt64();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(19, "ServerUnixTimeUtc");
                            }
                        default:
                            // Numbers 1, 10 and any above 19 end up here and are skipped without
                            // changing this instance.
                            reader.Skip(num, wire);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Must agree field for field with Serialize: same numbers, same null and zero tests,
            /// same element skipping. A change in one without the other makes the counted length
            /// differ from the bytes actually written.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((this.cachedSizeId == sizeCacheId)) {
                    return this.cachedSize;
                }
                int sizeAcc = 0;
                if ((this.ServerId != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(2) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.ServerId)));
                }
                if ((this.AppDomains != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(3) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.AppDomains)));
                }
                if ((this.ServerTypes != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(4) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.ServerTypes)));
                }
                if ((this.MachineCPU != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(5) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.MachineCPU)));
                }
                if ((this.ProcessCPU != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(6) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.ProcessCPU)));
                }
                if ((this.MemoryUsage != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(7) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.MemoryUsage)));
                }
                if ((this.AvailableMemory != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(8) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.AvailableMemory)));
                }
                if ((this.FreeMemory != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(9) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.FreeMemory)));
                }
                // Each non-null room adds its tag size plus its nested size, computed against the
                // same sizeCacheId, which also fills that room's own cache for the later
                // Serialize.
                if (((this.RunningRooms != null) 
                            && (0 < this.RunningRooms.Count))) {
                    for (int i = 0; (i < this.RunningRooms.Count); i = (i + 1)) {
                        RunningRoom k = this.RunningRooms[i];
                        if ((k != null)) {
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(11) + PlayerIOClient.Internal.MessageSizer.GetMessageSize(k, sizeCacheId)));
                        }
                    }
                }
                if (((this.UsedResources != null) 
                            && (0 < this.UsedResources.Count))) {
                    for (int i = 0; (i < this.UsedResources.Count); i = (i + 1)) {
                        UsedResource j = this.UsedResources[i];
                        if ((j != null)) {
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(12) + PlayerIOClient.Internal.MessageSizer.GetMessageSize(j, sizeCacheId)));
                        }
                    }
                }
                if ((this.APIRequests != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(13) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.APIRequests)));
                }
                if ((this.APIRequestsError != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(14) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.APIRequestsError)));
                }
                if ((this.APIRequestsFailed != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(15) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.APIRequestsFailed)));
                }
                if ((this.APIRequestsExecuting != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(16) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.APIRequestsExecuting)));
                }
                if ((this.APIRequestsQueued != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(17) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.APIRequestsQueued)));
                }
                if ((this.APIRequestsTime != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(18) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.APIRequestsTime)));
                }
                // Gets the same omit-on-zero test as in Serialize, so a status with no time set
                // contributes nothing for field 19.
                if ((this.ServerUnixTimeUtc != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(19) + PlayerIOClient.Internal.MessageSizer.GetInt64Size(this.ServerUnixTimeUtc)));
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = sizeAcc;
                return sizeAcc;
            }
        }
        
        public partial class RunningRoom : PlayerIOClient.Internal.IMessage {
            
            /// <summary>
            /// Reference to the id object of the last sizing pass, and the byte total that pass
            /// produced.
            /// </summary>
            private object cachedSizeId;
            
            private int cachedSize;
            
            /// <summary>
            /// Written and read as field 1. A null value is left out when writing.
            /// </summary>
            private string extendedRoomId;
            
            /// <summary>
            /// Sent as its own field 2, separate from the lists below; nothing here ties it to
            /// their counts.
            /// </summary>
            private int onlineCount;
            
            private System.Collections.Generic.List<KeyValue> roomData;
            
            /// <summary>
            /// Repeated unsigned ids. Each id is encoded as its own tag plus varint rather than as
            /// one packed block.
            /// </summary>
            private System.Collections.Generic.List<uint> onlineUserIds;
            
            private System.Collections.Generic.List<string> onlinePlayerTokens;
            
            public string ExtendedRoomId {
                get {
                    return this.extendedRoomId;
                }
                set {
                    this.extendedRoomId = value;
                }
            }
            
            public int OnlineCount {
                get {
                    return this.onlineCount;
                }
                set {
                    this.onlineCount = value;
                }
            }
            
            public System.Collections.Generic.List<KeyValue> RoomData {
                get {
                    return this.roomData;
                }
                set {
                    this.roomData = value;
                }
            }
            
            public System.Collections.Generic.List<uint> OnlineUserIds {
                get {
                    return this.onlineUserIds;
                }
                set {
                    this.onlineUserIds = value;
                }
            }
            
            public System.Collections.Generic.List<string> OnlinePlayerTokens {
                get {
                    return this.onlinePlayerTokens;
                }
                set {
                    this.onlinePlayerTokens = value;
                }
            }
            
            /// <summary>
            /// Serializes the message
            /// </summary>
            /// <param name="writer">The writer to serialize to.</param>
            public void Serialize(PlayerIOClient.Internal.MessageWriter writer, object sizeCacheId) {
                if ((this.ExtendedRoomId != null)) {
                    writer.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                    writer.WriteString(this.ExtendedRoomId);
                }
                // Zero is left out, so a room with no count set writes nothing for field 2.
                if ((this.OnlineCount != 0)) {
                    writer.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.OnlineCount);
                }
                // Each non-null KeyValue is written as a nested message under its own tag 3, and
                // null entries are skipped. sizeCacheId is passed on for the nested length.
                if (((this.RoomData != null) 
                            && (0 < this.RoomData.Count))) {
                    for (int i = 0; (i < this.RoomData.Count); i = (i + 1)) {
                        KeyValue j = this.RoomData[i];
                        if ((j != null)) {
                            writer.WriteTag(3, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteMessage(j, sizeCacheId);
                        }
                    }
                }
                // uint elements cannot be null, so every entry is written, zero included. A list
                // of ids {0, 7} writes tag 4 with 0 and then tag 4 with 7, even though a scalar
                // zero elsewhere is left out.
                if (((this.OnlineUserIds != null) 
                            && (0 < this.OnlineUserIds.Count))) {
                    for (int i = 0; (i < this.OnlineUserIds.Count); i = (i + 1)) {
                        uint k = this.OnlineUserIds[i];
                        writer.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
                        writer.WriteUInt32(k);
                    }
                }
                if (((this.OnlinePlayerTokens != null) 
                            && (0 < this.OnlinePlayerTokens.Count))) {
                    for (int i = 0; (i < this.OnlinePlayerTokens.Count); i = (i + 1)) {
                        string l = this.OnlinePlayerTokens[i];
                        // Null tokens are dropped, so positions in this list need not match
                        // positions on the receiving side, nor line up with the ids in
                        // OnlineUserIds.
                        if ((l != null)) {
                            writer.WriteTag(5, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteString(l);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Deserializes a message.
            /// </summary>
            /// <param name="reader">The reader to deserialize from.</param>
            public void Deserialize(PlayerIOClient.Internal.MessageReader reader) {
                int num;
                Google.Protobuf.WireFormat.WireType wire;
                // Nothing is cleared first, so decoding into a reused RunningRoom appends to its
                // existing lists and keeps scalar fields that the input does not carry.
                while (reader.ReadHeader(out num, out wire)) {
                    switch (num) {
                        case 1:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.ExtendedRoomId = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(1, "ExtendedRoomId");
                            }
                        case 2:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.OnlineCount = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(2, "OnlineCount");
                            }
                        case 3:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.RoomData == null)) {
                                    this.RoomData = new System.Collections.Generic.List<KeyValue>();
                                }
                                this.RoomData.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(3, "RoomData");
                            }
                        // Only the Varint wire type is accepted for ids. A packed encoding, which
                        // arrives as LengthDelimited, reaches the else branch and throws.
                        case 4:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                if ((this.OnlineUserIds == null)) {
                                    this.OnlineUserIds = new System.Collections.Generic.List<uint>();
                                }
                                this.OnlineUserIds.Add(reader.ReadUInt32());
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(4, "OnlineUserIds");
                            }
                        // Every field 5 adds one token in arrival order. Serialize never writes a
                        // null token, so each entry read back here is a string.
                        case 5:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.OnlinePlayerTokens == null)) {
                                    this.OnlinePlayerTokens = new System.Collections.Generic.List<string>();
                                }
                                this.OnlinePlayerTokens.Add(reader.ReadString());
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(5, "OnlinePlayerTokens");
                            }
                        default:
                            // Unknown fields are stepped over, so a room message with more than
                            // fields 1 to 5 still decodes.
                            reader.Skip(num, wire);
                            break;
                    }
                }
            }
        }
    }
}
