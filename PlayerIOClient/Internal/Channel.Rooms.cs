/*
 * Defines the request and response messages for creating a room, joining a room and
 * creating-or-joining one, plus the inputs for listing rooms. Each message encodes itself field by
 * field in protobuf's tag and wire-type format through MessageWriter, MessageReader and
 * MessageSizer, which the aliases above rename. CalculateSize caches its result against a
 * caller-supplied token object, and Serialize hands that same token to nested messages, so a
 * message must not change between being sized and being written under one token. Deserialize reads
 * headers until the reader reports none, fills properties by field number, skips unknown fields
 * and throws on a known field with the wrong wire type. The abstract Call classes copy their
 * public fields into an args message, send it through Channel.Call under a fixed number, and pass
 * the output message to a subclass's Convert.
 */
using UEncoding = PlayerIOClient.Internal.Channel;
using IUMessage = PlayerIOClient.Internal.IMessage;
using UCodedOutputStream = PlayerIOClient.Internal.MessageWriter;
using UCodedInputStream = PlayerIOClient.Internal.MessageReader;
using UCodedSize = PlayerIOClient.Internal.MessageSizer;
using UWireType = Google.Protobuf.WireFormat.WireType;
namespace PlayerIOClient.Internal
{
	public abstract partial class Channel
	{
		public partial class CreateRoomArgs : IUMessage
		{
			/// <summary>
			/// Writes fields in ascending field-number order and leaves out null strings, false
			/// booleans and empty lists, so the bytes produced here must add up to exactly what
			/// CalculateSize reports for the same token.
			/// </summary>
			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (RoomId != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(RoomId);
				}
				if (RoomType != null)
				{
					writer.WriteTag(2, UWireType.LengthDelimited);
					writer.WriteString(RoomType);
				}
				// A false Visible is not written at all; on the reading side an absent field
				// leaves the property at its default false, so both values survive a round trip.
				if (Visible)
				{
					writer.WriteTag(3, UWireType.Varint);
					writer.WriteBool(Visible);
				}
				// An empty list writes nothing, the same as a null list, so after a round trip an
				// empty RoomData comes back as null. Null entries are skipped rather than written
				// as empty messages.
				if (RoomData != null && RoomData.Count > 0)
				{
					// Each KeyValue becomes its own field-4 record, so the list order is kept on
					// the wire and duplicate keys are written as separate entries.
					foreach (var element in RoomData)
					{
						if (element != null)
						{
							writer.WriteTag(4, UWireType.LengthDelimited);
							writer.WriteMessage(element, sizeCacheId);
						}
					}
				}
				if (IsDevRoom)
				{
					writer.WriteTag(5, UWireType.Varint);
					writer.WriteBool(IsDevRoom);
				}
			}


			/// <summary>
			/// Reads until ReadHeader returns false. A scalar field that appears twice keeps the
			/// last value read, while repeated fields append one element per occurrence.
			/// </summary>
			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						// Unknown field numbers are skipped by wire type, so a sender that adds
						// new fields does not break this reader.
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								RoomId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "RoomId");
							break;
						}
						case 2:
						{
							if (wt == UWireType.LengthDelimited)
								RoomType = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "RoomType");
							break;
						}
						case 3:
						{
							if (wt == UWireType.Varint)
								Visible = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "Visible");
							break;
						}
						case 4:
						{
							// The list is created only when the first RoomData record arrives.
							// Deserializing into an instance that already holds entries appends to
							// them instead of replacing them.
							if (wt == UWireType.LengthDelimited)
								{if (RoomData == null) RoomData = new System.Collections.Generic.List<KeyValue>(); RoomData.Add(reader.ReadMessage(new KeyValue()));}
							else
								throw new WrongWireTypeException(4, "RoomData");
							break;
						}
						case 5:
						{
							if (wt == UWireType.Varint)
								IsDevRoom = reader.ReadBool();
							else
								throw new WrongWireTypeException(5, "IsDevRoom");
							break;
						}
					}
				}
			}


			/// <summary>
			/// Returns the stored size when the same token object is passed again; the comparison
			/// is by reference because both sides are typed object. Under protobuf's encoding,
			/// RoomId "abc" alone costs 1 tag byte, 1 length byte and 3 data bytes, 5 in all.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (RoomId != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(RoomId);
				}
				if (RoomType != null)
				{
					size += UCodedSize.GetTagSize(2) + UCodedSize.GetStringSize(RoomType);
				}
				if (Visible)
				{
					size += UCodedSize.GetTagSize(3) + UCodedSize.GetBoolSize(Visible);
				}
				// Every non-null element adds its own tag plus its length-prefixed body, matching
				// the one-tag-per-element layout that Serialize writes.
				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (var element in RoomData)
					{
						if (element != null)
						{
							size += UCodedSize.GetTagSize(4) + UCodedSize.GetMessageSize(element, sizeCacheId);
						}
					}
				}
				if (IsDevRoom)
				{
					size += UCodedSize.GetTagSize(5) + UCodedSize.GetBoolSize(IsDevRoom);
				}
				// The token and size are saved only after the full sum, so an exception partway
				// through leaves the earlier cache entry in place.
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		/// <summary>
		/// Response to the create call, carrying only the RoomId string. A null RoomId writes an
		/// empty message.
		/// </summary>
		public class CreateRoomOutput : IUMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string __roomId;
			public string RoomId
			{
				get { return __roomId; }
				set { __roomId = value; }
			}


			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (RoomId != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(RoomId);
				}
			}


			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								RoomId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "RoomId");
							break;
						}
					}
				}
			}


			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (RoomId != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(RoomId);
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		/// <summary>
		/// Base for the create-room request. A subclass supplies Convert to turn the output message
		/// into T, and callers fill the public fields before calling Call or CallAsync.
		/// </summary>
		public abstract class CallCreateRoom<T>
		{

			/// <summary>
			/// Must be set before either call method runs, because both dereference it directly.
			/// </summary>
			public UEncoding Channel;
			/// <summary>
			/// Guards CallAsync only. Nothing in this class clears it, so each instance accepts a
			/// single asynchronous call.
			/// </summary>
			private bool inUse;
			private Callback<T> onSuccess;

			/// <summary>Sets: CreateRoomArgs.RoomId</summary>
			public string RoomId;
			/// <summary>Sets: CreateRoomArgs.RoomType</summary>
			public string RoomType;
			/// <summary>Sets: CreateRoomArgs.Visible</summary>
			public bool Visible;
			/// <summary>Sets: CreateRoomArgs.RoomData</summary>
			public System.Collections.Generic.Dictionary<string, string> RoomData;
			/// <summary>Sets: CreateRoomArgs.IsDevRoom</summary>
			public bool IsDevRoom;
			/// <summary>
			/// Used by both Call and the asynchronous success path, so it runs once per completed
			/// request.
			/// </summary>
			public abstract T Convert(UEncoding.CreateRoomOutput output);
			/// <summary>
			/// Blocking variant that neither checks nor sets inUse. The args message is built from
			/// the field values at the moment of the call, and the dictionaries are turned into
			/// KeyValue lists by KeyValueConverter.
			/// </summary>
			public T Call()
			{
			        return Convert(Channel.Call<
			        	UEncoding.CreateRoomArgs, 
			        	UEncoding.CreateRoomOutput,
			            PlayerIOError>(21, new UEncoding.CreateRoomArgs
			{
				RoomId = this.RoomId
				, RoomType = this.RoomType
				, Visible = this.Visible
				, RoomData = KeyValueConverter.Convert(this.RoomData)
				, IsDevRoom = this.IsDevRoom
			}));
			}
			/// <summary>
			/// Throws instead of queueing when this instance has already started an asynchronous
			/// call. onError is handed straight to Channel.Call, while success is routed through
			/// the private success method so that Convert runs first.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
			    if (!inUse)
			    {
			        // Set before the request is sent, so a second CallAsync fails even when the
			        // first one throws before reaching the channel.
			        inUse = true;
			        this.onSuccess = onSuccess;
			        Channel.Call<UEncoding.CreateRoomArgs, 
			        	UEncoding.CreateRoomOutput,
			            PlayerIOError> (
			            	21, 
			            	new UEncoding.CreateRoomArgs
			{
				RoomId = this.RoomId
				, RoomType = this.RoomType
				, Visible = this.Visible
				, RoomData = KeyValueConverter.Convert(this.RoomData)
				, IsDevRoom = this.IsDevRoom
			},
			            new Callback<UEncoding.CreateRoomOutput>(success), 
			            onError);
			    }
			    else
			    {
			        throw new System.Exception("Caller already in use");
			    }
			}
			/// <summary>
			/// Converts the output even when onSuccess is null, so a side effect in Convert still
			/// happens without a listener.
			/// </summary>
			private void success(UEncoding.CreateRoomOutput output)
			{
			    T convertedOutput = Convert(output);
			    if (onSuccess != null)
			        onSuccess(convertedOutput);
			}
		}


		/// <summary>
		/// Join request holding RoomId as field 1, JoinData as field 2 and IsDevRoom as field 3.
		/// These numbers differ from the ones used for the same names in the create messages.
		/// </summary>
		public class JoinRoomArgs : IUMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string __roomId;
			private System.Collections.Generic.List<KeyValue> __joinData;
			private bool __isDevRoom;
			public string RoomId
			{
				get { return __roomId; }
				set { __roomId = value; }
			}
			public System.Collections.Generic.List<KeyValue> JoinData
			{
				get { return __joinData; }
				set { __joinData = value; }
			}
			public bool IsDevRoom
			{
				get { return __isDevRoom; }
				set { __isDevRoom = value; }
			}


			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (RoomId != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(RoomId);
				}
				// As with RoomData, an empty JoinData list is indistinguishable from null on the
				// wire.
				if (JoinData != null && JoinData.Count > 0)
				{
					foreach (var element in JoinData)
					{
						if (element != null)
						{
							writer.WriteTag(2, UWireType.LengthDelimited);
							writer.WriteMessage(element, sizeCacheId);
						}
					}
				}
				if (IsDevRoom)
				{
					writer.WriteTag(3, UWireType.Varint);
					writer.WriteBool(IsDevRoom);
				}
			}


			/// <summary>
			/// Field numbers map to properties exactly as Serialize assigns them. A KeyValue sent
			/// under a varint wire type raises WrongWireTypeException instead of being skipped.
			/// </summary>
			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								RoomId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "RoomId");
							break;
						}
						case 2:
						{
							if (wt == UWireType.LengthDelimited)
								{if (JoinData == null) JoinData = new System.Collections.Generic.List<KeyValue>(); JoinData.Add(reader.ReadMessage(new KeyValue()));}
							else
								throw new WrongWireTypeException(2, "JoinData");
							break;
						}
						case 3:
						{
							if (wt == UWireType.Varint)
								IsDevRoom = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "IsDevRoom");
							break;
						}
					}
				}
			}


			/// <summary>
			/// Must follow the same null, empty and false checks as Serialize, or the length prefix
			/// written for this message would disagree with its body.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (RoomId != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(RoomId);
				}
				if (JoinData != null && JoinData.Count > 0)
				{
					foreach (var element in JoinData)
					{
						if (element != null)
						{
							size += UCodedSize.GetTagSize(2) + UCodedSize.GetMessageSize(element, sizeCacheId);
						}
					}
				}
				if (IsDevRoom)
				{
					size += UCodedSize.GetTagSize(3) + UCodedSize.GetBoolSize(IsDevRoom);
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		/// <summary>
		/// Join response holding JoinKey and a repeated list of PlayerIOAddress endpoints.
		/// </summary>
		public class JoinRoomOutput : IUMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string __joinKey;
			private System.Collections.Generic.List<UEncoding.PlayerIOAddress> __endpoints;
			public string JoinKey
			{
				get { return __joinKey; }
				set { __joinKey = value; }
			}
			public System.Collections.Generic.List<UEncoding.PlayerIOAddress> Endpoints
			{
				get { return __endpoints; }
				set { __endpoints = value; }
			}


			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (JoinKey != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(JoinKey);
				}
				if (Endpoints != null && Endpoints.Count > 0)
				{
					foreach (var element in Endpoints)
					{
						if (element != null)
						{
							writer.WriteTag(2, UWireType.LengthDelimited);
							writer.WriteMessage(element, sizeCacheId);
						}
					}
				}
			}


			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								JoinKey = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "JoinKey");
							break;
						}
						case 2:
						{
							// Each field-2 record becomes a new PlayerIOAddress appended in
							// arrival order, with the list created on first use.
							if (wt == UWireType.LengthDelimited)
								{if (Endpoints == null) Endpoints = new System.Collections.Generic.List<UEncoding.PlayerIOAddress>(); Endpoints.Add(reader.ReadMessage(new UEncoding.PlayerIOAddress()));}
							else
								throw new WrongWireTypeException(2, "Endpoints");
							break;
						}
					}
				}
			}


			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (JoinKey != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(JoinKey);
				}
				if (Endpoints != null && Endpoints.Count > 0)
				{
					foreach (var element in Endpoints)
					{
						if (element != null)
						{
							size += UCodedSize.GetTagSize(2) + UCodedSize.GetMessageSize(element, sizeCacheId);
						}
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		/// <summary>
		/// Address and port pair nested inside the join responses as a length-prefixed message.
		/// </summary>
		public class PlayerIOAddress : IUMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string __address;
			private int __port;
			public string Address
			{
				get { return __address; }
				set { __address = value; }
			}
			public int Port
			{
				get { return __port; }
				set { __port = value; }
			}


			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (Address != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(Address);
				}
				// Port 0 is left out, and a reader leaves an absent Port at 0, so zero round-trips
				// without costing any bytes.
				if (Port != 0)
				{
					writer.WriteTag(2, UWireType.Varint);
					writer.WriteInt32(Port);
				}
			}


			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								Address = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "Address");
							break;
						}
						case 2:
						{
							// A non-varint encoding for Port is rejected rather than coerced.
							if (wt == UWireType.Varint)
								Port = reader.ReadInt32();
							else
								throw new WrongWireTypeException(2, "Port");
							break;
						}
					}
				}
			}


			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (Address != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(Address);
				}
				// Under protobuf's varint encoding, port 300 takes 2 bytes (0xAC 0x02), so
				// together with its 1-byte tag this field adds 3 bytes.
				if (Port != 0)
				{
					size += UCodedSize.GetTagSize(2) + UCodedSize.GetInt32Size(Port);
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}

		}

		/// <summary>
		/// Join counterpart of CallCreateRoom, sending JoinRoomArgs under the number 24 and
		/// converting JoinRoomOutput.
		/// </summary>
		public abstract class CallJoinRoom<T>
		{

			public UEncoding Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			/// <summary>Sets: JoinRoomArgs.RoomId</summary>
			public string RoomId;
			/// <summary>Sets: JoinRoomArgs.JoinData</summary>
			public System.Collections.Generic.Dictionary<string, string> JoinData;
			/// <summary>Sets: JoinRoomArgs.IsDevRoom</summary>
			public bool IsDevRoom;
			public abstract T Convert(UEncoding.JoinRoomOutput output);
			/// <summary>
			/// Synchronous and independent of inUse; JoinData is converted fresh for each call.
			/// </summary>
			public T Call()
			{
			        return Convert(Channel.Call<
			        	UEncoding.JoinRoomArgs, 
			        	UEncoding.JoinRoomOutput,
			            PlayerIOError>(24, new UEncoding.JoinRoomArgs
			{
				RoomId = this.RoomId
				, JoinData = KeyValueConverter.Convert(this.JoinData)
				, IsDevRoom = this.IsDevRoom
			}));
			}
			/// <summary>
			/// Allowed once per instance, like the create caller; a second call throws before
			/// anything is sent.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
			    if (!inUse)
			    {
			        inUse = true;
			        this.onSuccess = onSuccess;
			        Channel.Call<UEncoding.JoinRoomArgs, 
			        	UEncoding.JoinRoomOutput,
			            PlayerIOError> (
			            	24, 
			            	new UEncoding.JoinRoomArgs
			{
				RoomId = this.RoomId
				, JoinData = KeyValueConverter.Convert(this.JoinData)
				, IsDevRoom = this.IsDevRoom
			},
			            new Callback<UEncoding.JoinRoomOutput>(success), 
			            onError);
			    }
			    else
			    {
			        throw new System.Exception("Caller already in use");
			    }
			}
			/// <summary>
			/// Runs Convert on the response before handing the converted result to the stored
			/// onSuccess callback, if one was given.
			/// </summary>
			private void success(UEncoding.JoinRoomOutput output)
			{
			    T convertedOutput = Convert(output);
			    if (onSuccess != null)
			        onSuccess(convertedOutput);
			}
		}


		/// <summary>
		/// Create-or-join request that combines the create fields with JoinData. Because RoomData
		/// (field 4) and JoinData (field 5) share the KeyValue type, only the field number keeps
		/// them apart on the wire.
		/// </summary>
		public class CreateJoinRoomArgs : IUMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string __roomId;
			private string __roomType;
			private bool __visible;
			private System.Collections.Generic.List<KeyValue> __roomData;
			private System.Collections.Generic.List<KeyValue> __joinData;
			private bool __isDevRoom;
			public string RoomId
			{
				get { return __roomId; }
				set { __roomId = value; }
			}
			public string RoomType
			{
				get { return __roomType; }
				set { __roomType = value; }
			}
			public bool Visible
			{
				get { return __visible; }
				set { __visible = value; }
			}
			public System.Collections.Generic.List<KeyValue> RoomData
			{
				get { return __roomData; }
				set { __roomData = value; }
			}
			public System.Collections.Generic.List<KeyValue> JoinData
			{
				get { return __joinData; }
				set { __joinData = value; }
			}
			public bool IsDevRoom
			{
				get { return __isDevRoom; }
				set { __isDevRoom = value; }
			}


			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (RoomId != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(RoomId);
				}
				if (RoomType != null)
				{
					writer.WriteTag(2, UWireType.LengthDelimited);
					writer.WriteString(RoomType);
				}
				if (Visible)
				{
					writer.WriteTag(3, UWireType.Varint);
					writer.WriteBool(Visible);
				}
				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (var element in RoomData)
					{
						if (element != null)
						{
							writer.WriteTag(4, UWireType.LengthDelimited);
							writer.WriteMessage(element, sizeCacheId);
						}
					}
				}
				if (JoinData != null && JoinData.Count > 0)
				{
					foreach (var element in JoinData)
					{
						if (element != null)
						{
							writer.WriteTag(5, UWireType.LengthDelimited);
							writer.WriteMessage(element, sizeCacheId);
						}
					}
				}
				// IsDevRoom is field 6 here but field 5 in CreateRoomArgs and field 3 in
				// JoinRoomArgs, so the field numbers cannot be shared between these classes.
				if (IsDevRoom)
				{
					writer.WriteTag(6, UWireType.Varint);
					writer.WriteBool(IsDevRoom);
				}
			}


			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								RoomId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "RoomId");
							break;
						}
						case 2:
						{
							if (wt == UWireType.LengthDelimited)
								RoomType = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "RoomType");
							break;
						}
						case 3:
						{
							if (wt == UWireType.Varint)
								Visible = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "Visible");
							break;
						}
						// Cases 4 and 5 differ only in which list they fill; swapping the numbers
						// would silently exchange room data and join data.
						case 4:
						{
							if (wt == UWireType.LengthDelimited)
								{if (RoomData == null) RoomData = new System.Collections.Generic.List<KeyValue>(); RoomData.Add(reader.ReadMessage(new KeyValue()));}
							else
								throw new WrongWireTypeException(4, "RoomData");
							break;
						}
						case 5:
						{
							if (wt == UWireType.LengthDelimited)
								{if (JoinData == null) JoinData = new System.Collections.Generic.List<KeyValue>(); JoinData.Add(reader.ReadMessage(new KeyValue()));}
							else
								throw new WrongWireTypeException(5, "JoinData");
							break;
						}
						case 6:
						{
							if (wt == UWireType.Varint)
								IsDevRoom = reader.ReadBool();
							else
								throw new WrongWireTypeException(6, "IsDevRoom");
							break;
						}
					}
				}
			}


			/// <summary>
			/// The same token is passed into each nested KeyValue size, so all elements are sized
			/// under the token that the later Serialize call uses.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (RoomId != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(RoomId);
				}
				if (RoomType != null)
				{
					size += UCodedSize.GetTagSize(2) + UCodedSize.GetStringSize(RoomType);
				}
				if (Visible)
				{
					size += UCodedSize.GetTagSize(3) + UCodedSize.GetBoolSize(Visible);
				}
				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (var element in RoomData)
					{
						if (element != null)
						{
							size += UCodedSize.GetTagSize(4) + UCodedSize.GetMessageSize(element, sizeCacheId);
						}
					}
				}
				if (JoinData != null && JoinData.Count > 0)
				{
					foreach (var element in JoinData)
					{
						if (element != null)
						{
							size += UCodedSize.GetTagSize(5) + UCodedSize.GetMessageSize(element, sizeCacheId);
						}
					}
				}
				if (IsDevRoom)
				{
					size += UCodedSize.GetTagSize(6) + UCodedSize.GetBoolSize(IsDevRoom);
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		/// <summary>
		/// Response to create-or-join, returning the RoomId as well as the JoinKey and Endpoints
		/// found in the plain join response.
		/// </summary>
		public class CreateJoinRoomOutput : IUMessage
		{
			private object cachedSizeId;
			private int cachedSize;
			private string __roomId;
			private string __joinKey;
			private System.Collections.Generic.List<UEncoding.PlayerIOAddress> __endpoints;
			public string RoomId
			{
				get { return __roomId; }
				set { __roomId = value; }
			}
			public string JoinKey
			{
				get { return __joinKey; }
				set { __joinKey = value; }
			}
			public System.Collections.Generic.List<UEncoding.PlayerIOAddress> Endpoints
			{
				get { return __endpoints; }
				set { __endpoints = value; }
			}


			public void Serialize(UCodedOutputStream writer, object sizeCacheId)
			{
				if (RoomId != null)
				{
					writer.WriteTag(1, UWireType.LengthDelimited);
					writer.WriteString(RoomId);
				}
				if (JoinKey != null)
				{
					writer.WriteTag(2, UWireType.LengthDelimited);
					writer.WriteString(JoinKey);
				}
				if (Endpoints != null && Endpoints.Count > 0)
				{
					foreach (var element in Endpoints)
					{
						if (element != null)
						{
							writer.WriteTag(3, UWireType.LengthDelimited);
							writer.WriteMessage(element, sizeCacheId);
						}
					}
				}
			}


			public void Deserialize(UCodedInputStream reader)
			{

				int field;
				UWireType wt;
				while (reader.ReadHeader(out field, out wt))
				{
					switch (field)
					{
						default:
							reader.Skip(field, wt);
							break;
						case 1:
						{
							if (wt == UWireType.LengthDelimited)
								RoomId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "RoomId");
							break;
						}
						case 2:
						{
							if (wt == UWireType.LengthDelimited)
								JoinKey = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "JoinKey");
							break;
						}
						case 3:
						{
							// Endpoints use field 3 here rather than field 2 as in JoinRoomOutput,
							// because RoomId takes field 1.
							if (wt == UWireType.LengthDelimited)
								{if (Endpoints == null) Endpoints = new System.Collections.Generic.List<UEncoding.PlayerIOAddress>(); Endpoints.Add(reader.ReadMessage(new UEncoding.PlayerIOAddress()));}
							else
								throw new WrongWireTypeException(3, "Endpoints");
							break;
						}
					}
				}
			}


			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
					return cachedSize;
				int size = 0;
				if (RoomId != null)
				{
					size += UCodedSize.GetTagSize(1) + UCodedSize.GetStringSize(RoomId);
				}
				if (JoinKey != null)
				{
					size += UCodedSize.GetTagSize(2) + UCodedSize.GetStringSize(JoinKey);
				}
				if (Endpoints != null && Endpoints.Count > 0)
				{
					foreach (var element in Endpoints)
					{
						if (element != null)
						{
							size += UCodedSize.GetTagSize(3) + UCodedSize.GetMessageSize(element, sizeCacheId);
						}
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		/// <summary>
		/// Caller for create-or-join, sending under the number 27 and taking both dictionaries from
		/// its public fields.
		/// </summary>
		public abstract class CallCreateJoinRoom<T>
		{

			public UEncoding Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			/// <summary>Sets: CreateJoinRoomArgs.RoomId</summary>
			public string RoomId;
			/// <summary>Sets: CreateJoinRoomArgs.RoomType</summary>
			public string RoomType;
			/// <summary>Sets: CreateJoinRoomArgs.Visible</summary>
			public bool Visible;
			/// <summary>Sets: CreateJoinRoomArgs.RoomData</summary>
			public System.Collections.Generic.Dictionary<string, string> RoomData;
			/// <summary>Sets: CreateJoinRoomArgs.JoinData</summary>
			public System.Collections.Generic.Dictionary<string, string> JoinData;
			/// <summary>Sets: CreateJoinRoomArgs.IsDevRoom</summary>
			public bool IsDevRoom;
			public abstract T Convert(UEncoding.CreateJoinRoomOutput output);
			public T Call()
			{
			        // Builds a fresh args message on every call, so the fields can be changed
			        // between synchronous calls on the same instance.
			        return Convert(Channel.Call<
			        	UEncoding.CreateJoinRoomArgs, 
			        	UEncoding.CreateJoinRoomOutput,
			            PlayerIOError>(27, new UEncoding.CreateJoinRoomArgs
			{
				RoomId = this.RoomId
				, RoomType = this.RoomType
				, Visible = this.Visible
				, RoomData = KeyValueConverter.Convert(this.RoomData)
				, JoinData = KeyValueConverter.Convert(this.JoinData)
				, IsDevRoom = this.IsDevRoom
			}));
			}
			/// <summary>
			/// Shares the one-shot inUse rule of the other callers: a second call on this instance
			/// throws "Caller already in use".
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
			    if (!inUse)
			    {
			        inUse = true;
			        this.onSuccess = onSuccess;
			        Channel.Call<UEncoding.CreateJoinRoomArgs, 
			        	UEncoding.CreateJoinRoomOutput,
			            PlayerIOError> (
			            	27, 
			            	new UEncoding.CreateJoinRoomArgs
			{
				RoomId = this.RoomId
				, RoomType = this.RoomType
				, Visible = this.Visible
				, RoomData = KeyValueConverter.Convert(this.RoomData)
				, JoinData = KeyValueConverter.Convert(this.JoinData)
				, IsDevRoom = this.IsDevRoom
			},
			            new Callback<UEncoding.CreateJoinRoomOutput>(success), 
			            onError);
			    }
			    else
			    {
			        throw new System.Exception("Caller already in use");
			    }
			}
			/// <summary>
			/// Converts and then notifies, as in the other callers, and only when the channel
			/// reports success.
			/// </summary>
			private void success(UEncoding.CreateJoinRoomOutput output)
			{
			    T convertedOutput = Convert(output);
			    if (onSuccess != null)
			        onSuccess(convertedOutput);
			}
		}

		public partial class ListRoomsInput : IUMessage
		{
			/// <summary>
			/// Token and size slots for the same size cache pattern the other messages use.
			/// </summary>
			private object cachedSizeId;
			private int cachedSize;
			private string __roomType;
			/// <summary>
			/// Uses the same KeyValue list type as RoomData and JoinData.
			/// </summary>
			private System.Collections.Generic.List<KeyValue> __searchCriteria;
			/// <summary>
			/// ResultLimit and ResultOffset are plain ints whose setters do no range checks; both
			/// default to 0.
			/// </summary>
			private int __resultLimit;
			private int __resultOffset;
			/// <summary>
			/// Defaults to false like the IsDevRoom flags on the other messages.
			/// </summary>
			private bool __onlyDevRooms;
			public string RoomType
			{
				get { return __roomType; }
				set { __roomType = value; }
			}
			public System.Collections.Generic.List<KeyValue> SearchCriteria
			{
				get { return __searchCriteria; }
				set { __searchCriteria = value; }
			}
			public int ResultLimit
			{
				get { return __resultLimit; }
				set { __resultLimit = value; }
			}
			public int ResultOffset
			{
				get { return __resultOffset; }
				set { __resultOffset = value; }
			}
			public bool OnlyDevRooms
			{
				get { return __onlyDevRooms; }
				set { __onlyDevRooms = value; }
			}
		}

	}
}
