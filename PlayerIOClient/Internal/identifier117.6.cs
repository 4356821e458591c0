namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        
        public partial class identifier703 : PlayerIOClient.Internal.IMessage {
            
            /// <summary>
            /// Deserializes a message.
            /// </summary>
            /// <param name="reader">The reader to deserialize from.</param>
            public void Deserialize(PlayerIOClient.Internal.MessageReader reader) {
                int num;
                Google.Protobuf.WireFormat.WireType wire;
                // Reads tag after tag until ReadHeader reports no more. A known field number must
                // arrive with its expected wire type, or the field number and name are raised in
                // WrongWireTypeException. A scalar field seen twice keeps the last value read, and
                // repeated fields append one element per occurrence.
                while (reader.ReadHeader(out num, out wire)) {
                    switch (num) {
                        case 1:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier704 = reader.ReadString();
                                // continue resumes the while loop directly. The break in the
                                // default case leaves only the switch, so both paths go on to the
                                // next header.
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(1, "InstanceId");
                            }
                        case 2:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier705 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(2, "JoinedClusterName");
                            }
                        case 3:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier706 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(3, "MaxPlayersPerRoom");
                            }
                        case 4:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier707 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(4, "MaxCPUWatchTime");
                            }
                        case 5:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier708 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(5, "MaxRoomMB");
                            }
                        case 6:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier709 = reader.ReadBool();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(6, "CodescanGameCode");
                            }
                        case 7:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier710 = reader.ReadBytes();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(7, "EncryptionKey");
                            }
                        case 8:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.identifier711 == null)) {
                                    // The list is created on its first element only, so a reply
                                    // without field 8 leaves it null rather than empty. Existing
                                    // lists are not cleared first, so reading into an instance
                                    // that already holds entries adds to them.
                                    this.identifier711 = new System.Collections.Generic.List<PlayerIOClient.Internal.Channel.PlayerIOAddress>();
                                }
                                // Each element is read into its own new PlayerIOAddress instance, so
                                // entries never share state.
                                this.identifier711.Add(reader.ReadMessage<PlayerIOClient.Internal.Channel.PlayerIOAddress>(new PlayerIOClient.Internal.Channel.PlayerIOAddress()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(8, "ValidEndpoints");
                            }
                        case 9:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier712 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(9, "DevelopmentServerRequiredVersion");
                            }
                        case 10:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier713 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(10, "DevelopmentServerLatestVersion");
                            }
                        case 11:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier714 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(11, "DevelopmentServerDownloadUrl");
                            }
                        case 12:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier715 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(12, "DevelopmentServerReleaseNotes");
                            }
                        case 13:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.identifier716 == null)) {
                                    this.identifier716 = new System.Collections.Generic.List<string>();
                                }
                                this.identifier716.Add(reader.ReadString());
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(13, "APIEndpoints");
                            }
                        case 14:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier717 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(14, "MaxRoomCloseAPIRequests");
                            }
                        case 15:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier718 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(15, "ApiServerName");
                            }
                        case 16:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier719 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(16, "ApiServerVersion");
                            }
                        case 17:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier720 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(17, "ActivityLog");
                            }
                        default:
                            // Unknown field numbers are skipped rather than rejected, so a sender
                            // that adds fields does not break this reader.
                            reader.Skip(num, wire);
                            break;
                    }
                }
            }
            
            public int CalculateSize(object sizeCacheId) {
                // The cached total is returned whenever the same key object is passed again,
                // whatever has changed since. Fields edited between two calls with one key are not
                // recounted, so each serialization pass needs its own new key object.
                if ((this.cachedSizeId == sizeCacheId)) {
                    return this.cachedSize;
                }
                int sizeAcc = 0;
                if ((this.identifier704 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(1) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier704)));
                }
                if ((this.identifier705 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(2) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier705)));
                }
                if ((this.identifier706 != 0)) {
                    // Under the protocol buffers varint encoding, a value of 300 needs two bytes
                    // and the tag for field 3 one byte, adding 3 in all. Tags for fields 16 and 17
                    // further down take two bytes each.
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(3) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier706)));
                }
                if ((this.identifier707 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(4) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier707)));
                }
                if ((this.identifier708 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(5) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier708)));
                }
                // Only true is counted. A false flag is left off the wire and reads back as the
                // default.
                if ((this.identifier709 == true)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(6) + PlayerIOClient.Internal.MessageSizer.GetBoolSize(this.identifier709)));
                }
                if ((this.identifier710 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(7) + PlayerIOClient.Internal.MessageSizer.GetBytesSize(this.identifier710)));
                }
                // Absent and empty lists add nothing, and null entries are skipped. Together with
                // the null, zero and false checks above, only values that would actually appear on
                // the wire are counted.
                if (((this.identifier711 != null) 
                            && (0 < this.identifier711.Count))) {
                    for (int i = 0; (i < this.identifier711.Count); i = (i + 1)) {
                        PlayerIOClient.Internal.Channel.PlayerIOAddress k = this.identifier711[i];
                        if ((k != null)) {
                            // Nested messages are sized with the same key, so their cached totals
                            // belong to this same pass.
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(8) + PlayerIOClient.Internal.MessageSizer.GetMessageSize(k, sizeCacheId)));
                        }
                    }
                }
                if ((this.identifier712 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(9) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier712)));
                }
                if ((this.identifier713 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(10) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier713)));
                }
                if ((this.identifier714 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(11) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier714)));
                }
                if ((this.identifier715 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(12) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier715)));
                }
                if (((this.identifier716 != null) 
                            && (0 < this.identifier716.Count))) {
                    for (int i = 0; (i < this.identifier716.Count); i = (i + 1)) {
                        string j = this.identifier716[i];
                        if ((j != null)) {
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(13) + PlayerIOClient.Internal.MessageSizer.GetStringSize(j)));
                        }
                    }
                }
                if ((this.identifier717 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(14) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier717)));
                }
                if ((this.identifier718 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(15) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier718)));
                }
                if ((this.identifier719 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(16) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier719)));
                }
                if ((this.identifier720 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(17) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier720)));
                }
                // The total is stored against the key so a later call in the same pass, such as a
                // parent message sizing this one, skips the recount.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = sizeAcc;
                return sizeAcc;
            }
        }
        
        /// <summary>
        /// Base for a caller that sends the registration request identifier688 and turns the
        /// identifier703 reply into T through Convert. The public fields are the request inputs.
        /// They are read at the moment of each call, so changing them between calls changes what is
        /// sent.
        /// </summary>
        public abstract class identifier721<T> {
            
            public PlayerIOClient.Internal.Channel Channel;
            
            private bool inUse;
            
            private PlayerIOClient.Callback<T> onSuccess;
            
            public string ClusterAccessKey;
            
            public bool IsDevelopmentServer;
            
            public System.Collections.Generic.List<int> Ports;
            
            public string MachineName;
            
            public string Version;
            
            public string MachineId;
            
            public string os;
            
            public string cpu;
            
            public uint cpuCores;
            
            public uint cpuLogicalCores;
            
            public uint cpuAddressWidth;
            
            public uint cpuMaxClockSpeed;
            
            public uint ramMegabytes;
            
            public uint ramSpeed;

            /// <summary>
            /// Maps the raw reply to the result type. It runs for both Call and CallAsync.
            /// </summary>
            public abstract T Convert(identifier703 output);

            public T Call() {
                // Waits on the channel for the reply and converts it. The request code and the
                // field mapping here must stay the same as in CallAsync, or the two paths send
                // different requests.
                return this.Convert(this.Channel.Call<identifier688, identifier703, PlayerIOClient.PlayerIOError>(504, new identifier688() {
                            identifier689 = this.ClusterAccessKey,
                            identifier690 = this.IsDevelopmentServer,
                            identifier691 = this.Ports,
                            identifier692 = this.MachineName,
                            identifier693 = this.Version,
                            identifier694 = this.MachineId,
                            identifier695 = this.os,
                            identifier696 = this.cpu,
                            identifier697 = this.cpuCores,
                            identifier698 = this.cpuLogicalCores,
                            identifier699 = this.cpuAddressWidth,
                            identifier700 = this.cpuMaxClockSpeed,
                            identifier701 = this.ramMegabytes,
                            identifier702 = this.ramSpeed}));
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
                // Each instance serves one asynchronous call only. inUse is set here and nothing
                // in this class clears it, so any later CallAsync on the same instance throws,
                // even after the first reply has arrived. Call does not consult this flag.
                if ((this.inUse == false)) {
                    this.inUse = true;
                    // Kept so success can forward the converted result. onError is handed straight
                    // to the channel instead.
                    this.onSuccess = onSuccess;
                    // The channel reports back through success rather than onSuccess, so Convert
                    // runs before the caller sees the result.
                    this.Channel.Call<identifier688, identifier703, PlayerIOClient.PlayerIOError>(504, new identifier688() {
                                identifier689 = this.ClusterAccessKey,
                                identifier690 = this.IsDevelopmentServer,
                                identifier691 = this.Ports,
                                identifier692 = this.MachineName,
                                identifier693 = this.Version,
                                identifier694 = this.MachineId,
                                identifier695 = this.os,
                                identifier696 = this.cpu,
                                identifier697 = this.cpuCores,
                                identifier698 = this.cpuLogicalCores,
                                identifier699 = this.cpuAddressWidth,
                                identifier700 = this.cpuMaxClockSpeed,
                                identifier701 = this.ramMegabytes,
                                identifier702 = this.ramSpeed}, this.success, onError);
                }
                else {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            private void success(identifier703 output) {
                // Convert runs even when no success callback was given. A null callback simply
                // drops the result.
                T message = this.Convert(output);
                if ((this.onSuccess != null)) {
                    this.onSuccess(message);
                }
            }
        }
        
        /// <summary>
        /// Server status report. Every field is optional on the wire: null strings, zero numbers
        /// and empty lists are not written. A reader therefore cannot tell a zero or empty value
        /// from one that was never set, and both read back as the default.
        /// </summary>
        public class identifier722 : PlayerIOClient.Internal.IMessage {
            
            private object cachedSizeId;
            
            private int cachedSize;
            
            private string serverId;
            
            private int appDomains;
            
            private int serverTypes;
            
            private int machineCpu;
            
            private int processCpu;
            
            private int memoryUsage;
            
            private int availableMemory;
            
            private int freeMemory;
            
            private System.Collections.Generic.List<identifier740> runningRooms;
            
            private System.Collections.Generic.List<identifier746> usedResources;
            
            private uint apiRequests;
            
            private uint apiRequestsError;
            
            private uint apiRequestsFailed;
            
            private uint apiRequestsExecuting;
            
            private uint apiRequestsQueued;
            
            private uint apiRequestsTime;
            
            private long serverUnixTimeUtc;
            
            public string identifier723 {
                get {
                    return this.serverId;
                }
                set {
                    this.serverId = value;
                }
            }
            
            public int identifier724 {
                get {
                    return this.appDomains;
                }
                set {
                    this.appDomains = value;
                }
            }
            
            public int identifier725 {
                get {
                    return this.serverTypes;
                }
                set {
                    this.serverTypes = value;
                }
            }
            
            public int identifier726 {
                get {
                    return this.machineCpu;
                }
                set {
                    this.machineCpu = value;
                }
            }
            
            public int identifier727 {
                get {
                    return this.processCpu;
                }
                set {
                    this.processCpu = value;
                }
            }
            
            public int identifier728 {
                get {
                    return this.memoryUsage;
                }
                set {
                    this.memoryUsage = value;
                }
            }
            
            public int identifier729 {
                get {
                    return this.availableMemory;
                }
                set {
                    this.availableMemory = value;
                }
            }
            
            public int identifier730 {
                get {
                    return this.freeMemory;
                }
                set {
                    this.freeMemory = value;
                }
            }
            
            public System.Collections.Generic.List<identifier740> identifier731 {
                get {
                    return this.runningRooms;
                }
                set {
                    this.runningRooms = value;
                }
            }
            
            public System.Collections.Generic.List<identifier746> identifier732 {
                get {
                    return this.usedResources;
                }
                set {
                    this.usedResources = value;
                }
            }
            
            public uint identifier733 {
                get {
                    return this.apiRequests;
                }
                set {
                    this.apiRequests = value;
                }
            }
            
            public uint identifier734 {
                get {
                    return this.apiRequestsError;
                }
                set {
                    this.apiRequestsError = value;
                }
            }
            
            public uint identifier735 {
                get {
                    return this.apiRequestsFailed;
                }
                set {
                    this.apiRequestsFailed = value;
                }
            }
            
            public uint identifier736 {
                get {
                    return this.apiRequestsExecuting;
                }
                set {
                    this.apiRequestsExecuting = value;
                }
            }
            
            public uint identifier737 {
                get {
                    return this.apiRequestsQueued;
                }
                set {
                    this.apiRequestsQueued = value;
                }
            }
            
            public uint identifier738 {
                get {
                    return this.apiRequestsTime;
                }
                set {
                    this.apiRequestsTime = value;
                }
            }
            
            public long identifier739 {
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
                // Field numbers start at 2 and skip 10. They must stay identical in Serialize,
                // Deserialize and CalculateSize. The wire type written for each field must be the
                // one Deserialize expects, or the reader throws.
                if ((this.identifier723 != null)) {
                    writer.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                    writer.WriteString(this.identifier723);
                }
                if ((this.identifier724 != 0)) {
                    writer.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier724);
                }
                if ((this.identifier725 != 0)) {
                    writer.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier725);
                }
                if ((this.identifier726 != 0)) {
                    writer.WriteTag(5, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier726);
                }
                if ((this.identifier727 != 0)) {
                    writer.WriteTag(6, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier727);
                }
                if ((this.identifier728 != 0)) {
                    writer.WriteTag(7, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier728);
                }
                if ((this.identifier729 != 0)) {
                    writer.WriteTag(8, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier729);
                }
                if ((this.identifier730 != 0)) {
                    writer.WriteTag(9, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier730);
                }
                // Null rooms are skipped, so the receiver can see fewer entries than Count here.
                // The same sizeCacheId is handed down so nested messages can reuse sizes cached
                // under that key.
                if (((this.identifier731 != null) 
                            && (0 < this.identifier731.Count))) {
                    for (int i = 0; (i < this.identifier731.Count); i = (i + 1)) {
                        identifier740 k = this.identifier731[i];
                        if ((k != null)) {
                            writer.WriteTag(11, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteMessage(k, sizeCacheId);
                        }
                    }
                }
                if (((this.identifier732 != null) 
                            && (0 < this.identifier732.Count))) {
                    for (int i = 0; (i < this.identifier732.Count); i = (i + 1)) {
                        identifier746 j = this.identifier732[i];
                        if ((j != null)) {
                            writer.WriteTag(12, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteMessage(j, sizeCacheId);
                        }
                    }
                }
                if ((this.identifier733 != 0)) {
                    writer.WriteTag(13, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.identifier733);
                }
                if ((this.identifier734 != 0)) {
                    writer.WriteTag(14, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.identifier734);
                }
                if ((this.identifier735 != 0)) {
                    writer.WriteTag(15, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.identifier735);
                }
                if ((this.identifier736 != 0)) {
                    writer.WriteTag(16, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.identifier736);
                }
                if ((this.identifier737 != 0)) {
                    writer.WriteTag(17, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.identifier737);
                }
                if ((this.identifier738 != 0)) {
                    writer.WriteTag(18, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteUInt32(this.identifier738);
                }
                // The 64-bit value goes through the Int64 writer, and CalculateSize counts it with
                // GetInt64Size. Both must change together.
                if ((this.identifier739 != 0)) {
                    writer.WriteTag(19, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt64(this.identifier739);
                }
            }
            
            /// <summary>
            /// Deserializes a message.
            /// </summary>
            /// <param name="reader">The reader to deserialize from.</param>
            public void Deserialize(PlayerIOClient.Internal.MessageReader reader) {
                int num;
                Google.Protobuf.WireFormat.WireType wire;
                // Unknown field numbers, including 10, fall to the default case and are skipped. A
                // known number with the wrong wire type throws instead.
                while (reader.ReadHeader(out num, out wire)) {
                    switch (num) {
                        case 2:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier723 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(2, "ServerId");
                            }
                        case 3:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier724 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(3, "AppDomains");
                            }
                        case 4:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier725 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(4, "ServerTypes");
                            }
                        case 5:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier726 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(5, "MachineCPU");
                            }
                        case 6:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier727 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(6, "ProcessCPU");
                            }
                        case 7:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier728 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(7, "MemoryUsage");
                            }
                        case 8:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier729 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(8, "AvaliableMemory");
                            }
                        case 9:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier730 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(9, "FreeMemory");
                            }
                        case 11:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                // The list is created on the first room. Repeated fields append,
                                // so reading into an instance that already holds rooms keeps the
                                // old ones as well.
                                if ((this.identifier731 == null)) {
                                    this.identifier731 = new System.Collections.Generic.List<identifier740>();
                                }
                                this.identifier731.Add(reader.ReadMessage<identifier740>(new identifier740()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(11, "RunningRooms");
                            }
                        case 12:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.identifier732 == null)) {
                                    this.identifier732 = new System.Collections.Generic.List<identifier746>();
                                }
                                this.identifier732.Add(reader.ReadMessage<identifier746>(new identifier746()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(12, "UsedResources");
                            }
                        case 13:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier733 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(13, "APIRequests");
                            }
                        case 14:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier734 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(14, "APIRequestsError");
                            }
                        case 15:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier735 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(15, "APIRequestsFailed");
                            }
                        case 16:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier736 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(16, "APIRequestsExecuting");
                            }
                        case 17:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier737 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(17, "APIRequestsQueued");
                            }
                        case 18:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier738 = reader.ReadUInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(18, "APIRequestsTime");
                            }
                        case 19:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier739 = reader.ReadInt64();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(19, "ServerUnixTimeUtc");
                            }
                        default:
                            reader.Skip(num, wire);
                            break;
                    }
                }
            }
            
            public int CalculateSize(object sizeCacheId) {
                // A fresh instance starts with a null cachedSizeId, so a null key matches at once
                // and returns 0 without sizing anything. Callers must pass a non-null key. The
                // cache is keyed only on the identity of that key object, so sizing again with the
                // same object after a field changes returns the old total; each serialization pass
                // needs a new key.
                if ((this.cachedSizeId == sizeCacheId)) {
                    return this.cachedSize;
                }
                int sizeAcc = 0;
                // Each condition here mirrors the one in Serialize. If one side writes a field
                // that the other does not count, the computed length and the bytes written
                // disagree.
                if ((this.identifier723 != null)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(2) + PlayerIOClient.Internal.MessageSizer.GetStringSize(this.identifier723)));
                }
                if ((this.identifier724 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(3) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier724)));
                }
                if ((this.identifier725 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(4) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier725)));
                }
                if ((this.identifier726 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(5) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier726)));
                }
                if ((this.identifier727 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(6) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier727)));
                }
                if ((this.identifier728 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(7) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier728)));
                }
                if ((this.identifier729 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(8) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier729)));
                }
                if ((this.identifier730 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(9) + PlayerIOClient.Internal.MessageSizer.GetInt32Size(this.identifier730)));
                }
                if (((this.identifier731 != null) 
                            && (0 < this.identifier731.Count))) {
                    for (int i = 0; (i < this.identifier731.Count); i = (i + 1)) {
                        identifier740 k = this.identifier731[i];
                        if ((k != null)) {
                            // Nested rooms and resources are sized under the same key, so a room
                            // already sized in this pass is not recounted.
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(11) + PlayerIOClient.Internal.MessageSizer.GetMessageSize(k, sizeCacheId)));
                        }
                    }
                }
                if (((this.identifier732 != null) 
                            && (0 < this.identifier732.Count))) {
                    for (int i = 0; (i < this.identifier732.Count); i = (i + 1)) {
                        identifier746 j = this.identifier732[i];
                        if ((j != null)) {
                            sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(12) + PlayerIOClient.Internal.MessageSizer.GetMessageSize(j, sizeCacheId)));
                        }
                    }
                }
                if ((this.identifier733 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(13) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier733)));
                }
                if ((this.identifier734 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(14) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier734)));
                }
                if ((this.identifier735 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(15) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier735)));
                }
                if ((this.identifier736 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(16) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier736)));
                }
                if ((this.identifier737 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(17) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier737)));
                }
                if ((this.identifier738 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(18) + PlayerIOClient.Internal.MessageSizer.GetUInt32Size(this.identifier738)));
                }
                if ((this.identifier739 != 0)) {
                    sizeAcc = (sizeAcc + (PlayerIOClient.Internal.MessageSizer.GetTagSize(19) + PlayerIOClient.Internal.MessageSizer.GetInt64Size(this.identifier739)));
                }
                // Stored only after every field has been summed. A later call with this key
                // returns it directly.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = sizeAcc;
                return sizeAcc;
            }
        }
        
        public partial class identifier740 : PlayerIOClient.Internal.IMessage {
            
            private object cachedSizeId;
            
            private int cachedSize;
            
            private string extendedRoomId;
            
            private int onlineCount;
            
            private System.Collections.Generic.List<KeyValue> roomData;
            
            private System.Collections.Generic.List<uint> onlineUserIds;
            
            private System.Collections.Generic.List<string> onlinePlayerTokens;
            
            public string identifier741 {
                get {
                    return this.extendedRoomId;
                }
                set {
                    this.extendedRoomId = value;
                }
            }
            
            public int identifier742 {
                get {
                    return this.onlineCount;
                }
                set {
                    this.onlineCount = value;
                }
            }
            
            public System.Collections.Generic.List<KeyValue> identifier743 {
                get {
                    return this.roomData;
                }
                set {
                    this.roomData = value;
                }
            }
            
            public System.Collections.Generic.List<uint> identifier744 {
                get {
                    return this.onlineUserIds;
                }
                set {
                    this.onlineUserIds = value;
                }
            }
            
            public System.Collections.Generic.List<string> identifier745 {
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
                // Field numbers 1 to 5 are written with the wire types Deserialize expects. Absent
                // values are left out, and so are null list entries in the message and string
                // lists.
                if ((this.identifier741 != null)) {
                    writer.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                    writer.WriteString(this.identifier741);
                }
                if ((this.identifier742 != 0)) {
                    writer.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
                    writer.WriteInt32(this.identifier742);
                }
                if (((this.identifier743 != null) 
                            && (0 < this.identifier743.Count))) {
                    for (int i = 0; (i < this.identifier743.Count); i = (i + 1)) {
                        KeyValue j = this.identifier743[i];
                        if ((j != null)) {
                            writer.WriteTag(3, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                            writer.WriteMessage(j, sizeCacheId);
                        }
                    }
                }
                // Each id is written as its own tag plus varint, not as one packed
                // length-delimited block. Deserialize accepts field 4 only with the Varint wire
                // type, so switching this loop to the packed form would make the reader throw.
                if (((this.identifier744 != null) 
                            && (0 < this.identifier744.Count))) {
                    for (int i = 0; (i < this.identifier744.Count); i = (i + 1)) {
                        uint k = this.identifier744[i];
                        // uint elements cannot be null, so every element is written, including 0.
                        // This differs from the scalar fields, where a zero value is left off the
                        // wire.
                        writer.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
                        writer.WriteUInt32(k);
                    }
                }
                if (((this.identifier745 != null) 
                            && (0 < this.identifier745.Count))) {
                    for (int i = 0; (i < this.identifier745.Count); i = (i + 1)) {
                        string l = this.identifier745[i];
                        // Null tokens are dropped, so positions in this list need not match
                        // positions on the receiving side, nor line up with the ids in
                        // identifier744.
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
                // Same reading rules as the other messages. A wrong wire type throws, unknown
                // fields are skipped, and repeated fields append to any list already present.
                while (reader.ReadHeader(out num, out wire)) {
                    switch (num) {
                        case 1:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                this.identifier741 = reader.ReadString();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(1, "ExtendedRoomId");
                            }
                        case 2:
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                this.identifier742 = reader.ReadInt32();
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(2, "OnlineCount");
                            }
                        case 3:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.identifier743 == null)) {
                                    this.identifier743 = new System.Collections.Generic.List<KeyValue>();
                                }
                                this.identifier743.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(3, "RoomData");
                            }
                        case 4:
                            // Only the unpacked form is accepted here. A packed block of ids for
                            // field 4 arrives as LengthDelimited and raises the wire-type error
                            // below.
                            if ((wire == Google.Protobuf.WireFormat.WireType.Varint)) {
                                if ((this.identifier744 == null)) {
                                    this.identifier744 = new System.Collections.Generic.List<uint>();
                                }
                                this.identifier744.Add(reader.ReadUInt32());
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(4, "OnlineUserIds");
                            }
                        case 5:
                            if ((wire == Google.Protobuf.WireFormat.WireType.LengthDelimited)) {
                                if ((this.identifier745 == null)) {
                                    this.identifier745 = new System.Collections.Generic.List<string>();
                                }
                                this.identifier745.Add(reader.ReadString());
                                continue;
                            }
                            else {
                                throw new PlayerIOClient.Internal.WrongWireTypeException(5, "OnlinePlayerTokens");
                            }
                        default:
                            reader.Skip(num, wire);
                            break;
                    }
                }
            }
        }
    }
}
