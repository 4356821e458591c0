/*
 * Defines request and response messages that encode and decode themselves in the protobuf wire
 * format, plus caller classes that send them over a Channel. Each message's Serialize writes only
 * fields that are non-zero or non-null, tagged with a fixed field number. Deserialize reads
 * headers in a loop and dispatches on that number. CalculateSize adds up the same fields and
 * caches the total per size-cache token, so it must stay in step with Serialize. Each caller
 * copies its public fields into a fresh input message, hands it to Channel.Call with a constant
 * and the input, output and error types, and passes the output to Convert or a success callback.
 */
using Messages = PlayerIOClient.Internal.Channel;
using BigDBObject = PlayerIOClient.Internal.Channel.ObjectMessage;
using PlayerObject = PlayerIOClient.Internal.Channel.ObjectMessage;
using IndexValue = PlayerIOClient.Internal.Channel.PropertyValueMessage;
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel {
		/// <summary>
		/// Two unsigned varint fields, Page as field 1 and PageSize as field 2; a value of 0 is
		/// never put on the wire, and an absent field reads back as 0.
		/// </summary>
		public class GetPageInput : IMessage
		{
			/// <summary>
			/// Token from the last CalculateSize call, compared by reference so that a repeated
			/// call with the same token returns cachedSize without walking the fields again.
			/// </summary>
			private object cachedSizeId;
			private int cachedSize;
			private uint _Page;
			private uint _PageSize;
			
			public uint Page {
				get { return _Page; }
				set { _Page = value; }
			}
			
			public uint PageSize {
				get { return _PageSize; }
				set { _PageSize = value; }
			}
			
			/// <summary>
			/// Each field is emitted as a tag followed by its varint value, in field-number order,
			/// and skipped when it is 0, so a default instance serializes to zero bytes.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				if (Page != 0) {
					writer.WriteTag(1, WireType.Varint);
					writer.WriteUInt32(Page);
				}
				if (PageSize != 0) {
					writer.WriteTag(2, WireType.Varint);
					writer.WriteUInt32(PageSize);
				}
			}
			
			/// <summary>
			/// Reads until ReadHeader reports no more headers; a field that appears more than once
			/// simply overwrites the earlier value.
			/// </summary>
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					case 1:
						if (wireType == WireType.Varint) {
							Page = reader.ReadUInt32();
						}
						else {
							// A known field number with the wrong wire type aborts decoding rather
							// than being skipped, so the data cannot be read into the wrong kind
							// of value.
							throw new WrongWireTypeException(1, "Page");
						}
					break;
					case 2:
						if (wireType == WireType.Varint) {
							PageSize = reader.ReadUInt32();
						}
						else {
							throw new WrongWireTypeException(2, "PageSize");
						}
					break;
					default:
						// Unknown field numbers are passed to reader.Skip, so input carrying extra
						// fields still decodes.
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			/// <summary>
			/// Must test exactly the conditions Serialize tests, or the computed size will not
			/// match the bytes written; if fields change after sizing, a new token is needed,
			/// because the same token returns the stale total.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Page != 0) {
					// In protobuf varint encoding the tag for field 1 takes one byte and 300 takes
					// two, so Page = 300 adds 3; Page = 5 would add 2.
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetUInt32Size(Page);
				}
				if (PageSize != 0) {
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetUInt32Size(PageSize);
				}
				// The token is stored only after the full sum is known, so the cache never holds a
				// partial total.
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		public abstract partial class GetPageCaller<T> {
			public Messages Channel;
			private bool inUse;
			private Callback<T> onSuccess;
			/// <summary>
			/// Plain public fields, set by the code that uses the caller before the request is
			/// made.
			/// </summary>
			public uint Page;
			public uint PageSize;
			
			/// <summary>
			/// Subclasses supply Convert to turn a decoded GetHistoryResponse into the caller's
			/// result type T.
			/// </summary>
			public abstract T Convert(GetHistoryResponse output);

		}
		
		/// <summary>
		/// Carries Table and Index as strings (fields 1 and 2), two repeated lists of IndexValue
		/// messages (fields 3 and 4) and an int32 Limit (field 5).
		/// </summary>
		public class GetIndexKeysInput : IMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string _Table;
			private string _Index;
			/// <summary>
			/// Each list holds IndexValue messages; on the wire every element becomes its own
			/// tagged field-3 or field-4 entry, and the list order is kept.
			/// </summary>
			private List<IndexValue> _StartIndexValue;
			private List<IndexValue> _StopIndexValue;
			private int _Limit;
			
			public string Table { 
				get { return _Table; }
				set { _Table = value; }
			}
			
			public string Index {
				get { return _Index; }
				set { _Index = value; }
			}
			
			public List<IndexValue> StartIndexValue {
				get { return _StartIndexValue; }
				set { _StartIndexValue = value; }
			}
			
			public List<IndexValue> StopIndexValue {
				get { return _StopIndexValue; }
				set { _StopIndexValue = value; }
			}
			
			public int Limit {
				get { return _Limit; }
				set { _Limit = value; }
			}
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				if (Table != null) {
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Index != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Index);
				}
				// A null or empty list writes nothing, and null elements are skipped, so an
				// element-for-element round trip is not guaranteed when the list contains nulls.
				if (StartIndexValue != null && StartIndexValue.Count > 0) {
					foreach (IndexValue message in StartIndexValue) {
						if (message != null) {
							writer.WriteTag(3, WireType.LengthDelimited);
							// The same sizeCacheId is passed down so the nested message sizes
							// itself with the token used for this message's total.
							writer.WriteMessage(message, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0) {
					foreach (IndexValue message in StopIndexValue) {
						if (message != null) {
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteMessage(message, sizeCacheId);
						}
					}
				}
				// Only 0 is treated as unset; a negative Limit is still written, and as a protobuf
				// int32 varint it takes ten bytes.
				if (Limit != 0) {
					writer.WriteTag(5, WireType.Varint);
					writer.WriteInt32(Limit);
				}
			}
			
			/// <summary>
			/// String fields are replaced on each occurrence, while fields 3 and 4 append to their
			/// lists.
			/// </summary>
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					case 1:
						if (wireType == WireType.LengthDelimited) {
							Table = reader.ReadString();
						}
						else {
							throw new WrongWireTypeException(1, "Table");
						}
					break;
					case 2:
						if (wireType == WireType.LengthDelimited) {
							Index = reader.ReadString();
						}
						else {
							throw new WrongWireTypeException(2, "Index");
						}
					break;
					case 3:
						if (wireType == WireType.LengthDelimited) {
							// The list is created only when the first element arrives, so a
							// message with no start values leaves StartIndexValue null rather than
							// empty; decoding into an instance that already has a list appends to
							// it.
							if (StartIndexValue == null) StartIndexValue = new List<IndexValue>();
							StartIndexValue.Add(reader.ReadMessage(new IndexValue()));
						}
						else {
							throw new WrongWireTypeException(3, "StartIndexValue");
						}
					break;
					case 4:
						if (wireType == WireType.LengthDelimited) {
							if (StopIndexValue == null) StopIndexValue = new List<IndexValue>();
							StopIndexValue.Add(reader.ReadMessage(new IndexValue()));
						}
						else {
							throw new WrongWireTypeException(4, "StopIndexValue");
						}
					break;
					case 5:
						if (wireType == WireType.Varint) {
							Limit = reader.ReadInt32();
						}
						else {
							throw new WrongWireTypeException(5, "Limit");
						}
					break;
					default:
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			public int CalculateSize(object sizeCacheId) {
				// Same caching rule as the other messages: a matching token returns the earlier
				// total even if fields have changed since.
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Table != null) {
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Table);
				}
				if (Index != null) {
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Index);
				}
				// Null elements are skipped here exactly as in Serialize, keeping the sum equal to
				// the bytes actually written.
				if (StartIndexValue != null && StartIndexValue.Count > 0) {
					foreach (IndexValue message in StartIndexValue) {
						if (message != null) {
							size += MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(message, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0) {
					foreach (IndexValue message in StopIndexValue) {
						if (message != null) {
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetMessageSize(message, sizeCacheId);
						}
					}
				}
				if (Limit != 0) {
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetInt32Size(Limit);
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		/// <summary>
		/// Response holding the matched objects as repeated ObjectMessage entries under field 1.
		/// </summary>
		public class GetIndexKeysOutput : IMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private List<BigDBObject> _Objects;
			
			public List<BigDBObject> Objects {
				get { return _Objects; }
				set { _Objects = value; }
			}
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				if (Objects != null && Objects.Count > 0) {
					foreach (BigDBObject message in Objects) {
						if (message != null) {
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(message, sizeCacheId);
						}
					}
				}
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					case 1:
						if (wireType == WireType.LengthDelimited) {
							// Objects stays null when the response carries no entries, so code
							// reading it must allow for null, not only an empty list.
							if (Objects == null) Objects = new List<BigDBObject>();
							Objects.Add(reader.ReadMessage(new BigDBObject()));
						}
						else {
							throw new WrongWireTypeException(1, "Objects");
						}
					break;
					default:
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Objects != null && Objects.Count > 0) {
					foreach (BigDBObject message in Objects) {
						if (message != null) {
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(message, sizeCacheId);
						}
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		/// <summary>
		/// Bundles the arguments for an index-key lookup; T is whatever the subclass's Convert
		/// produces from GetIndexKeysOutput.
		/// </summary>
		public abstract class GetIndexKeysCaller<T> {
			public Messages Channel;
			/// <summary>
			/// Set by CallAsync and not cleared anywhere in this class, so each instance accepts
			/// one CallAsync; a second attempt throws.
			/// </summary>
			private bool inUse;
			private Callback<T> onSuccess;
			public string Table;
			public string Index;
			/// <summary>
			/// These lists are passed to the input message by reference, so they must not be
			/// changed while a call that uses them is in progress.
			/// </summary>
			public List<IndexValue > StartIndexValue;
			public List<IndexValue > StopIndexValue;
			public int Limit;
			
			public abstract T Convert(GetIndexKeysOutput output);
			
			/// <summary>
			/// Runs the request synchronously through Channel.Call with the constant 97 and
			/// converts whatever output it returns.
			/// </summary>
			public T Call()
			{
				// The object initializer copies references, not list contents: the input message
				// shares StartIndexValue and StopIndexValue with this caller.
				return Convert(Channel.Call<GetIndexKeysInput, GetIndexKeysOutput, PlayerIOClient.PlayerIOError>(97, new GetIndexKeysInput() { Table = this.Table, Index = this.Index, StartIndexValue = this.StartIndexValue, StopIndexValue = this.StopIndexValue, Limit = this.Limit }));
			}
			
			/// <summary>
			/// Stores onSuccess, then starts the request with success as the completion handler;
			/// onError is handed straight to Channel.Call, so errors bypass Convert.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
			{
				if (inUse) {
					throw new System.Exception("Caller already in use");
				}
				else {
					inUse = true;
					this.onSuccess = onSuccess;
					// The output type is wrapped in a Callback so that conversion happens in
					// success before the user callback sees a result.
					Channel.Call<GetIndexKeysInput, GetIndexKeysOutput, PlayerIOClient.PlayerIOError>(97, new GetIndexKeysInput() { Table = this.Table, Index = this.Index, StartIndexValue = this.StartIndexValue, StopIndexValue = this.StopIndexValue, Limit = this.Limit }, new PlayerIOClient.Callback<GetIndexKeysOutput>(success), onError);
				}
			}
			
			/// <summary>
			/// Convert runs even when onSuccess is null, so any side effects or exceptions of
			/// Convert still occur.
			/// </summary>
			void success(GetIndexKeysOutput output)
			{
				T result = Convert(output);
				if(onSuccess != null)
				{
					onSuccess(result);
				}
			}
		}
		
		/// <summary>
		/// Same fields and field numbers 1 to 4 as GetIndexKeysInput, without Limit.
		/// </summary>
		public class DeleteIndexRangeInput : IMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string _Table;
			private string _Index;
			private List<IndexValue> _StartIndexValue;
			private List<IndexValue> _StopIndexValue;
			
			public string Table {
				get { return _Table; }
				set { _Table = value; }
			}
			
			public string Index {
				get { return _Index; }
				set { _Index = value; }
			}
			
			public List<IndexValue> StartIndexValue {
				get { return _StartIndexValue; }
				set { _StartIndexValue = value; }
			}
			
			public List<IndexValue > StopIndexValue {
				get { return _StopIndexValue; }
				set { _StopIndexValue = value; }
			}
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				if (Table != null) {
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Index != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Index);
				}
				// Each non-null IndexValue becomes its own field-3 entry; a null or empty list
				// writes nothing.
				if (StartIndexValue != null && StartIndexValue.Count > 0) {
					foreach (IndexValue message in StartIndexValue) {
						if (message != null) {
							writer.WriteTag(3, WireType.LengthDelimited);
							writer.WriteMessage(message, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0) {
					foreach (IndexValue message in StopIndexValue) {
						if (message != null) {
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteMessage(message, sizeCacheId);
						}
					}
				}
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					case 1:
						if (wireType == WireType.LengthDelimited) {
							Table = reader.ReadString();
						}
						else {
							throw new WrongWireTypeException(1, "Table");
						}
					break;
					case 2:
						if (wireType == WireType.LengthDelimited) {
							Index = reader.ReadString();
						}
						else {
							throw new WrongWireTypeException(2, "Index");
						}
					break;
					case 3:
						if (wireType == WireType.LengthDelimited) {
							// As in GetIndexKeysInput, the list is created on the first element,
							// and existing lists are appended to.
							if (StartIndexValue == null) StartIndexValue = new List<IndexValue>();
							StartIndexValue.Add(reader.ReadMessage(new IndexValue()));
						}
						else {
							throw new WrongWireTypeException(3, "StartIndexValue");
						}
					break;
					case 4:
						if (wireType == WireType.LengthDelimited) {
							if (StopIndexValue == null) StopIndexValue = new List<IndexValue>();
							StopIndexValue.Add(reader.ReadMessage(new IndexValue()));
						}
						else {
							throw new WrongWireTypeException(4, "StopIndexValue");
						}
					break;
					default:
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				if (Table != null) {
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Table);
				}
				if (Index != null) {
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Index);
				}
				if (StartIndexValue != null && StartIndexValue.Count > 0) {
					foreach (IndexValue message in StartIndexValue) {
						if (message != null) {
							size += MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(message, sizeCacheId);
						}
					}
				}
				if (StopIndexValue != null && StopIndexValue.Count > 0) {
					foreach (IndexValue message in StopIndexValue) {
						if (message != null) {
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetMessageSize(message, sizeCacheId);
						}
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		/// <summary>
		/// Response with no fields; decoding skips every field it finds and sizing always yields 0.
		/// </summary>
		public class DeleteIndexRangeOutput : IMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			
			/// <summary>
			/// Writes nothing, matching CalculateSize, which always returns 0.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					default:
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			/// <summary>
			/// Both paths return 0, since cachedSize is only ever assigned 0 here.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		/// <summary>
		/// Non-generic caller for a range delete; it has no Convert and reports success without a
		/// value.
		/// </summary>
		public class DeleteIndexRangeCaller {
			public Messages Channel;
			private bool inUse;
			private Callback onSuccess;
			public string Table;
			public string Index;
			public List<IndexValue > StartIndexValue;
			public List<IndexValue > StopIndexValue;
			
			/// <summary>
			/// Sends the request with the constant 100 and ignores the returned output, which
			/// carries no fields.
			/// </summary>
			public void Call()
			{
				Channel.Call<DeleteIndexRangeInput, DeleteIndexRangeOutput, PlayerIOClient.PlayerIOError>(100, new DeleteIndexRangeInput() { Table = this.Table, Index = this.Index, StartIndexValue = this.StartIndexValue, StopIndexValue = this.StopIndexValue });
			}
			
			/// <summary>
			/// Follows the same one-use rule as GetIndexKeysCaller: once inUse is set, later
			/// CallAsync calls throw.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
			{
				if (inUse) {
					throw new System.Exception("Caller already in use");
				}
				else {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<DeleteIndexRangeInput, DeleteIndexRangeOutput, PlayerIOClient.PlayerIOError>(100, new DeleteIndexRangeInput() { Table = this.Table, Index = this.Index, StartIndexValue = this.StartIndexValue, StopIndexValue = this.StopIndexValue }, new PlayerIOClient.Callback<DeleteIndexRangeOutput>(success), onError);
				}
			}
			
			/// <summary>
			/// The decoded output is ignored; only the optional parameterless onSuccess is invoked.
			/// </summary>
			void success(DeleteIndexRangeOutput output)
			{
				if(onSuccess != null)
				{
					onSuccess();
				}
			}
		}
		
		/// <summary>
		/// Request with no fields: Serialize writes nothing, Deserialize skips all input and the
		/// size is always 0.
		/// </summary>
		public class LoadMyPlayerObjectInput : IMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					default:
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		/// <summary>
		/// Response carrying at most one ObjectMessage under field 1.
		/// </summary>
		public class LoadMyPlayerObjectOutput : IMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private BigDBObject _PlayerObject;
			
			public BigDBObject PlayerObject {
				get { return _PlayerObject; }
				set { _PlayerObject = value; }
			}
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				if (PlayerObject != null) {
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteMessage(PlayerObject, sizeCacheId);
				}
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldId;
				WireType wireType;
				while (reader.ReadHeader(out fieldId, out wireType))
				switch (fieldId) {
					case 1:
						if (wireType == WireType.LengthDelimited) {
							// A second field-1 entry replaces the earlier object instead of being
							// merged into it.
							PlayerObject = reader.ReadMessage(new BigDBObject());
						}
						else {
							throw new WrongWireTypeException(1, "PlayerObject");
						}
					break;
					default:
						reader.Skip(fieldId, wireType);
						break;
				}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int size = 0;
				// A null PlayerObject adds nothing, so an empty response sizes to 0.
				if (PlayerObject != null) {
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(PlayerObject, sizeCacheId);
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		
		/// <summary>
		/// Caller with no arguments; subclasses convert LoadMyPlayerObjectOutput to T.
		/// </summary>
		public abstract class LoadMyPlayerObjectCaller<T> {
			public Messages Channel;
			private bool inUse;
			private Callback<T> onSuccess;
			
			public abstract T Convert(LoadMyPlayerObjectOutput output);
			
			public T Call()
			{
				// A new empty input is built for each call and sent with the constant 103.
				return Convert(Channel.Call<LoadMyPlayerObjectInput, LoadMyPlayerObjectOutput, PlayerIOClient.PlayerIOError>(103, new LoadMyPlayerObjectInput()));
			}
			
			/// <summary>
			/// Same single-use guard as the other callers: the second CallAsync on an instance
			/// throws.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
			{
				if (inUse) {
					throw new System.Exception("Caller already in use");
				}
				else {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<LoadMyPlayerObjectInput, LoadMyPlayerObjectOutput, PlayerIOClient.PlayerIOError>(103, new LoadMyPlayerObjectInput(), new PlayerIOClient.Callback<LoadMyPlayerObjectOutput>(success), onError);
				}
			}
			
			/// <summary>
			/// Convert is applied first, then the stored onSuccess if it is present.
			/// </summary>
			void success(LoadMyPlayerObjectOutput output)
			{
				T result = Convert(output);
				if(onSuccess != null)
				{
					onSuccess(result);
				}
			}
		}

        /// <summary>
        /// Response holding repeated HistoryEntry messages under field 1, used as the input to
        /// GetPageCaller's Convert.
        /// </summary>
        public class GetHistoryResponse : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;
            private List<HistoryEntry> _Entries;

            public List<HistoryEntry> Entries
            {
                get { return _Entries; }
                set { _Entries = value; }
            }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Entries != null && Entries.Count > 0)
                {
                    foreach (HistoryEntry message in Entries)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldId;
                WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                    switch (fieldId)
                    {
                        case 1:
                            if (wireType == WireType.LengthDelimited)
                            {
                                // Entries stays null when no entries arrive; decoding into an
                                // existing instance adds to the current list.
                                if (Entries == null) Entries = new List<HistoryEntry>();
                                Entries.Add(reader.ReadMessage(new HistoryEntry()));
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "Entries");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
            }

            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId) return cachedSize;
                int size = 0;
                if (Entries != null && Entries.Count > 0)
                {
                    foreach (HistoryEntry message in Entries)
                    {
                        if (message != null)
                        {
                            size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(message, sizeCacheId);
                        }
                    }
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// One record with an int32 Amount, string Type, int64 Timestamp, repeated string ItemKeys
        /// and three more strings, numbered 1 to 7 in that order.
        /// </summary>
        public class HistoryEntry : IMessage
        {
            private object cachedSizeId;
            private int cachedSize;
            private int _Amount;
            private string _Type;
            private long _Timestamp;
            private List<string> _ItemKeys;
            private string _Reason;
            private string _ProviderTransactionId;

            private string _ProviderPrice;
            public int Amount
            {
                get { return _Amount; }
                set { _Amount = value; }
            }

            public string Type
            {
                get { return _Type; }
                set { _Type = value; }
            }

            public long Timestamp
            {
                get { return _Timestamp; }
                set { _Timestamp = value; }
            }

            public List<string> ItemKeys
            {
                get { return _ItemKeys; }
                set { _ItemKeys = value; }
            }

            public string Reason
            {
                get { return _Reason; }
                set { _Reason = value; }
            }

            public string ProviderTransactionId
            {
                get { return _ProviderTransactionId; }
                set { _ProviderTransactionId = value; }
            }

            public string ProviderPrice
            {
                get { return _ProviderPrice; }
                set { _ProviderPrice = value; }
            }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // Zero amounts are omitted on the wire and read back as 0 because the field is
                // absent.
                if (Amount != 0)
                {
                    writer.WriteTag(1, WireType.Varint);
                    writer.WriteInt32(Amount);
                }
                if (Type != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(Type);
                }
                // Compared against 0L so that only a zero timestamp is left out; any other value,
                // negative included, is written as an int64 varint.
                if (Timestamp != 0L)
                {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteInt64(Timestamp);
                }
                // Each non-null key becomes its own field-4 string; a list of only nulls writes
                // nothing and reads back as a null list.
                if (ItemKeys != null && ItemKeys.Count > 0)
                {
                    foreach (string message in ItemKeys)
                    {
                        if (message != null)
                        {
                            writer.WriteTag(4, WireType.LengthDelimited);
                            writer.WriteString(message);
                        }
                    }
                }
                // Null is the only value skipped: an empty string is still written as a tag plus a
                // zero length, so it reads back as empty, not null.
                if (Reason != null)
                {
                    writer.WriteTag(5, WireType.LengthDelimited);
                    writer.WriteString(Reason);
                }
                if (ProviderTransactionId != null)
                {
                    writer.WriteTag(6, WireType.LengthDelimited);
                    writer.WriteString(ProviderTransactionId);
                }
                if (ProviderPrice != null)
                {
                    writer.WriteTag(7, WireType.LengthDelimited);
                    writer.WriteString(ProviderPrice);
                }
            }

            /// <summary>
            /// Scalar and string fields are overwritten on repeat, and ItemKeys entries are
            /// appended in wire order.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int fieldId;
                WireType wireType;
                while (reader.ReadHeader(out fieldId, out wireType))
                    switch (fieldId)
                    {
                        case 1:
                            if (wireType == WireType.Varint)
                            {
                                Amount = reader.ReadInt32();
                            }
                            else
                            {
                                throw new WrongWireTypeException(1, "Amount");
                            }
                            break;

                        case 2:
                            if (wireType == WireType.LengthDelimited)
                            {
                                Type = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(2, "Type");
                            }
                            break;

                        case 3:
                            if (wireType == WireType.Varint)
                            {
                                Timestamp = reader.ReadInt64();
                            }
                            else
                            {
                                throw new WrongWireTypeException(3, "Timestamp");
                            }
                            break;

                        case 4:
                            if (wireType == WireType.LengthDelimited)
                            {
                                if (ItemKeys == null) ItemKeys = new List<string>();
                                ItemKeys.Add(reader.ReadString());
                            }
                            else
                            {
                                throw new WrongWireTypeException(4, "ItemKeys");
                            }
                            break;

                        case 5:
                            if (wireType == WireType.LengthDelimited)
                            {
                                Reason = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(5, "Reason");
                            }
                            break;

                        case 6:
                            if (wireType == WireType.LengthDelimited)
                            {
                                ProviderTransactionId = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(6, "ProviderTransactionId");
                            }
                            break;

                        case 7:
                            if (wireType == WireType.LengthDelimited)
                            {
                                ProviderPrice = reader.ReadString();
                            }
                            else
                            {
                                throw new WrongWireTypeException(7, "ProviderPrice");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
            }

            /// <summary>
            /// Mirrors Serialize field for field; for example an entry with only Amount = 1 set
            /// sizes to 2, one byte of tag and one byte of varint.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId) return cachedSize;
                int size = 0;
                if (Amount != 0)
                {
                    size += MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size(Amount);
                }
                if (Type != null)
                {
                    size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Type);
                }
                if (Timestamp != 0L)
                {
                    size += MessageSizer.GetTagSize(3) + MessageSizer.GetInt64Size(Timestamp);
                }
                if (ItemKeys != null && ItemKeys.Count > 0)
                {
                    foreach (string message in ItemKeys)
                    {
                        if (message != null)
                        {
                            size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(message);
                        }
                    }
                }
                if (Reason != null)
                {
                    size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(Reason);
                }
                if (ProviderTransactionId != null)
                {
                    size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(ProviderTransactionId);
                }
                if (ProviderPrice != null)
                {
                    size += MessageSizer.GetTagSize(7) + MessageSizer.GetStringSize(ProviderPrice);
                }
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }
        }
    }
}
