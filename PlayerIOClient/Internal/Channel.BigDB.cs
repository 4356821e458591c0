/*
 * Encodes and decodes the protobuf-style messages for database requests and replies, and wraps
 * four remote calls that send them over a Channel. Each message type writes only its non-default
 * fields with MessageWriter and reads fields back by looping over MessageReader headers. Each also
 * reports its encoded size through CalculateSize, which caches the result against a sizing token.
 * The call wrappers copy their public fields into a request message and pass it with a fixed
 * numeric id to Channel.Call. The decoded reply goes to an abstract Convert, or to a plain
 * callback for deletes. Serialize and CalculateSize pass their token on to nested messages, so
 * nested sizes are computed and cached for the same pass.
 */
using Codec = PlayerIOClient.Internal.Channel;
using IndexValue = PlayerIOClient.Internal.Channel.PropertyValueMessage;
using System;
using System.Collections.Generic;
using pb = PlayerIOClient.Internal;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
	public abstract partial class Channel
	{
		public partial class LoadRawMessage : IMessage
		{
			/// <summary>
			/// Reads field 1 as repeated ObjectOperation messages and appends each to innerList,
			/// creating the list on the first one. Calling it on an instance that already holds
			/// items adds to them rather than replacing them. Other field numbers are skipped.
			/// Field 1 with a wire type other than length-delimited throws WrongWireTypeException.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
							{
								if (innerList==null)
									innerList = new System.Collections.Generic.List<Codec.ObjectOperation>();
								innerList.Add(reader.ReadMessage<Codec.ObjectOperation>(new Codec.ObjectOperation())); 
							}
							else 
								throw new WrongWireTypeException(1, "ObjectIds");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}

			/// <summary>
			/// The token is compared by reference. A second call with the same token object returns
			/// the stored size without walking the list; any other token recomputes. Edits made
			/// between two calls with one token are not reflected, so finish changing the message
			/// before sizing it with a new token.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				// Each non-null entry adds one field-1 tag plus its nested message size, and null
				// entries add nothing. For example, [op, null, op] counts two tags and two nested
				// sizes.
				if (innerList != null && innerList.Count > 0)
				{
					foreach (Codec.ObjectOperation val in innerList)
						if (val != null)
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		public partial class ObjectOperation : IMessage
		{
			/// <summary>
			/// The initial cache id is a boxed 0 created per instance. No token passed in by a
			/// caller can equal it by reference, so the first CalculateSize on a new instance
			/// always computes.
			/// </summary>
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private string storedTable;
			private System.Collections.Generic.List<String> storedKeys;

			public string Table
			{
				get { return storedTable; }
				set { storedTable = value; }
			}
			
			public System.Collections.Generic.List<String> Keys
			{
				get { return storedKeys; }
				set { storedKeys = value; }
			}
			
			
			/// <summary>
			/// Writes Table as field 1, then each non-null key as its own field-2 entry in list
			/// order. A null Table is left out. For example, Table "t" with Keys ["a", null, "b"]
			/// writes one field-1 entry and two field-2 entries.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Table != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				
				if (Keys != null && Keys.Count > 0)
				{
					foreach (String val in Keys)
						if (val != null)
						{
							writer.WriteTag(2, WireType.LengthDelimited);
							writer.WriteString(val);
						}
				}
			}
			
			/// <summary>
			/// If field 1 occurs more than once, each occurrence overwrites Table, so the last one
			/// wins. Each field 2 appends to Keys, creating the list on the first key.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
								Table = (string) reader.ReadString();
							else 
								throw new WrongWireTypeException(1, "Table");
							break;
						case 2:
							if (format == WireType.LengthDelimited)
							{
								if (storedKeys==null)
									storedKeys = new System.Collections.Generic.List<String>();
								storedKeys.Add(reader.ReadString()); 
							}
							else 
								throw new WrongWireTypeException(2, "Keys");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// Follows Serialize condition by condition. If either one gains a field or changes a
			/// null check, the other must change the same way, or the reported size will not match
			/// the bytes written.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (Table != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Table);

				if (Keys != null && Keys.Count > 0)
				{
					foreach (String val in Keys)
						if (val != null)
							size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(val);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		public partial class SaveMessages : IMessage
		{
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private System.Collections.Generic.List<Codec.ObjectMessage> storedObjects;

			public System.Collections.Generic.List<Codec.ObjectMessage> Objects
			{
				get { return storedObjects; }
				set { storedObjects = value; }
			}
			
			
			/// <summary>
			/// Writes each non-null ObjectMessage as a separate field-1 entry and passes the sizing
			/// token on to the nested message.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Objects != null && Objects.Count > 0)
				{
					foreach (Codec.ObjectMessage val in Objects)
						if (val != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(val, sizeCacheId);
						}
				}
			}
			
			/// <summary>
			/// Every field-1 entry becomes a new ObjectMessage appended to Objects. Unknown fields
			/// are skipped, and a wrong wire type on field 1 throws.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
							{
								if (storedObjects==null)
									storedObjects = new System.Collections.Generic.List<Codec.ObjectMessage>();
								storedObjects.Add(reader.ReadMessage<Codec.ObjectMessage>(new Codec.ObjectMessage())); 
							}
							else 
								throw new WrongWireTypeException(1, "Objects");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// The size is the sum, over non-null objects, of one tag plus the nested size. A null
			/// or empty list gives 0, the same as a message with no fields.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (Objects != null && Objects.Count > 0)
				{
					foreach (Codec.ObjectMessage val in Objects)
						if (val != null)
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		public partial class ObjectsMessage : IMessage
		{
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private System.Collections.Generic.List<Codec.ObjectMessage> storedObjects;

			public System.Collections.Generic.List<Codec.ObjectMessage> Objects
			{
				get { return storedObjects; }
				set { storedObjects = value; }
			}
			
			
			/// <summary>
			/// Uses the same layout as SaveMessages (field 1, repeated ObjectMessage), so both
			/// types produce identical bytes for the same list.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Objects != null && Objects.Count > 0)
				{
					foreach (Codec.ObjectMessage val in Objects)
						if (val != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(val, sizeCacheId);
						}
				}
			}
			
			/// <summary>
			/// Appends one ObjectMessage per field-1 entry and creates the list on the first one. A
			/// reply with no entries leaves Objects null, not empty.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
							{
								if (storedObjects==null)
									storedObjects = new System.Collections.Generic.List<Codec.ObjectMessage>();
								storedObjects.Add(reader.ReadMessage<Codec.ObjectMessage>(new Codec.ObjectMessage())); 
							}
							else 
								throw new WrongWireTypeException(1, "Objects");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}

			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (Objects != null && Objects.Count > 0)
				{
					foreach (Codec.ObjectMessage val in Objects)
						if (val != null)
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Wraps remote call 85. ObjectIds goes out inside a LoadRawMessage, and the SaveMessages
		/// reply is turned into Output by the subclass's Convert.
		/// </summary>
		public abstract class DbSaveChangesMessageCall<Output>
		{
			/// <summary>
			/// Must be set before Call or CallAsync, since both call through it.
			/// </summary>
			public Codec Channel;
			/// <summary>
			/// Set by the first CallAsync, so each instance accepts one asynchronous call and any
			/// later CallAsync throws. Use a new instance for each request.
			/// </summary>
			private bool inUse;

			private Callback<Output> onSuccess;
			
			/// <summary>
			/// Assigned by reference into the request message, not copied.
			/// </summary>
			public System.Collections.Generic.List<Codec.ObjectOperation> ObjectIds; 
			
			public abstract Output Convert(Codec.SaveMessages output);
			
			/// <summary>
			/// Blocking form: the reply from Channel.Call goes straight to Convert. Nothing here
			/// catches, so any exception from Channel.Call or Convert reaches the caller.
			/// </summary>
			public Output Call()
			{
				var output = Channel.Call<Codec.LoadRawMessage,Codec.SaveMessages,PlayerIOError>(85, new Codec.LoadRawMessage {innerList = ObjectIds});
				return Convert(output);
			}
			
			/// <summary>
			/// onSuccess is stored for success to use later. onError goes directly to Channel.Call,
			/// so error replies never pass through Convert.
			/// </summary>
			public void CallAsync(Callback<Output> onSuccess, Callback<PlayerIOError> onError)
			{
				if (!inUse)
				{
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<Codec.LoadRawMessage,Codec.SaveMessages,PlayerIOError>(85, new Codec.LoadRawMessage {innerList = ObjectIds}, success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			
			/// <summary>
			/// Convert runs even when no success callback was given, so an exception it throws
			/// still propagates out of this handler.
			/// </summary>
			private void success(Codec.SaveMessages output)
			{
				var result = Convert(output);
				
				if (onSuccess != null)
					onSuccess(result);
			}
		}
		public partial class DbDeleteMessage : IMessage
		{
			/// <summary>
			/// Same per-instance size cache as the other messages: a boxed 0 that no caller token
			/// matches by reference.
			/// </summary>
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private System.Collections.Generic.List<Codec.ObjectOperation> storedObjectIds;

			public System.Collections.Generic.List<Codec.ObjectOperation> ObjectIds
			{
				get { return storedObjectIds; }
				set { storedObjectIds = value; }
			}
			
			
			/// <summary>
			/// Writes ObjectIds as repeated field 1, the same layout LoadRawMessage reads, so these
			/// bytes decode as a LoadRawMessage too.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (ObjectIds != null && ObjectIds.Count > 0)
				{
					foreach (Codec.ObjectOperation val in ObjectIds)
						if (val != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(val, sizeCacheId);
						}
				}
			}
			
			/// <summary>
			/// Appends one ObjectOperation per field-1 entry and creates the list on the first one.
			/// A wrong wire type throws and other fields are skipped.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
							{
								if (storedObjectIds==null)
									storedObjectIds = new System.Collections.Generic.List<Codec.ObjectOperation>();
								storedObjectIds.Add(reader.ReadMessage<Codec.ObjectOperation>(new Codec.ObjectOperation())); 
							}
							else 
								throw new WrongWireTypeException(1, "ObjectIds");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// Each non-null id adds a field-1 tag plus its nested size. A null or empty list sizes
			/// to 0.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (ObjectIds != null && ObjectIds.Count > 0)
				{
					foreach (Codec.ObjectOperation val in ObjectIds)
						if (val != null)
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		public partial class EmptyMessage : IMessage
		{
			/// <summary>
			/// Holds no fields: Serialize writes nothing and the size is always 0. The cache fields
			/// only give it the same shape as the other messages.
			/// </summary>
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
			}
			
			/// <summary>
			/// Reads and discards every field instead of throwing, so any reply body, even one with
			/// fields, is accepted as an empty result.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					reader.Skip(field, format);
				}
			}
			
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Wraps remote call 91. The reply carries no data, so Call returns nothing and the async
		/// success callback takes no arguments.
		/// </summary>
		public class DbDeleteCall
		{
			public Codec Channel;
			private bool inUse;

			private Callback onSuccess;
			
			public System.Collections.Generic.List<Codec.ObjectOperation> ObjectIds; 
			
			/// <summary>
			/// The EmptyMessage reply is dropped. Returning normally only means Channel.Call raised
			/// nothing.
			/// </summary>
			public void Call()
			{
				Channel.Call<Codec.DbDeleteMessage,Codec.EmptyMessage,PlayerIOError>(91, new Codec.DbDeleteMessage {ObjectIds = ObjectIds});
			}
			
			/// <summary>
			/// Follows the same one-call rule as the other wrappers: inUse is set here, and a
			/// second CallAsync throws.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
			{
				if (!inUse)
				{
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<Codec.DbDeleteMessage,Codec.EmptyMessage,PlayerIOError>(91, new Codec.DbDeleteMessage {ObjectIds = ObjectIds}, success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			
			/// <summary>
			/// The reply is ignored; only the presence of a success callback matters.
			/// </summary>
			private void success(Codec.EmptyMessage output)
			{
				if (onSuccess != null)
					onSuccess();
			}
		}
		public partial class DbVersionMessage : IMessage
		{
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private System.Collections.Generic.List<String> storedVersions;

			public System.Collections.Generic.List<String> Versions
			{
				get { return storedVersions; }
				set { storedVersions = value; }
			}
			
			
			/// <summary>
			/// Writes each non-null version string as field 1 and drops nulls. For example, ["v1",
			/// null] is sent as one entry and reads back as ["v1"].
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Versions != null && Versions.Count > 0)
				{
					foreach (String val in Versions)
						if (val != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteString(val);
						}
				}
			}
			
			/// <summary>
			/// Appends each field-1 string to Versions and creates the list on the first. An empty
			/// reply leaves Versions null.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
							{
								if (storedVersions==null)
									storedVersions = new System.Collections.Generic.List<String>();
								storedVersions.Add(reader.ReadString()); 
							}
							else 
								throw new WrongWireTypeException(1, "Versions");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// Mirrors Serialize: one tag plus string size per non-null entry.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (Versions != null && Versions.Count > 0)
				{
					foreach (String val in Versions)
						if (val != null)
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(val);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Wraps remote call 88. LockType, Changesets and CreateIfMissing are copied into a
		/// DbSaveChangesMessage, and the DbVersionMessage reply goes to Convert.
		/// </summary>
		public abstract class DbSaveChangesLogCall<Output>
		{
			public Codec Channel;
			private bool inUse;

			private Callback<Output> onSuccess;
			
			public LockType LockType;
			public System.Collections.Generic.List<Codec.ObjectChangesMessage> Changesets;
			/// <summary>
			/// False is the default and is left off the wire by DbSaveChangesMessage.Serialize.
			/// </summary>
			public Boolean CreateIfMissing = false;
			
			public abstract Output Convert(Codec.DbVersionMessage output);
			
			public Output Call()
			{
				// A fresh request is built on each call from the current field values. Changesets
				// is shared by reference.
				var output = Channel.Call<Codec.DbSaveChangesMessage,Codec.DbVersionMessage,PlayerIOError>(88, new Codec.DbSaveChangesMessage {LockType = LockType, Changesets = Changesets, CreateIfMissing = CreateIfMissing});
				return Convert(output);
			}
			
			public void CallAsync(Callback<Output> onSuccess, Callback<PlayerIOError> onError)
			{
				if (!inUse)
				{
					inUse = true;
					this.onSuccess = onSuccess;
					// Uses the same request shape and id as Call, so the two must be kept in step
					// when fields are added.
					Channel.Call<Codec.DbSaveChangesMessage,Codec.DbVersionMessage,PlayerIOError>(88, new Codec.DbSaveChangesMessage {LockType = LockType, Changesets = Changesets, CreateIfMissing = CreateIfMissing}, success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			
			private void success(Codec.DbVersionMessage output)
			{
				var result = Convert(output);
				
				if (onSuccess != null)
					onSuccess(result);
			}
		}
		public partial class DbSaveChangesMessage : IMessage
		{
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private LockType storedLockType;
			private System.Collections.Generic.List<Codec.ObjectChangesMessage> storedChangesets;
			private Boolean storedCreateIfMissing;

			public LockType LockType
			{
				get { return storedLockType; }
				set { storedLockType = value; }
			}
			
			public System.Collections.Generic.List<Codec.ObjectChangesMessage> Changesets
			{
				get { return storedChangesets; }
				set { storedChangesets = value; }
			}
			
			public Boolean CreateIfMissing
			{
				get { return storedCreateIfMissing; }
				set { storedCreateIfMissing = value; }
			}
			
			
			/// <summary>
			/// Each scalar is written only when it differs from its default, so LockType 0 and
			/// CreateIfMissing false produce no bytes and read back as those same defaults. For
			/// example, LockType 0 with two changesets and CreateIfMissing true writes two field-2
			/// entries and one field-3 entry.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (LockType != (LockType) 0)
				{
					writer.WriteTag(1, WireType.Varint);
					// The enum is sent as its int value, so LockType members must keep their
					// numbers for the reader's cast back to match.
					writer.WriteInt32((int) LockType);
				}
				
				if (Changesets != null && Changesets.Count > 0)
				{
					foreach (Codec.ObjectChangesMessage val in Changesets)
						if (val != null)
						{
							writer.WriteTag(2, WireType.LengthDelimited);
							writer.WriteMessage(val, sizeCacheId);
						}
				}
				
				if (CreateIfMissing != (Boolean) false)
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteBool(CreateIfMissing);
				}
			}
			
			/// <summary>
			/// A repeated scalar field overwrites the previous value, so the last one wins;
			/// changesets append. A LockType number not defined in the enum still casts without
			/// error, because C# enum casts do not check range.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.Varint)
								LockType = (LockType) reader.ReadInt32();
							else 
								throw new WrongWireTypeException(1, "LockType");
							break;
						case 2:
							if (format == WireType.LengthDelimited)
							{
								if (storedChangesets==null)
									storedChangesets = new System.Collections.Generic.List<Codec.ObjectChangesMessage>();
								storedChangesets.Add(reader.ReadMessage<Codec.ObjectChangesMessage>(new Codec.ObjectChangesMessage())); 
							}
							else 
								throw new WrongWireTypeException(2, "Changesets");
							break;
						case 3:
							if (format == WireType.Varint)
								CreateIfMissing = (Boolean) reader.ReadBool();
							else 
								throw new WrongWireTypeException(3, "CreateIfMissing");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// Follows Serialize exactly: the same default checks and the same null skipping, so
			/// the size matches the bytes written.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (LockType != (LockType) 0)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size((int) LockType);

				if (Changesets != null && Changesets.Count > 0)
				{
					foreach (Codec.ObjectChangesMessage val in Changesets)
						if (val != null)
							size += MessageSizer.GetTagSize(2) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}
				
				if (CreateIfMissing != (Boolean) false)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize((Boolean) CreateIfMissing);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		public partial class ObjectChangesMessage : IMessage
		{
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private string storedTable;
			private string storedKey;
			private string storedOnlyIfVersion;
			private System.Collections.Generic.List<Codec.PropertyChangeMessage> storedChanges;
			/// <summary>
			/// Explicitly false, matching the type's default, which Serialize omits.
			/// </summary>
			private Boolean storedFullOverwrite = false;

			public string Table
			{
				get { return storedTable; }
				set { storedTable = value; }
			}
			
			public string Key
			{
				get { return storedKey; }
				set { storedKey = value; }
			}
			
			public string OnlyIfVersion
			{
				get { return storedOnlyIfVersion; }
				set { storedOnlyIfVersion = value; }
			}
			
			public System.Collections.Generic.List<Codec.PropertyChangeMessage> Changes
			{
				get { return storedChanges; }
				set { storedChanges = value; }
			}
			
			public Boolean FullOverwrite
			{
				get { return storedFullOverwrite; }
				set { storedFullOverwrite = value; }
			}
			
			
			/// <summary>
			/// Writes fields 1 to 5 in that order. Null strings, null entries in Changes and a
			/// false FullOverwrite are all left out.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Table != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				
				if (Key != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Key);
				}
				
				if (OnlyIfVersion != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(OnlyIfVersion);
				}
				
				if (Changes != null && Changes.Count > 0)
				{
					foreach (Codec.PropertyChangeMessage val in Changes)
						if (val != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteMessage(val, sizeCacheId);
						}
				}
				
				if (FullOverwrite != (Boolean) false)
				{
					writer.WriteTag(5, WireType.Varint);
					writer.WriteBool(FullOverwrite);
				}
			}
			
			/// <summary>
			/// String fields are replaced when they repeat. Each field 4 appends a
			/// PropertyChangeMessage, creating the list on the first one.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
								Table = (string) reader.ReadString();
							else 
								throw new WrongWireTypeException(1, "Table");
							break;
						case 2:
							if (format == WireType.LengthDelimited)
								Key = (string) reader.ReadString();
							else 
								throw new WrongWireTypeException(2, "Key");
							break;
						case 3:
							if (format == WireType.LengthDelimited)
								OnlyIfVersion = (string) reader.ReadString();
							else 
								throw new WrongWireTypeException(3, "OnlyIfVersion");
							break;
						case 4:
							if (format == WireType.LengthDelimited)
							{
								if (storedChanges==null)
									storedChanges = new System.Collections.Generic.List<Codec.PropertyChangeMessage>();
								storedChanges.Add(reader.ReadMessage<Codec.PropertyChangeMessage>(new Codec.PropertyChangeMessage())); 
							}
							else 
								throw new WrongWireTypeException(4, "Changes");
							break;
						case 5:
							if (format == WireType.Varint)
								FullOverwrite = (Boolean) reader.ReadBool();
							else 
								throw new WrongWireTypeException(5, "FullOverwrite");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// Adds a tag plus a value size for exactly the fields Serialize would write. The
			/// nested change sizes use the same token.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (Table != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Table);
				
				if (Key != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Key);
				
				if (OnlyIfVersion != null)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(OnlyIfVersion);

				if (Changes != null && Changes.Count > 0)
				{
					foreach (Codec.PropertyChangeMessage val in Changes)
						if (val != null)
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}
				
				if (FullOverwrite != (Boolean) false)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetBoolSize((Boolean) FullOverwrite);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		public partial class DbLookupIndexMessage : IMessage
		{
			private object cachedSizeId = 0;
			private int cachedSize = 0;
			
			
			private string storedTable;
			private string storedIndex;
			private System.Collections.Generic.List<Codec.PropertyValueMessage> storedIndexValue;
			private Int32 storedLimit;

			public string Table
			{
				get { return storedTable; }
				set { storedTable = value; }
			}
			
			public string Index
			{
				get { return storedIndex; }
				set { storedIndex = value; }
			}
			
			public System.Collections.Generic.List<Codec.PropertyValueMessage> IndexValue
			{
				get { return storedIndexValue; }
				set { storedIndexValue = value; }
			}
			
			public Int32 Limit
			{
				get { return storedLimit; }
				set { storedLimit = value; }
			}
			
			
			/// <summary>
			/// Limit 0 is not written and reads back as 0, so zero and absent look the same on the
			/// wire. For example, Limit 10 writes a field-4 tag and a varint, while Limit 0 writes
			/// nothing.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Table != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				
				if (Index != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Index);
				}
				
				if (IndexValue != null && IndexValue.Count > 0)
				{
					foreach (Codec.PropertyValueMessage val in IndexValue)
						if (val != null)
						{
							writer.WriteTag(3, WireType.LengthDelimited);
							writer.WriteMessage(val, sizeCacheId);
						}
				}
				
				if (Limit != (Int32) 0)
				{
					writer.WriteTag(4, WireType.Varint);
					writer.WriteInt32(Limit);
				}
			}
			
			/// <summary>
			/// Table and Index are overwritten on repeats. Each field 3 appends a
			/// PropertyValueMessage, and Limit requires varint format.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int field;
				WireType format;

				while (reader.ReadHeader(out field, out format))
				{
					switch (field)
					{
						case 1:
							if (format == WireType.LengthDelimited)
								Table = (string) reader.ReadString();
							else 
								throw new WrongWireTypeException(1, "Table");
							break;
						case 2:
							if (format == WireType.LengthDelimited)
								Index = (string) reader.ReadString();
							else 
								throw new WrongWireTypeException(2, "Index");
							break;
						case 3:
							if (format == WireType.LengthDelimited)
							{
								if (storedIndexValue==null)
									storedIndexValue = new System.Collections.Generic.List<Codec.PropertyValueMessage>();
								storedIndexValue.Add(reader.ReadMessage<Codec.PropertyValueMessage>(new Codec.PropertyValueMessage())); 
							}
							else 
								throw new WrongWireTypeException(3, "IndexValue");
							break;
						case 4:
							if (format == WireType.Varint)
								Limit = (Int32) reader.ReadInt32();
							else 
								throw new WrongWireTypeException(4, "Limit");
							break;
						default:
							reader.Skip(field, format);
							break;
					}
				}
			}
			
			/// <summary>
			/// Mirrors Serialize, including the skip for Limit 0 and for null IndexValue entries.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				
				int size = 0;
				
				if (Table != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Table);
				
				if (Index != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Index);

				if (IndexValue != null && IndexValue.Count > 0)
				{
					foreach (Codec.PropertyValueMessage val in IndexValue)
						if (val != null)
							size += MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(val, sizeCacheId);
				}
				
				if (Limit != (Int32) 0)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetInt32Size((Int32) Limit);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Wraps remote call 94. Table, Index, IndexValue and Limit go out in a
		/// DbLookupIndexMessage, and the ObjectsMessage reply is turned into Output by Convert.
		/// </summary>
		public abstract class DbLookupIndexCall<Output>
		{
			public Codec Channel;
			private bool inUse;

			private Callback<Output> onSuccess;
			
			public String Table;
			public String Index;
			public System.Collections.Generic.List<Codec.PropertyValueMessage> IndexValue;
			/// <summary>
			/// Left at 0, it is omitted from the request entirely.
			/// </summary>
			public Int32 Limit;
			
			public abstract Output Convert(Codec.ObjectsMessage output);
			
			public Output Call()
			{
				// Builds the request from the current field values on every call. IndexValue is
				// shared by reference.
				var output = Channel.Call<Codec.DbLookupIndexMessage,Codec.ObjectsMessage,PlayerIOError>(94, new Codec.DbLookupIndexMessage {Table = Table, Index = Index, IndexValue = IndexValue, Limit = Limit});
				return Convert(output);
			}
			
			public void CallAsync(Callback<Output> onSuccess, Callback<PlayerIOError> onError)
			{
				if (!inUse)
				{
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<Codec.DbLookupIndexMessage,Codec.ObjectsMessage,PlayerIOError>(94, new Codec.DbLookupIndexMessage {Table = Table, Index = Index, IndexValue = IndexValue, Limit = Limit}, success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			
			/// <summary>
			/// Converts the reply and then calls onSuccess if one was given. Convert runs either
			/// way.
			/// </summary>
			private void success(Codec.ObjectsMessage output)
			{
				var result = Convert(output);
				
				if (onSuccess != null)
					onSuccess(result);
			}
		}
	}
}
