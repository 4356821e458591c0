/*
 * Wraps Google.Protobuf's coded streams so that each message writes and reads itself field by
 * field and reports its encoded size. A message's Serialize writes tags and values through a
 * MessageWriter. WriteMessage first writes a nested message's length from CalculateSize, so
 * CalculateSize must give exactly the bytes Serialize then writes for the same sizeCacheId.
 * MessageReader walks tags with ReadHeader until it returns false, and reads a nested message by
 * taking its length-prefixed bytes and parsing them with a fresh reader. MessageSizer mirrors the
 * writer's encodings so those sizes can be computed before writing.
 */
using System.IO;
using Google.Protobuf;

namespace PlayerIOClient.Internal
{
	// The message runtime the messages call: one interface, a writer, a reader, sizes and the
	// wrong-wire-type exception. Tags, varints, lengths and wire types are Google.Protobuf's.
	public interface IMessage
	{
		/// <summary>
		/// WriteMessage and GetMessageSize hand CalculateSize the same sizeCacheId that Serialize
		/// receives, so one write uses one id throughout.
		/// </summary>
		void Serialize(MessageWriter writer, object sizeCacheId);
		void Deserialize(MessageReader reader);
		int CalculateSize(object sizeCacheId);
	}

	public class WrongWireTypeException : System.Exception
	{
		public WrongWireTypeException(int field, string name) : base("Wrong wire type for field " + field + " (" + name + ")") { }
	}

	public class MessageWriter
	{
		private readonly MemoryStream stream = new MemoryStream();
		private readonly CodedOutputStream output;

		public MessageWriter() { output = new CodedOutputStream(stream, true); }

		/// <summary>
		/// Flush pushes the coded stream's buffered bytes into the MemoryStream; without it the
		/// returned array would miss the unflushed tail.
		/// </summary>
		public byte[] ToArray() { output.Flush(); return stream.ToArray(); }

		public void WriteTag(int field, WireFormat.WireType type) { output.WriteTag(field, type); }
		public void WriteString(string value) { output.WriteString(value); }
		public void WriteBool(bool value) { output.WriteBool(value); }
		public void WriteInt32(int value) { output.WriteInt32(value); }
		public void WriteUInt32(uint value) { output.WriteUInt32(value); }
		public void WriteInt64(long value) { output.WriteInt64(value); }
		public void WriteFloat(float value) { output.WriteFloat(value); }
		public void WriteDouble(double value) { output.WriteDouble(value); }
		public void WriteBytes(byte[] value) { output.WriteBytes(ByteString.CopyFrom(value)); }

		public void WriteMessage(IMessage message, object sizeCacheId)
		{
			// The length prefix comes from CalculateSize, so if it disagrees with what Serialize
			// writes, the reader's length-delimited read takes the wrong bytes for this message
			// and everything after it.
			output.WriteLength(message.CalculateSize(sizeCacheId));
			message.Serialize(this, sizeCacheId);
		}
	}

	public class MessageReader
	{
		private readonly CodedInputStream input;

		public MessageReader(byte[] data) { input = new CodedInputStream(data); }

		public bool ReadHeader(out int field, out WireFormat.WireType type)
		{
			uint tag = input.ReadTag();
			field = WireFormat.GetTagFieldNumber(tag);
			type = WireFormat.GetTagWireType(tag);
			// ReadTag gives 0 at the end of the data, so a false result ends a field loop; field
			// and type are then 0 as well.
			return tag != 0;
		}

		public string ReadString() { return input.ReadString(); }
		public bool ReadBool() { return input.ReadBool(); }
		public int ReadInt32() { return input.ReadInt32(); }
		public uint ReadUInt32() { return input.ReadUInt32(); }
		public long ReadInt64() { return input.ReadInt64(); }
		public float ReadFloat() { return input.ReadFloat(); }
		public double ReadDouble() { return input.ReadDouble(); }
		public byte[] ReadBytes() { return input.ReadBytes().ToByteArray(); }

		public T ReadMessage<T>(T message) where T : IMessage
		{
			// Parsing the length-prefixed bytes with a separate reader makes the nested message
			// stop at its own length instead of the outer data's end; the instance passed in is
			// filled and returned.
			message.Deserialize(new MessageReader(ReadBytes()));
			return message;
		}

		/// <summary>
		/// SkipLastField skips the value that belongs to the tag ReadHeader read last, so this must
		/// come right after ReadHeader for that field.
		/// </summary>
		public void Skip(int field, WireFormat.WireType type) { input.SkipLastField(); }
	}

	public static class MessageSizer
	{
		public static int GetTagSize(int field) { return CodedOutputStream.ComputeTagSize(field); }
		public static int GetStringSize(string value) { return CodedOutputStream.ComputeStringSize(value); }
		/// <summary>
		/// A bool is one varint byte and floats and doubles are fixed 32- and 64-bit values, so
		/// these sizes never depend on the value.
		/// </summary>
		public static int GetBoolSize(bool value) { return 1; }
		public static int GetInt32Size(int value) { return CodedOutputStream.ComputeInt32Size(value); }
		public static int GetUInt32Size(uint value) { return CodedOutputStream.ComputeUInt32Size(value); }
		public static int GetInt64Size(long value) { return CodedOutputStream.ComputeInt64Size(value); }
		public static int GetFloatSize(float value) { return 4; }
		public static int GetDoubleSize(double value) { return 8; }
		/// <summary>
		/// Example: a 300-byte array needs a 2-byte varint length, giving 302.
		/// </summary>
		public static int GetBytesSize(byte[] value) { return CodedOutputStream.ComputeLengthSize(value.Length) + value.Length; }

		public static int GetMessageSize(IMessage message, object sizeCacheId)
		{
			int size = message.CalculateSize(sizeCacheId);
			// Counts the length prefix and the body but not the field's tag, which is sized
			// separately with GetTagSize.
			return CodedOutputStream.ComputeLengthSize(size) + size;
		}
	}
}
