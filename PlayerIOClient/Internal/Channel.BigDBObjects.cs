/*
 * Defines protobuf-style messages for loading player objects, plus a caller that sends them over
 * the channel. Requests carry a list of PropertyValue entries and a LoadExisting flag. Responses
 * carry ObjectMessage entries. Property values nest recursively: PropertyValueMessage holds
 * ArrayValue and PropertyChangeMessage entries, and each of those holds another
 * PropertyValueMessage. Every message writes tag-prefixed fields in field-number order and skips
 * default values. Deserialize reads headers in a switch, and CalculateSize counts the same fields
 * Serialize writes, memoizing the result per sizeCacheId object. LoadPlayerObjectCallCaller<T>
 * sends these messages as call 82 through a Channel and converts the result into T.
 */
using PlayerIOSerializer = PlayerIOClient.Internal.Channel;
using PlayerIOWriter = PlayerIOClient.Internal.MessageWriter;
using PlayerIOReader = PlayerIOClient.Internal.MessageReader;
using PlayerIOSize = PlayerIOClient.Internal.MessageSizer;
using WireType = Google.Protobuf.WireFormat.WireType;
using ObjectId = PlayerIOClient.Internal.Channel.ObjectOperation;
using PlayerObject = PlayerIOClient.Internal.Channel.ObjectMessage;
using PropertyValueType = PlayerIOClient.Internal.Channel.PropertyValueMessage;
using PropertyDefinition = PlayerIOClient.Internal.Channel.PropertyChangeMessage;
using System.Collections.Generic;

namespace PlayerIOClient.Internal {


	public abstract partial class Channel {

		

		

		public partial class LoadPlayerObjectCallCallerArguments : PlayerIOClient.Internal.IMessage {

			/// <summary>
			/// Reads fields until ReadHeader reports no more. A field whose number is known but
			/// whose wire type is unexpected throws WrongWireTypeException instead of being
			/// skipped.
			/// </summary>
			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.LengthDelimited) {
								// The list is created only when the first entry arrives, so
								// Objects stays null if none come. Entries are appended to any
								// list already present, in wire order.
								if(Objects == null) Objects = new List<PropertyValue>();
Objects.Add(reader.ReadMessage<PropertyValue>(new PropertyValue()));
								continue;
							} else {throw new WrongWireTypeException(1, "Objects"); }

							
						

							case 2:
							if(wType == WireType.Varint) {
								LoadExisting = reader.ReadBool();
								continue;
							} else {throw new WrongWireTypeException(2, "LoadExisting"); }

							

					// Unknown field numbers are skipped so a message with extra fields still
					// parses. The break leaves only the switch, and the while loop goes on to the
					// next header.
					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			/// <summary>
			/// Returns the body length by counting exactly what is emitted: each non-null Objects
			/// entry, and LoadExisting only when true. A second call with the same sizeCacheId
			/// object returns the stored number even if fields changed in between; a different id
			/// object forces a recount.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int valueSize = 0;
				if (Objects != null && Objects.Count > 0) {foreach (PropertyValue val in Objects) {if(val != null){
// Each element is counted with its own tag, because repeated message fields are written as one
// tagged entry per element. Null entries add nothing.
valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetMessageSize(val, sizeCacheId);
				}}}
				// False is the default and is left off the wire, so a reader leaves LoadExisting
				// false when the field is absent. In protobuf encoding, true with field number 2
				// costs one tag byte plus one value byte, 2 bytes in all.
				if (LoadExisting != false) {
					valueSize += PlayerIOSize.GetTagSize(2) + PlayerIOSize.GetBoolSize(LoadExisting);
				}

				// Storing the id and size together lets the next call with the same id return
				// early at the check at the top.
				cachedSizeId = sizeCacheId; cachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// Names a stored object by Table and Key and carries a list of property entries.
		/// PropertyDefinition is an alias for PropertyChangeMessage.
		/// </summary>
		public class PropertyValue : PlayerIOClient.Internal.IMessage {
			
#region Members
private string mTable;
public string Table {
				get { return mTable; }
				set {
					mTable = value;
				}
			}
			
			private string mKey;
			public string Key {
				get { return mKey; }
				set {
					mKey = value;
				}
			}
			
			private System.Collections.Generic.List<PropertyDefinition> mProperties;
			public System.Collections.Generic.List<PropertyDefinition> Properties {
				get { return mProperties; }
				set {
					mProperties = value;
				}
			}
#endregion
			

			/// <summary>
			/// Size cache for CalculateSize: the id object used last and the size computed for it.
			/// </summary>
			object mCachedSizeId; 	int mCachedSize;

			/// <summary>
			/// Writes Table (tag 1), Key (tag 2) and each non-null property (tag 3). A null string
			/// is omitted, but an empty string is still written with its tag. Nested messages are
			/// written with the same sizeCacheId that CalculateSize receives.
			/// </summary>
			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				if (Table != null) {
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Table);
				}
				if (Key != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Key);
				}
				if (Properties != null && Properties.Count > 0) {foreach (PropertyDefinition val in Properties) {
					if(val != null){
writer.WriteTag(3, WireType.LengthDelimited);
						writer.WriteMessage(val,sizeCacheId);
					}
				}
			}

			}

			/// <summary>
			/// If a string tag repeats, each occurrence overwrites the last, so the final one wins.
			/// Property entries accumulate instead.
			/// </summary>
			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.LengthDelimited) {
								Table = reader.ReadString();
								continue;
							} else {throw new WrongWireTypeException(1, "Table"); }

							
						

							case 2:
							if(wType == WireType.LengthDelimited) {
								Key = reader.ReadString();
								continue;
							} else {throw new WrongWireTypeException(2, "Key"); }

							
						

							case 3:
							if(wType == WireType.LengthDelimited) {
								if(Properties == null) Properties = new List<PropertyDefinition>();
Properties.Add(reader.ReadMessage<PropertyDefinition>(new PropertyDefinition()));
								continue;
							} else {throw new WrongWireTypeException(3, "Properties"); }

							

					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			/// <summary>
			/// Must apply the same null and emptiness checks as Serialize so the count matches the
			/// bytes written. An object with everything null gives 0.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (mCachedSizeId == sizeCacheId) return mCachedSize;
				int valueSize = 0;
				if (Table != null) {
					valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetStringSize(Table);
				}
				if (Key != null) {
					valueSize += PlayerIOSize.GetTagSize(2) + PlayerIOSize.GetStringSize(Key);
				}
				if (Properties != null && Properties.Count > 0) {foreach (PropertyDefinition val in Properties) {if(val != null){
valueSize += PlayerIOSize.GetTagSize(3) + PlayerIOSize.GetMessageSize(val, sizeCacheId);
				}}}

				mCachedSizeId = sizeCacheId; mCachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// A named property: Name under tag 1 and a nested PropertyValueMessage under tag 2,
		/// referred to through the PropertyValueType alias.
		/// </summary>
		public class PropertyChangeMessage : PlayerIOClient.Internal.IMessage {
			
#region Members
private string mName;
public string Name {
				get { return mName; }
				set {
					mName = value;
				}
			}
			
			private PropertyValueType mValue;
			public PropertyValueType Value {
				get { return mValue; }
				set {
					mValue = value;
				}
			}
#endregion
			

			object mCachedSizeId; 	int mCachedSize;

			/// <summary>
			/// Value is written as a nested length-delimited message. A property with a null Value
			/// carries only its name.
			/// </summary>
			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				if (Name != null) {
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Name);
				}
				if (Value != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteMessage(Value,sizeCacheId);
				}

			}

			/// <summary>
			/// Tag 2 builds a fresh PropertyValueMessage and replaces any previous Value, so a
			/// repeated tag 2 keeps only the last one.
			/// </summary>
			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.LengthDelimited) {
								Name = reader.ReadString();
								continue;
							} else {throw new WrongWireTypeException(1, "Name"); }

							
						

							case 2:
							if(wType == WireType.LengthDelimited) {
								Value = reader.ReadMessage<PropertyValueType>(new PropertyValueType());
								continue;
							} else {throw new WrongWireTypeException(2, "Value"); }

							

					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			/// <summary>
			/// Example: with Name and Value both null, no branch adds anything and the size is 0.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (mCachedSizeId == sizeCacheId) return mCachedSize;
				int valueSize = 0;
				if (Name != null) {
					valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetStringSize(Name);
				}
				if (Value != null) {
					valueSize += PlayerIOSize.GetTagSize(2) + PlayerIOSize.GetMessageSize(Value, sizeCacheId);
				}

				mCachedSizeId = sizeCacheId; mCachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// Union-like value: ValueType names the kind, and each payload type has its own field
		/// number from 2 to 12. Nothing here ties the populated payload to ValueType, so several
		/// payloads can be set at once and every non-default one is written. Array and object
		/// entries each nest another PropertyValueMessage, so values can nest to any depth.
		/// </summary>
		public class PropertyValueMessage : PlayerIOClient.Internal.IMessage {
			
#region Members
/// <summary>
/// Null is the starting value and also the value that keeps field 1 off the wire.
/// </summary>
private ValueType mValueType = ValueType.Null;
public ValueType ValueType {
				get { return mValueType; }
				set {
					mValueType = value;
				}
			}
			
			private string mString;
			public string String {
				get { return mString; }
				set {
					mString = value;
				}
			}
			
			private int mInt;
			public int Int {
				get { return mInt; }
				set {
					mInt = value;
				}
			}
			
			private uint mUInt;
			public uint UInt {
				get { return mUInt; }
				set {
					mUInt = value;
				}
			}
			
			private long mLong;
			public long Long {
				get { return mLong; }
				set {
					mLong = value;
				}
			}
			
			private bool mBool;
			public bool Bool {
				get { return mBool; }
				set {
					mBool = value;
				}
			}
			
			private float mFloat;
			public float Float {
				get { return mFloat; }
				set {
					mFloat = value;
				}
			}
			
			private double mDouble;
			public double Double {
				get { return mDouble; }
				set {
					mDouble = value;
				}
			}
			
			private byte[] mByteArray;
			public byte[] ByteArray {
				get { return mByteArray; }
				set {
					mByteArray = value;
				}
			}
			
			/// <summary>
			/// DateTime is a long written as a plain varint under tag 10, the same way as Long. No
			/// conversion to a date type happens here.
			/// </summary>
			private long mDateTime;
			public long DateTime {
				get { return mDateTime; }
				set {
					mDateTime = value;
				}
			}
			
			private System.Collections.Generic.List<ArrayValue> mArrayProperties;
			public System.Collections.Generic.List<ArrayValue> ArrayProperties {
				get { return mArrayProperties; }
				set {
					mArrayProperties = value;
				}
			}
			
			private System.Collections.Generic.List<PropertyDefinition> mObjectProperties;
			public System.Collections.Generic.List<PropertyDefinition> ObjectProperties {
				get { return mObjectProperties; }
				set {
					mObjectProperties = value;
				}
			}
#endregion
			
			

			object mCachedSizeId; 	int mCachedSize;

			/// <summary>
			/// Each scalar is written only when it differs from its default, so a zero, false or
			/// 0.0 payload writes no field and reads back as the same default. Example: a non-Null
			/// ValueType with Int = 0 emits only tag 1, and Deserialize then leaves Int at 0.
			/// </summary>
			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				if (ValueType != ValueType.Null) {
					writer.WriteTag(1, WireType.Varint);
					writer.WriteInt32((int) ValueType);
				}
				if (String != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(String);
				}
				if (Int != 0) {
					writer.WriteTag(3, WireType.Varint);
					writer.WriteInt32(Int);
				}
				if (UInt != 0) {
					writer.WriteTag(4, WireType.Varint);
					writer.WriteUInt32(UInt);
				}
				if (Long != 0) {
					writer.WriteTag(5, WireType.Varint);
					writer.WriteInt64(Long);
				}
				if (Bool != false) {
					writer.WriteTag(6, WireType.Varint);
					writer.WriteBool(Bool);
				}
				// C# treats -0f as equal to 0f, so negative zero is not written and reads back as
				// positive zero. NaN compares unequal to 0f, so it is written. Double below
				// behaves the same way.
				if (Float != 0f) {
					writer.WriteTag(7, WireType.Fixed32);
					writer.WriteFloat(Float);
				}
				if (Double != 0d) {
					writer.WriteTag(8, WireType.Fixed64);
					writer.WriteDouble(Double);
				}
				// An empty but non-null array is still written, as a tag plus a zero length; a
				// null array writes nothing.
				if (ByteArray != null) {
					writer.WriteTag(9, WireType.LengthDelimited);
					writer.WriteBytes(ByteArray);
				}
				if (DateTime != 0) {
					writer.WriteTag(10, WireType.Varint);
					writer.WriteInt64(DateTime);
				}
				// Each array element gets its own tag 11, and null elements are dropped. Positions
				// in the list can therefore shift, but each ArrayValue carries its own Index.
				if (ArrayProperties != null && ArrayProperties.Count > 0) {foreach (ArrayValue val in ArrayProperties) {
					if(val != null){
writer.WriteTag(11, WireType.LengthDelimited);
						writer.WriteMessage(val,sizeCacheId);
					}
				}
			}
				if (ObjectProperties != null && ObjectProperties.Count > 0) {foreach (PropertyDefinition val in ObjectProperties) {
					if(val != null){
writer.WriteTag(12, WireType.LengthDelimited);
						writer.WriteMessage(val,sizeCacheId);
					}
				}
			}

			}

			/// <summary>
			/// Expected wire types per field: Varint for 1, 3 to 6 and 10, Fixed32 for 7, Fixed64
			/// for 8, and LengthDelimited for strings, bytes and nested messages.
			/// </summary>
			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.Varint) {
								// The cast to the enum does not validate the number, so an
								// undefined value is kept as that number.
								ValueType = (ValueType) reader.ReadInt32();
								continue;
							} else {throw new WrongWireTypeException(1, "ValueType"); }

							
						

							case 2:
							if(wType == WireType.LengthDelimited) {
								String = reader.ReadString();
								continue;
							} else {throw new WrongWireTypeException(2, "String"); }

							
						

							case 3:
							if(wType == WireType.Varint) {
								Int = reader.ReadInt32();
								continue;
							} else {throw new WrongWireTypeException(3, "Int"); }

							
						

							case 4:
							if(wType == WireType.Varint) {
								UInt = reader.ReadUInt32();
								continue;
							} else {throw new WrongWireTypeException(4, "UInt"); }

							
						

							case 5:
							if(wType == WireType.Varint) {
								Long = reader.ReadInt64();
								continue;
							} else {throw new WrongWireTypeException(5, "Long"); }

							
						

							case 6:
							if(wType == WireType.Varint) {
								Bool = reader.ReadBool();
								continue;
							} else {throw new WrongWireTypeException(6, "Bool"); }

							
						

							case 7:
							if(wType == WireType.Fixed32) {
								Float = reader.ReadFloat();
								continue;
							} else {throw new WrongWireTypeException(7, "Float"); }

							
						

							case 8:
							if(wType == WireType.Fixed64) {
								Double = reader.ReadDouble();
								continue;
							} else {throw new WrongWireTypeException(8, "Double"); }

							
						

							case 9:
							if(wType == WireType.LengthDelimited) {
								ByteArray = reader.ReadBytes();
								continue;
							} else {throw new WrongWireTypeException(9, "ByteArray"); }

							
						

							case 10:
							if(wType == WireType.Varint) {
								DateTime = reader.ReadInt64();
								continue;
							} else {throw new WrongWireTypeException(10, "DateTime"); }

							
						

							case 11:
							if(wType == WireType.LengthDelimited) {
								if(ArrayProperties == null) ArrayProperties = new List<ArrayValue>();
ArrayProperties.Add(reader.ReadMessage<ArrayValue>(new ArrayValue()));
								continue;
							} else {throw new WrongWireTypeException(11, "ArrayProperties"); }

							
						

							case 12:
							if(wType == WireType.LengthDelimited) {
								if(ObjectProperties == null) ObjectProperties = new List<PropertyDefinition>();
ObjectProperties.Add(reader.ReadMessage<PropertyDefinition>(new PropertyDefinition()));
								continue;
							} else {throw new WrongWireTypeException(12, "ObjectProperties"); }

							

					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			/// <summary>
			/// Float and Double are counted through GetFloatSize and GetDoubleSize, matching the
			/// fixed-width wire types Serialize uses for them. All other checks mirror Serialize.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (mCachedSizeId == sizeCacheId) return mCachedSize;
				int valueSize = 0;
				if (ValueType != ValueType.Null) {
					valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetInt32Size((int)ValueType);
				}
				if (String != null) {
					valueSize += PlayerIOSize.GetTagSize(2) + PlayerIOSize.GetStringSize(String);
				}
				if (Int != 0) {
					valueSize += PlayerIOSize.GetTagSize(3) + PlayerIOSize.GetInt32Size(Int);
				}
				if (UInt != 0) {
					valueSize += PlayerIOSize.GetTagSize(4) + PlayerIOSize.GetUInt32Size(UInt);
				}
				if (Long != 0) {
					valueSize += PlayerIOSize.GetTagSize(5) + PlayerIOSize.GetInt64Size(Long);
				}
				if (Bool != false) {
					valueSize += PlayerIOSize.GetTagSize(6) + PlayerIOSize.GetBoolSize(Bool);
				}
				if (Float != 0f) {
					valueSize += PlayerIOSize.GetTagSize(7) + PlayerIOSize.GetFloatSize(Float);
				}
				if (Double != 0d) {
					valueSize += PlayerIOSize.GetTagSize(8) + PlayerIOSize.GetDoubleSize(Double);
				}
				if (ByteArray != null) {
					valueSize += PlayerIOSize.GetTagSize(9) + PlayerIOSize.GetBytesSize(ByteArray);
				}
				if (DateTime != 0) {
					valueSize += PlayerIOSize.GetTagSize(10) + PlayerIOSize.GetInt64Size(DateTime);
				}
				if (ArrayProperties != null && ArrayProperties.Count > 0) {foreach (ArrayValue val in ArrayProperties) {if(val != null){
valueSize += PlayerIOSize.GetTagSize(11) + PlayerIOSize.GetMessageSize(val, sizeCacheId);
				}}}
				if (ObjectProperties != null && ObjectProperties.Count > 0) {foreach (PropertyDefinition val in ObjectProperties) {if(val != null){
valueSize += PlayerIOSize.GetTagSize(12) + PlayerIOSize.GetMessageSize(val, sizeCacheId);
				}}}

				mCachedSizeId = sizeCacheId; mCachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// One array slot: Index (tag 1) and its value (tag 2). Index 0 is the default, so slot 0
		/// never writes its index and still reads back as 0.
		/// </summary>
		public class ArrayValue : PlayerIOClient.Internal.IMessage {
			
#region Members
private int mIndex;
public int Index {
				get { return mIndex; }
				set {
					mIndex = value;
				}
			}
			
			private PropertyValueType mValue;
			public PropertyValueType Value {
				get { return mValue; }
				set {
					mValue = value;
				}
			}
#endregion
			
			

			object mCachedSizeId; 	int mCachedSize;

			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				// Any non-zero index is written, negative ones included.
				if (Index != 0) {
					writer.WriteTag(1, WireType.Varint);
					writer.WriteInt32(Index);
				}
				if (Value != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteMessage(Value,sizeCacheId);
				}

			}

			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.Varint) {
								Index = reader.ReadInt32();
								continue;
							} else {throw new WrongWireTypeException(1, "Index"); }

							
						

							case 2:
							if(wType == WireType.LengthDelimited) {
								Value = reader.ReadMessage<PropertyValueType>(new PropertyValueType());
								continue;
							} else {throw new WrongWireTypeException(2, "Value"); }

							

					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			public int CalculateSize(object sizeCacheId) {
				if (mCachedSizeId == sizeCacheId) return mCachedSize;
				int valueSize = 0;
				if (Index != 0) {
					valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetInt32Size(Index);
				}
				if (Value != null) {
					valueSize += PlayerIOSize.GetTagSize(2) + PlayerIOSize.GetMessageSize(Value, sizeCacheId);
				}

				mCachedSizeId = sizeCacheId; mCachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// Response body: a list of ObjectMessage entries under tag 1, referred to through the
		/// PlayerObject alias.
		/// </summary>
		public class LoadPlayerObjectCallCallerResult : PlayerIOClient.Internal.IMessage {
			
#region Members
private System.Collections.Generic.List<PlayerObject> mObjects;
public System.Collections.Generic.List<PlayerObject> Objects {
				get { return mObjects; }
				set {
					mObjects = value;
				}
			}
#endregion
			

			object mCachedSizeId; 	int mCachedSize;

			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				// A null list and an empty list both write nothing, so both read back as a null
				// Objects.
				if (Objects != null && Objects.Count > 0) {foreach (PlayerObject val in Objects) {
					if(val != null){
writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteMessage(val,sizeCacheId);
					}
				}
			}

			}

			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.LengthDelimited) {
								if(Objects == null) Objects = new List<PlayerObject>();
Objects.Add(reader.ReadMessage<PlayerObject>(new PlayerObject()));
								continue;
							} else {throw new WrongWireTypeException(1, "Objects"); }

							

					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			public int CalculateSize(object sizeCacheId) {
				if (mCachedSizeId == sizeCacheId) return mCachedSize;
				int valueSize = 0;
				if (Objects != null && Objects.Count > 0) {foreach (PlayerObject val in Objects) {if(val != null){
valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetMessageSize(val, sizeCacheId);
				}}}

				mCachedSizeId = sizeCacheId; mCachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// A stored object as returned: Key (tag 1), Version string (tag 2), property entries (tag
		/// 3) and an unsigned Creator (tag 4). A zero Creator is omitted.
		/// </summary>
		public class ObjectMessage : PlayerIOClient.Internal.IMessage {
			
#region Members
private string mKey;
public string Key {
				get { return mKey; }
				set {
					mKey = value;
				}
			}
			
			private string mVersion;
			public string Version {
				get { return mVersion; }
				set {
					mVersion = value;
				}
			}
			
			private System.Collections.Generic.List<PropertyDefinition> mProperties;
			public System.Collections.Generic.List<PropertyDefinition> Properties {
				get { return mProperties; }
				set {
					mProperties = value;
				}
			}
			
			private uint mCreator;
			public uint Creator {
				get { return mCreator; }
				set {
					mCreator = value;
				}
			}
#endregion
			

			object mCachedSizeId; 	int mCachedSize;

			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				if (Key != null) {
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Key);
				}
				if (Version != null) {
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Version);
				}
				if (Properties != null && Properties.Count > 0) {foreach (PropertyDefinition val in Properties) {
					if(val != null){
writer.WriteTag(3, WireType.LengthDelimited);
						writer.WriteMessage(val,sizeCacheId);
					}
				}
			}
				if (Creator != 0) {
					writer.WriteTag(4, WireType.Varint);
					writer.WriteUInt32(Creator);
				}

			}

			/// <summary>
			/// Property entries are appended to any existing list; Key, Version and Creator take
			/// the last value seen.
			/// </summary>
			public void Deserialize(PlayerIOReader reader) {
				
				int tagNo; WireType wType;
				while (reader.ReadHeader(out tagNo, out wType)) {
					
					switch (tagNo) {
					

							case 1:
							if(wType == WireType.LengthDelimited) {
								Key = reader.ReadString();
								continue;
							} else {throw new WrongWireTypeException(1, "Key"); }

							
						

							case 2:
							if(wType == WireType.LengthDelimited) {
								Version = reader.ReadString();
								continue;
							} else {throw new WrongWireTypeException(2, "Version"); }

							
						

							case 3:
							if(wType == WireType.LengthDelimited) {
								if(Properties == null) Properties = new List<PropertyDefinition>();
Properties.Add(reader.ReadMessage<PropertyDefinition>(new PropertyDefinition()));
								continue;
							} else {throw new WrongWireTypeException(3, "Properties"); }

							
						

							case 4:
							if(wType == WireType.Varint) {
								Creator = reader.ReadUInt32();
								continue;
							} else {throw new WrongWireTypeException(4, "Creator"); }

							

					default:
						reader.Skip(tagNo, wType);
						break;
					}
				}
				

			}


			

			/// <summary>
			/// Example: with only Creator set to a non-zero value, the size is its tag size plus
			/// its varint size.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (mCachedSizeId == sizeCacheId) return mCachedSize;
				int valueSize = 0;
				if (Key != null) {
					valueSize += PlayerIOSize.GetTagSize(1) + PlayerIOSize.GetStringSize(Key);
				}
				if (Version != null) {
					valueSize += PlayerIOSize.GetTagSize(2) + PlayerIOSize.GetStringSize(Version);
				}
				if (Properties != null && Properties.Count > 0) {foreach (PropertyDefinition val in Properties) {if(val != null){
valueSize += PlayerIOSize.GetTagSize(3) + PlayerIOSize.GetMessageSize(val, sizeCacheId);
				}}}
				if (Creator != 0) {
					valueSize += PlayerIOSize.GetTagSize(4) + PlayerIOSize.GetUInt32Size(Creator);
				}

				mCachedSizeId = sizeCacheId; mCachedSize = valueSize;
				return valueSize;
			}

		}






		/// <summary>
		/// Wraps call number 82. Subclasses supply Convert, which turns the result message into T.
		/// Channel, Objects and LoadExisting are public fields read when a call starts, so they
		/// must be set first.
		/// </summary>
		public abstract class LoadPlayerObjectCallCaller<T> {

			/// <summary>
			/// If this is null, both Call and CallAsync throw NullReferenceException when they call
			/// into it.
			/// </summary>
			public PlayerIOSerializer Channel;
			private bool inUse;
			private Callback<T> onSuccess;
			public System.Collections.Generic.List<PropertyValue> Objects;
			public bool LoadExisting;

			public abstract T Convert(LoadPlayerObjectCallCallerResult output);

			/// <summary>
			/// Uses the Channel.Call overload without callbacks and passes its result straight
			/// through Convert. It neither checks nor sets inUse, so it can run any number of
			/// times.
			/// </summary>
			public T Call() {
				return Convert(Channel.Call<LoadPlayerObjectCallCallerArguments, LoadPlayerObjectCallCallerResult, PlayerIOError>(82, new LoadPlayerObjectCallCallerArguments{Objects = Objects, LoadExisting = LoadExisting}));
			}

			/// <summary>
			/// inUse is set here and is not cleared anywhere in this class, so each instance
			/// accepts one CallAsync; a second call throws before any request is sent. onError goes
			/// directly to Channel.Call, so errors never pass through Convert.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (inUse) {
					throw new System.Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<LoadPlayerObjectCallCallerArguments, LoadPlayerObjectCallCallerResult, PlayerIOError>(82, new LoadPlayerObjectCallCallerArguments{Objects = Objects, LoadExisting = LoadExisting}, new Callback<LoadPlayerObjectCallCallerResult>(success), onError);
			}

			/// <summary>
			/// Convert runs even when no success callback was given. If Convert throws, onSuccess
			/// is not invoked.
			/// </summary>
			private void success(LoadPlayerObjectCallCallerResult output) {
				T result = Convert(output);
				if (onSuccess != null) {
					onSuccess(result);
				}
			}

		}






		public partial class LoadRawMessage : PlayerIOClient.Internal.IMessage {
			
#region Members
/// <summary>
/// Kept in an internal field that the same assembly can reach directly; ObjectIds reads and writes
/// this same field.
/// </summary>
internal System.Collections.Generic.List<ObjectId> innerList;
public System.Collections.Generic.List<ObjectId> ObjectIds {
				get { return innerList; }
				set {
					innerList = value;
				}
			}
#endregion
			

			/// <summary>
			/// Size cache slots: the id object last used and the size stored for it.
			/// </summary>
			private object cachedSizeId; 	private int cachedSize;

			/// <summary>
			/// Writes each non-null entry (ObjectOperation, via the ObjectId alias) as its own tag
			/// 1 message. A null or empty list writes nothing.
			/// </summary>
			public void Serialize(PlayerIOWriter writer, object sizeCacheId) {
				
				if (ObjectIds != null && ObjectIds.Count > 0) {foreach (ObjectId val in ObjectIds) {
					if(val != null){
writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteMessage(val,sizeCacheId);
					}
				}
			}

			}

		}
	}
}
