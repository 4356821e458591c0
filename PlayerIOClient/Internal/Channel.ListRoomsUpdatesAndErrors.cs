/*
 * Defines the wire messages and caller objects for listing rooms, changing a room's player count
 * and closed flag, sending an error report, and sending room progress data over a Channel. Each
 * message writes its fields as numbered protobuf-style tags and leaves out nulls, empty lists and
 * default numbers or bools. Each reads its fields back in a loop that skips unknown field numbers
 * and throws WrongWireTypeException on a mismatched wire type. CalculateSize mirrors Serialize
 * field by field, caches its result per sizeCacheId object and passes that id down to nested
 * KeyValue, RoomInfo and PropertyValue messages. The caller classes copy their public fields into
 * a fresh input message, turning string dictionaries into KeyValue lists, and hand it to
 * Channel.Call with a fixed call number, either blocking or with callbacks.
 */
using PlayerIO = PlayerIOClient.Internal.Channel;
using AbstractMessage = PlayerIOClient.Internal.IMessage;
using WireType = Google.Protobuf.WireFormat.WireType;
using Converter = PlayerIOClient.Internal.Channel.KeyValueConverter;
using System;

namespace PlayerIOClient.Internal
{
	public abstract partial class Channel
	{
		#region Types
		public partial class ListRoomsInput : AbstractMessage
		{
			#region Serialize
			/// <summary>
			/// Writes fields in ascending number order, 1 through 5, and CalculateSize tests the
			/// same conditions in the same order, so the size it reports matches these bytes.
			/// Example: RoomType "x" with every other field at its default writes only tag 1 and
			/// the string, because ResultLimit 0, ResultOffset 0 and OnlyDevRooms false produce no
			/// bytes.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (RoomType != null)
				{
					// Strings and nested messages use LengthDelimited and ints and bools use
					// Varint, the same wire types Deserialize demands for each field number.
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(RoomType);
				}

				// An empty list writes nothing, just like null. Null entries are dropped, and each
				// remaining entry gets its own tag 2, so the field repeats once per criterion.
				if (SearchCriteria != null && SearchCriteria.Count > 0)
				{
					foreach (KeyValue value in SearchCriteria)
					{
						if (value != null)
						{
							writer.WriteTag(2, WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}

				// Zero is omitted, and Deserialize leaves the property at zero when the tag is
				// absent, so zero still round-trips.
				if (ResultLimit != default(int))
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteInt32(ResultLimit);
				}

				if (ResultOffset != default(int))
				{
					writer.WriteTag(4, WireType.Varint);
					writer.WriteInt32(ResultOffset);
				}

				if (OnlyDevRooms != default(bool))
				{
					writer.WriteTag(5, WireType.Varint);
					writer.WriteBool(OnlyDevRooms);
				}
			}

			#endregion
			#region Deserialize
			/// <summary>
			/// Reads into the existing instance without clearing it. Scalar fields take the last
			/// occurrence on the wire, and SearchCriteria entries are appended to any list already
			/// present, so a fresh instance is needed to get exactly what was sent.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				// ReadHeader returning false ends the loop. No field is required, so any field
				// absent from the input keeps whatever value the instance already had.
				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch (fieldNumber)
					{
						case 1:
							// A known field number with the wrong wire type aborts the whole read
							// by throwing, unlike an unknown number, which is skipped.
							if (wireType == WireType.LengthDelimited)
							{
								RoomType = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(1, "RoomType");
							}
							break;
						case 2:
							if (wireType == WireType.LengthDelimited)
							{
								// The list is created lazily, so a message with no field 2 leaves
								// SearchCriteria null rather than empty.
								if (SearchCriteria == null) SearchCriteria = new System.Collections.Generic.List<KeyValue>();
								// Each field 2 occurrence is one nested KeyValue, read into a new
								// instance and appended in wire order.
								SearchCriteria.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
							}
							else
							{
								throw new WrongWireTypeException(2, "SearchCriteria");
							}
							break;
						case 3:
							if (wireType == WireType.Varint)
							{
								ResultLimit = reader.ReadInt32();
							}
							else
							{
								throw new WrongWireTypeException(3, "ResultLimit");
							}
							break;
						case 4:
							if (wireType == WireType.Varint)
							{
								ResultOffset = reader.ReadInt32();
							}
							else
							{
								throw new WrongWireTypeException(4, "ResultOffset");
							}
							break;
						case 5:
							if (wireType == WireType.Varint)
							{
								OnlyDevRooms = reader.ReadBool();
							}
							else
							{
								throw new WrongWireTypeException(5, "OnlyDevRooms");
							}
							break;
						default:
							// Unknown field numbers are consumed according to their wire type and
							// ignored, so input carrying extra fields still parses.
							reader.Skip(fieldNumber, wireType);
							break;
					}
				}
			}

			#endregion
			#region CalculateSize
			/// <summary>
			/// Returns the cached total when called again with the same sizeCacheId object. == on
			/// object compares references, so only a new id object forces a recount, and fields
			/// changed after sizing under the same id are not reflected. A null id matches the
			/// initial null cachedSizeId and returns the stored cachedSize without computing.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				if (RoomType != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(RoomType);
				}

				if (SearchCriteria != null && SearchCriteria.Count > 0)
				{
					foreach (KeyValue value in SearchCriteria)
					{
						if (value != null)
						{
							// The same sizeCacheId is handed to each nested KeyValue so that its
							// own cache is tied to this sizing pass.
							size += MessageSizer.GetTagSize(2) + MessageSizer.GetMessageSize(value, sizeCacheId);
						}
					}
				}

				if (ResultLimit != default(int))
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetInt32Size(ResultLimit);
				}

				if (ResultOffset != default(int))
				{
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetInt32Size(ResultOffset);
				}

				if (OnlyDevRooms != default(bool))
				{
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetBoolSize(OnlyDevRooms);
				}

				// The id and size are stored only after the full sum is computed, so a sizing that
				// throws partway leaves the previous cache untouched.
				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Response that carries the matched rooms as repeated field 1. With no rooms the encoded
		/// message is empty, and Deserialize then leaves Rooms null.
		/// </summary>
		public class ListRoomsOutput : AbstractMessage
		{
			#region Properties
			/// <summary>
			/// Paired with cachedSize, records which sizeCacheId object the last CalculateSize
			/// result belongs to. It starts null.
			/// </summary>
			private object cachedSizeId;
			private int cachedSize;
			public System.Collections.Generic.List<PlayerIO.RoomInfo> Rooms { get; set; }
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Rooms != null && Rooms.Count > 0)
				{
					foreach (PlayerIO.RoomInfo value in Rooms)
					{
						if (value != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
			}

			#endregion
			#region Deserialize
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch (fieldNumber)
					{
						case 1:
							if (wireType == WireType.LengthDelimited)
							{
								if (Rooms == null) Rooms = new System.Collections.Generic.List<PlayerIO.RoomInfo>();
								// Each field 1 is a nested RoomInfo, read into a new instance and
								// appended in the order received.
								Rooms.Add(reader.ReadMessage<PlayerIO.RoomInfo>(new PlayerIO.RoomInfo()));
							}
							else
							{
								throw new WrongWireTypeException(1, "Rooms");
							}
							break;
						default:
							reader.Skip(fieldNumber, wireType);
							break;
					}
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				if (Rooms != null && Rooms.Count > 0)
				{
					foreach (PlayerIO.RoomInfo value in Rooms)
					{
						if (value != null)
						{
							size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(value, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// One room in a list result: Id and RoomType strings as fields 1 and 2, OnlineUsers as
		/// varint field 3, and RoomData as repeated KeyValue field 4.
		/// </summary>
		public class RoomInfo : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			public string Id { get; set; }
			public string RoomType { get; set; }
			public int OnlineUsers { get; set; }
			public System.Collections.Generic.List<KeyValue> RoomData { get; set; }
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Id != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Id);
				}

				if (RoomType != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(RoomType);
				}

				// An OnlineUsers of 0 is not written and reads back as 0.
				if (OnlineUsers != default(int))
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteInt32(OnlineUsers);
				}

				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (KeyValue value in RoomData)
					{
						if (value != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
			}

			#endregion
			#region Deserialize
			/// <summary>
			/// Follows the same pattern as the other readers. A second field 1 or 2 replaces the
			/// first, while field 4 entries accumulate in RoomData.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch (fieldNumber)
					{
						case 1:
							if (wireType == WireType.LengthDelimited)
							{
								Id = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(1, "Id");
							}
							break;
						case 2:
							if (wireType == WireType.LengthDelimited)
							{
								RoomType = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(2, "RoomType");
							}
							break;
						case 3:
							if (wireType == WireType.Varint)
							{
								OnlineUsers = reader.ReadInt32();
							}
							else
							{
								throw new WrongWireTypeException(3, "OnlineUsers");
							}
							break;
						case 4:
							if (wireType == WireType.LengthDelimited)
							{
								if (RoomData == null) RoomData = new System.Collections.Generic.List<KeyValue>();
								RoomData.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
							}
							else
							{
								throw new WrongWireTypeException(4, "RoomData");
							}
							break;
						default:
							reader.Skip(fieldNumber, wireType);
							break;
					}
				}
			}

			#endregion
			#region CalculateSize
			/// <summary>
			/// RoomData entries are sized with the caller's sizeCacheId, so a RoomInfo nested in
			/// ListRoomsOutput shares the outer pass's cache key.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				if (Id != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Id);
				}

				if (RoomType != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(RoomType);
				}

				if (OnlineUsers != default(int))
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetInt32Size(OnlineUsers);
				}

				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (KeyValue value in RoomData)
					{
						if (value != null)
						{
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetMessageSize(value, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		#endregion
		#region List
		/// <summary>
		/// Base for list-room requests. The subclass's Convert builds the result type T from the
		/// raw ListRoomsOutput, and Channel and the query fields must be set before either call
		/// method runs.
		/// </summary>
		public abstract class ListRoomsCaller<T>
		{
			public PlayerIO Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			public string RoomType;
			/// <summary>
			/// Kept as a string dictionary here and turned into the KeyValue list of ListRoomsInput
			/// by Converter.Convert each time a call is made.
			/// </summary>
			public System.Collections.Generic.Dictionary<string, string> SearchCriteria;
			public int ResultLimit;
			public int ResultOffset;
			public bool OnlyDevRooms;

			public abstract T Convert(ListRoomsOutput output);

			/// <summary>
			/// Blocking form. A new ListRoomsInput is built from the current field values, sent
			/// with call number 30, and the returned output goes straight to Convert. No exception
			/// is caught here.
			/// </summary>
			public T Call()
			{
				return Convert(Channel.Call<ListRoomsInput, ListRoomsOutput, PlayerIOError>(30, new ListRoomsInput
				{
					RoomType = RoomType,
					SearchCriteria = Converter.Convert(SearchCriteria),
					ResultLimit = ResultLimit,
					ResultOffset = ResultOffset,
					OnlyDevRooms = OnlyDevRooms
				}));
			}

			/// <summary>
			/// inUse is set before the request is sent, and this class only ever sets it to true. A
			/// second CallAsync on the same instance therefore throws, even after the first has
			/// completed, while the blocking Call never checks it.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				// The user's callback is stored because Channel receives the private success
				// method instead, which converts the output first.
				this.onSuccess = onSuccess;
				// onError goes to Channel unchanged, so error results bypass Convert.
				Channel.Call<ListRoomsInput, ListRoomsOutput, PlayerIOError>(30, new ListRoomsInput
				{
					RoomType = RoomType,
					SearchCriteria = Converter.Convert(SearchCriteria),
					ResultLimit = ResultLimit,
					ResultOffset = ResultOffset,
					OnlyDevRooms = OnlyDevRooms
				}, new Callback<ListRoomsOutput>(success), onError);
			}

			/// <summary>
			/// Convert runs before the null check, so the output is converted even when no success
			/// callback was given, and an exception from Convert stops onSuccess from running.
			/// </summary>
			private void success(ListRoomsOutput output)
			{
				T result = Convert(output);
				if (onSuccess != null)
				{
					onSuccess(result);
				}
			}
		}
		#endregion
		#region Change
		/// <summary>
		/// Request with a room id string as field 1, a player count as field 2 and a closed flag as
		/// field 3. NewPlayerCount 0 and Closed false are left off the wire and read back as those
		/// defaults.
		/// </summary>
		public class ChangePrimitiveInput : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			public string ExtendedRoomId { get; set; }
			public int NewPlayerCount { get; set; }
			public bool Closed { get; set; }
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (ExtendedRoomId != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(ExtendedRoomId);
				}

				if (NewPlayerCount != default(int))
				{
					writer.WriteTag(2, WireType.Varint);
					writer.WriteInt32(NewPlayerCount);
				}

				if (Closed != default(bool))
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteBool(Closed);
				}
			}

			#endregion
			#region Deserialize
			/// <summary>
			/// Fields 1 to 3 throw on a wrong wire type. Any other number is skipped, and repeated
			/// scalars keep the last value read.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch (fieldNumber)
					{
						case 1:
							if (wireType == WireType.LengthDelimited)
							{
								ExtendedRoomId = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(1, "ExtendedRoomId");
							}
							break;
						case 2:
							if (wireType == WireType.Varint)
							{
								NewPlayerCount = reader.ReadInt32();
							}
							else
							{
								throw new WrongWireTypeException(2, "NewPlayerCount");
							}
							break;
						case 3:
							if (wireType == WireType.Varint)
							{
								Closed = reader.ReadBool();
							}
							else
							{
								throw new WrongWireTypeException(3, "Closed");
							}
							break;
						default:
							reader.Skip(fieldNumber, wireType);
							break;
					}
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				if (ExtendedRoomId != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(ExtendedRoomId);
				}

				if (NewPlayerCount != default(int))
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(NewPlayerCount);
				}

				if (Closed != default(bool))
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(Closed);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Empty response. Serialize writes nothing, Deserialize discards every field, and
		/// CalculateSize only ever reports 0.
		/// </summary>
		public class ChangePrimitiveOutput : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
			}

			#endregion
			#region Deserialize
			/// <summary>
			/// Every header read is skipped, so any payload is accepted and consumed to its end.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					reader.Skip(fieldNumber, wireType);
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Caller that sends a ChangePrimitiveInput with call number 40. The response has no
		/// content, so the success callback takes no arguments and only signals completion.
		/// </summary>
		public class ChangePrimitive
		{
			public PlayerIO Channel;

			bool inUse;
			Callback onSuccess;

			public string ExtendedRoomId;
			public int NewPlayerCount;
			public bool Closed;

			/// <summary>
			/// The ChangePrimitiveOutput returned by Channel.Call is discarded.
			/// </summary>
			public void Call()
			{
				Channel.Call<ChangePrimitiveInput, ChangePrimitiveOutput, PlayerIOError>(40, new ChangePrimitiveInput
				{
					ExtendedRoomId = ExtendedRoomId,
					NewPlayerCount = NewPlayerCount,
					Closed = Closed
				});
			}

			/// <summary>
			/// Same single-use rule as ListRoomsCaller.CallAsync: inUse is only ever set to true,
			/// so a second call on this instance throws.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<ChangePrimitiveInput, ChangePrimitiveOutput, PlayerIOError>(40, new ChangePrimitiveInput
				{
					ExtendedRoomId = ExtendedRoomId,
					NewPlayerCount = NewPlayerCount,
					Closed = Closed
				}, new Callback<ChangePrimitiveOutput>(success), onError);
			}

			/// <summary>
			/// The output is ignored because ChangePrimitiveOutput has no fields. The parameterless
			/// callback runs only if one was given.
			/// </summary>
			void success(ChangePrimitiveOutput output)
			{
				if (onSuccess != null)
				{
					onSuccess();
				}
			}
		}
		#endregion
		#region Write Error
		/// <summary>
		/// Error report with four optional strings as fields 1 to 4 and repeated KeyValue ExtraData
		/// as field 5. Each string is written only when it is not null.
		/// </summary>
		public class WriteErrorInput : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			public string Source { get; set; }
			public string Error { get; set; }
			public string Details { get; set; }
			public string Stacktrace { get; set; }
			public System.Collections.Generic.List<KeyValue> ExtraData { get; set; }
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (Source != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Source);
				}

				if (Error != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Error);
				}

				if (Details != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(Details);
				}

				if (Stacktrace != null)
				{
					writer.WriteTag(4, WireType.LengthDelimited);
					writer.WriteString(Stacktrace);
				}

				// Each ExtraData entry gets its own tag 5. Null entries are dropped here and in
				// CalculateSize alike, so the size and the written bytes stay in step.
				if (ExtraData != null && ExtraData.Count > 0)
				{
					foreach (KeyValue value in ExtraData)
					{
						if (value != null)
						{
							writer.WriteTag(5, WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
			}

			#endregion
			#region Deserialize
			/// <summary>
			/// Strings read for fields 1 to 4 replace any earlier value, while ExtraData entries
			/// are appended to an existing list.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch (fieldNumber)
					{
						case 1:
							if (wireType == WireType.LengthDelimited)
							{
								Source = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(1, "Source");
							}
							break;
						case 2:
							if (wireType == WireType.LengthDelimited)
							{
								Error = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(2, "Error");
							}
							break;
						case 3:
							if (wireType == WireType.LengthDelimited)
							{
								Details = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(3, "Details");
							}
							break;
						case 4:
							if (wireType == WireType.LengthDelimited)
							{
								Stacktrace = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(4, "Stacktrace");
							}
							break;
						case 5:
							if (wireType == WireType.LengthDelimited)
							{
								if (ExtraData == null) ExtraData = new System.Collections.Generic.List<KeyValue>();
								ExtraData.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
							}
							else
							{
								throw new WrongWireTypeException(5, "ExtraData");
							}
							break;
						default:
							reader.Skip(fieldNumber, wireType);
							break;
					}
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				if (Source != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Source);
				}

				if (Error != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Error);
				}

				if (Details != null)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(Details);
				}

				if (Stacktrace != null)
				{
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(Stacktrace);
				}

				if (ExtraData != null && ExtraData.Count > 0)
				{
					foreach (KeyValue value in ExtraData)
					{
						if (value != null)
						{
							size += MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(value, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Empty acknowledgement that behaves like ChangePrimitiveOutput: it writes nothing, skips
		/// every field it reads and sizes to 0.
		/// </summary>
		public class WriteErrorOutput : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
			}

			#endregion
			#region Deserialize
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					reader.Skip(fieldNumber, wireType);
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Caller that sends a WriteErrorInput with call number 50. ExtraData is a string
		/// dictionary, converted to KeyValue entries on every call.
		/// </summary>
		public class WriteError
		{
			public PlayerIO Channel;

			bool inUse;
			Callback onSuccess;

			public string Source;
			public string Error;
			public string Details;
			public string Stacktrace;
			public System.Collections.Generic.Dictionary<string, string> ExtraData;

			/// <summary>
			/// Blocking send. The empty WriteErrorOutput is dropped.
			/// </summary>
			public void Call()
			{
				Channel.Call<WriteErrorInput, WriteErrorOutput, PlayerIOError>(50, new WriteErrorInput
				{
					Source = Source,
					Error = Error,
					Details = Details,
					Stacktrace = Stacktrace,
					ExtraData = Converter.Convert(ExtraData)
				});
			}

			/// <summary>
			/// Throws on a second use of the instance. onError goes straight to Channel, and
			/// success is routed through the private success method.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<WriteErrorInput, WriteErrorOutput, PlayerIOError>(50, new WriteErrorInput
				{
					Source = Source,
					Error = Error,
					Details = Details,
					Stacktrace = Stacktrace,
					ExtraData = Converter.Convert(ExtraData)
				}, new Callback<WriteErrorOutput>(success), onError);
			}

			void success(WriteErrorOutput output)
			{
				if (onSuccess != null)
				{
					onSuccess();
				}
			}
		}
		#endregion
		#region Progress
		/// <summary>
		/// Request with a room id as field 1, an int Visible as field 2 and repeated KeyValue
		/// RoomData as field 3.
		/// </summary>
		public class ProgressInput : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			public string ExtendedRoomId { get; set; }
			public int Visible { get; set; }
			public System.Collections.Generic.List<KeyValue> RoomData { get; set; }
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (ExtendedRoomId != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(ExtendedRoomId);
				}

				// Visible is an int, not a bool. It is written as a varint and left out when it is
				// 0.
				if (Visible != default(int))
				{
					writer.WriteTag(2, WireType.Varint);
					writer.WriteInt32(Visible);
				}

				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (KeyValue value in RoomData)
					{
						if (value != null)
						{
							writer.WriteTag(3, WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
			}

			#endregion
			#region Deserialize
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch (fieldNumber)
					{
						case 1:
							if (wireType == WireType.LengthDelimited)
							{
								ExtendedRoomId = reader.ReadString();
							}
							else
							{
								throw new WrongWireTypeException(1, "ExtendedRoomId");
							}
							break;
						case 2:
							if (wireType == WireType.Varint)
							{
								Visible = reader.ReadInt32();
							}
							else
							{
								throw new WrongWireTypeException(2, "Visible");
							}
							break;
						case 3:
							if (wireType == WireType.LengthDelimited)
							{
								if (RoomData == null) RoomData = new System.Collections.Generic.List<KeyValue>();
								RoomData.Add(reader.ReadMessage<KeyValue>(new KeyValue()));
							}
							else
							{
								throw new WrongWireTypeException(3, "RoomData");
							}
							break;
						default:
							reader.Skip(fieldNumber, wireType);
							break;
					}
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				if (ExtendedRoomId != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(ExtendedRoomId);
				}

				if (Visible != default(int))
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(Visible);
				}

				if (RoomData != null && RoomData.Count > 0)
				{
					foreach (KeyValue value in RoomData)
					{
						if (value != null)
						{
							size += MessageSizer.GetTagSize(3) + MessageSizer.GetMessageSize(value, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Empty response. Any fields received are read and skipped, and its size is 0.
		/// </summary>
		public class ProgressOutput : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			#endregion
			#region Serialize
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
			}

			#endregion
			#region Deserialize
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;

				while (reader.ReadHeader(out fieldNumber, out wireType))
				{
					reader.Skip(fieldNumber, wireType);
				}
			}

			#endregion
			#region CalculateSize
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId)
				{
					return cachedSize;
				}

				int size = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = size;

				return size;
			}
			#endregion
		}
		/// <summary>
		/// Caller that sends a ProgressInput with call number 53. The RoomData dictionary is read
		/// at call time, so edits made to it between calls are included in the next request.
		/// </summary>
		public class ProgressPrimitive
		{
			public PlayerIO Channel;

			bool inUse;
			Callback onSuccess;

			public string ExtendedRoomId;
			public int Visible;
			public System.Collections.Generic.Dictionary<string, string> RoomData;

			public void Call()
			{
				Channel.Call<ProgressInput, ProgressOutput, PlayerIOError>(53, new ProgressInput
				{
					ExtendedRoomId = ExtendedRoomId,
					Visible = Visible,
					RoomData = Converter.Convert(RoomData)
				});
			}

			/// <summary>
			/// Single use like the other callers. The success callback takes no arguments because
			/// ProgressOutput carries nothing.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<ProgressInput, ProgressOutput, PlayerIOError>(53, new ProgressInput
				{
					ExtendedRoomId = ExtendedRoomId,
					Visible = Visible,
					RoomData = Converter.Convert(RoomData)
				}, new Callback<ProgressOutput>(success), onError);
			}

			void success(ProgressOutput output)
			{
				if (onSuccess != null)
				{
					onSuccess();
				}
			}
		}
		#endregion
		#region List Output
		public partial class LoadPlayerObjectCallCallerArguments : AbstractMessage
		{
			#region Properties
			private object cachedSizeId;
			private int cachedSize;
			/// <summary>
			/// Each entry is a nested PropertyValue message, so the sizeCacheId passed to Serialize
			/// also reaches every entry.
			/// </summary>
			public System.Collections.Generic.List<PropertyValue> Objects { get; set; }
			/// <summary>
			/// A false value is not written, so on the wire it cannot be told apart from an absent
			/// field.
			/// </summary>
			public bool LoadExisting { get; set; }
			#endregion
			#region Serialize
			/// <summary>
			/// Objects entries are written first as repeated field 1, skipping nulls. LoadExisting follows
			/// as field 2 and is written only when true.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				// An empty Objects list writes the same bytes as a null one.
				if (Objects != null && Objects.Count > 0)
				{
					foreach (PropertyValue value in Objects)
					{
						if (value != null)
						{
							writer.WriteTag(1, WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}

				if (LoadExisting != default(bool))
				{
					writer.WriteTag(2, WireType.Varint);
					writer.WriteBool(LoadExisting);
				}
			}
			#endregion
		}
		#endregion
	}
}
