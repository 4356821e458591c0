using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using PlayerIOClient;
using PlayerIOClient.Internal;
using System.Security.Authentication;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
	public abstract partial class Channel
	{
		// Nested Types
		public partial class identifier579 : IMessage
		{
			// Methods
			public void Deserialize(MessageReader reader)
			{
				// This message has no known fields, so every field read is skipped. Extra fields
				// from the other side are therefore accepted, not rejected.
				int fieldNumber;
				WireType wireType;
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					reader.Skip(fieldNumber, wireType);
				}
			}
			/// <summary>
			/// The size is always zero, because Serialize for this type is empty on this side of
			/// the partial class.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				// The token is compared by reference, not by value. A pass that sizes a whole
				// message tree passes one token, so each nested message is measured once and
				// reused. A field changed after sizing under the same token is not seen until a
				// new token is passed.
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				// The token is stored even for a zero size, so a repeat call under the same token
				// takes the early return.
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		public class identifier580 : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			private Channel.OneScoreValue oneScore;
			
			// Properties
			public Channel.OneScoreValue identifier581
			{
				get {
					return this.oneScore;
				}
				set {
					this.oneScore = value;
				}
			}
			
			// Methods
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				// A null score writes no bytes. On reading, the property then stays null rather
				// than holding an empty message.
				if(identifier581 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteMessage(identifier581, sizeCacheId);
				}
			}
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					if(fieldNumber == 1)
					{
						// A field 1 with any wire type other than length-delimited throws instead
						// of being skipped, so a type mismatch fails loudly.
						if(wireType == WireType.LengthDelimited)
							identifier581 = reader.ReadMessage<Channel.OneScoreValue>(new Channel.OneScoreValue());
						else
							throw new WrongWireTypeException(1, "OneScore");
					}
					else
						reader.Skip(fieldNumber, wireType);
				}
			}
			public int CalculateSize(object sizeCacheId)
			{
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				if(identifier581 != null)
				{
					// This condition must match the one in Serialize. If it did not, the length
					// prefix written for this message by its parent would disagree with the bytes
					// that follow.
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(identifier581, sizeCacheId);
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Base for typed callers of method 360, which sends an empty request. Subclasses supply
		/// Convert to turn the reply into T.
		/// </summary>
		public abstract class identifier582<T>
		{
			// Fields
			public Channel Channel;
			private bool inUse;
			private Callback<T> onSuccess;
			
			// Methods
			public abstract T Convert(Channel.identifier580 output);
			/// <summary>
			/// The blocking path never reads or sets inUse, so it can run any number of times on
			/// one instance, even while an async call is pending.
			/// </summary>
			public T Call()
			{
				return this.Convert(this.Channel.Call<Channel.identifier579, Channel.identifier580, PlayerIOError>(360, new Channel.identifier579()));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				// Nothing in this class clears inUse. Once CallAsync has started, a second
				// CallAsync on the same instance throws.
				if(!this.inUse)
				{
					this.inUse = true;
					this.onSuccess = onSuccess;
					// The channel gets this.success, not the caller's callback, so that Convert
					// runs before the caller sees anything.
					this.Channel.Call<Channel.identifier579, Channel.identifier580, PlayerIOError>(360, new Channel.identifier579(), this.success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			private void success(Channel.identifier580 output)
			{
				// Convert runs even when onSuccess is null. Any exception it throws surfaces in
				// the channel's success path, not in onError.
				T obj = this.Convert(output);
				if(this.onSuccess != null)
					this.onSuccess.Invoke(obj);
			}
		}
		/// <summary>
		/// Request for method 400, built by identifier597. Fields 1 to 6 are written in ascending
		/// order.
		/// </summary>
		public class identifier583 : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			private string gameId;
			private string usernameOrEmail;
			private string password;
			private List<string> playerInsightSegments;
			private string clientApi;
			private List<Channel.KeyValue> clientInfo;
			
			// Properties
			public string identifier584
			{
				get {
					return this.gameId;
				}
				set {
					this.gameId = value;
				}
			}
			public string identifier585
			{
				get {
					return this.usernameOrEmail;
				}
				set {
					this.usernameOrEmail = value;
				}
			}
			public string identifier586
			{
				get {
					return this.password;
				}
				set {
					this.password = value;
				}
			}
			public List<string> identifier587
			{
				get {
					return this.playerInsightSegments;
				}
				set {
					this.playerInsightSegments = value;
				}
			}
			public string identifier588
			{
				get {
					return this.clientApi;
				}
				set {
					this.clientApi = value;
				}
			}
			public List<Channel.KeyValue> identifier589
			{
				get {
					return this.clientInfo;
				}
				set {
					this.clientInfo = value;
				}
			}
			
			// Methods
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if(identifier584 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier584);
				}
				if(identifier585 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier585);
				}
				if(identifier586 != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(identifier586);
				}
				// Each list element is written as its own field 4 entry. Null elements are
				// dropped, so a list of three with one null sends two entries and reads back as
				// two.
				if(identifier587 != null && identifier587.Count > 0)
				{
					foreach(string segment in identifier587)
					{
						if(segment != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteString(segment);
						}
					}
				}
				if(identifier588 != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(identifier588);
				}
				// Same rule as field 4: one field 6 entry per non-null element, each carrying its
				// own nested size.
				if(identifier589 != null && identifier589.Count > 0)
				{
					foreach(Channel.KeyValue info in identifier589)
					{
						if(info != null)
						{
							writer.WriteTag(6, WireType.LengthDelimited);
							writer.WriteMessage(info, sizeCacheId);
						}
					}
				}
			}
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch(fieldNumber)
					{
					case 1:
						if(wireType == WireType.LengthDelimited)
							identifier584 = reader.ReadString();
						else
							throw new WrongWireTypeException(1, "GameId");
						break;
					case 2:
						if(wireType == WireType.LengthDelimited)
							identifier585 = reader.ReadString();
						else
							throw new WrongWireTypeException(2, "UsernameOrEmail");
						break;
					case 3:
						if(wireType == WireType.LengthDelimited)
							identifier586 = reader.ReadString();
						else
							throw new WrongWireTypeException(3, "Password");
						break;
					case 4:
						if(wireType == WireType.LengthDelimited)
						{
							// The list is created only when the first entry arrives. A request
							// with no field 4 reads back with a null list, not an empty one.
							if(identifier587 == null)
								identifier587 = new List<string>();
							// Entries are appended in wire order, so repeated fields read back in
							// the order they were written.
							identifier587.Add(reader.ReadString());
							break;
						}
						throw new WrongWireTypeException(4, "PlayerInsightSegments");
					case 5:
						if(wireType == WireType.LengthDelimited)
							identifier588 = reader.ReadString();
						else
							throw new WrongWireTypeException(5, "ClientAPI");
						break;
					case 6:
						if(wireType == WireType.LengthDelimited)
						{
							if(identifier589 == null)
								identifier589 = new List<Channel.KeyValue>();
							identifier589.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							break;
						}
						throw new WrongWireTypeException(6, "ClientInfo");
					default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			/// <summary>
			/// Each branch here must use the same null and count tests as Serialize. For example, a
			/// segments list of three with one null adds exactly two tag-plus-string terms,
			/// matching the two entries written.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				if(identifier584 != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier584);
				}
				if(identifier585 != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier585);
				}
				if(identifier586 != null)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(identifier586);
				}
				if(identifier587 != null && identifier587.Count > 0)
				{
					foreach(string segment in identifier587)
					{
						if(segment != null)
						{
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment);
						}
					}
				}
				if(identifier588 != null)
				{
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier588);
				}
				if(identifier589 != null && identifier589.Count > 0)
				{
					foreach(Channel.KeyValue info in identifier589)
					{
						if(info != null)
						{
							size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
						}
					}
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Reply to method 400. Field 3 is a varint; the rest are length-delimited strings, except
		/// field 6, which is a nested message.
		/// </summary>
		public class identifier590 : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			private string token;
			private string userId;
			private bool showBranding;
			private string gameFSRedirectMap;
			private string partnerId;
			private Channel.PlayerInsightState playerInsightState;
			
			// Properties
			public string identifier591
			{
				get {
					return this.token;
				}
				set {
					this.token = value;
				}
			}
			public string identifier592
			{
				get {
					return this.userId;
				}
				set {
					this.userId = value;
				}
			}
			public bool identifier593
			{
				get {
					return this.showBranding;
				}
				set {
					this.showBranding = value;
				}
			}
			public string identifier594
			{
				get {
					return this.gameFSRedirectMap;
				}
				set {
					this.gameFSRedirectMap = value;
				}
			}
			public string identifier595
			{
				get {
					return this.partnerId;
				}
				set {
					this.partnerId = value;
				}
			}
			public Channel.PlayerInsightState identifier596
			{
				get {
					return this.playerInsightState;
				}
				set {
					this.playerInsightState = value;
				}
			}
			
			// Methods
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if(identifier591 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier591);
				}
				if(identifier592 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier592);
				}
				// False is never written. A missing field 3 reads back as the default false, so
				// both cases look the same to the receiver.
				if(identifier593)
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteBool(identifier593);
				}
				if(identifier594 != null)
				{
					writer.WriteTag(4, WireType.LengthDelimited);
					writer.WriteString(identifier594);
				}
				if(identifier595 != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(identifier595);
				}
				if(identifier596 != null)
				{
					writer.WriteTag(6, WireType.LengthDelimited);
					writer.WriteMessage(identifier596, sizeCacheId);
				}
			}
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch(fieldNumber)
					{
					case 1:
						if(wireType == WireType.LengthDelimited)
							identifier591 = reader.ReadString();
						else
							throw new WrongWireTypeException(1, "Token");
						break;
					case 2:
						if(wireType == WireType.LengthDelimited)
							identifier592 = reader.ReadString();
						else
							throw new WrongWireTypeException(2, "UserId");
						break;
					case 3:
						// A bool must arrive as a varint. A length-delimited field 3 throws rather
						// than being coerced.
						if(wireType == WireType.Varint)
							identifier593 = reader.ReadBool();
						else
							throw new WrongWireTypeException(3, "ShowBranding");
						break;
					case 4:
						if(wireType == WireType.LengthDelimited)
							identifier594 = reader.ReadString();
						else
							throw new WrongWireTypeException(4, "GameFSRedirectMap");
						break;
					case 5:
						if(wireType == WireType.LengthDelimited)
							identifier595 = reader.ReadString();
						else
							throw new WrongWireTypeException(5, "PartnerId");
						break;
					case 6:
						if(wireType == WireType.LengthDelimited)
							identifier596 = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
						else
							throw new WrongWireTypeException(6, "PlayerInsightState");
						break;
					default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			public int CalculateSize(object sizeCacheId)
			{
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				if(identifier591 != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier591);
				}
				if(identifier592 != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier592);
				}
				// This test mirrors the true-only rule in Serialize. Sizing a false value would
				// overstate the length by the tag and bool bytes.
				if(identifier593)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(identifier593);
				}
				if(identifier594 != null)
				{
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier594);
				}
				if(identifier595 != null)
				{
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier595);
				}
				if(identifier596 != null)
				{
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(identifier596, sizeCacheId);
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Typed caller for method 400. The public fields are copied into a fresh request on every
		/// call, so changing them later affects only later calls.
		/// </summary>
		public abstract class identifier597<T>
		{
			// Fields
			public Channel Channel;
			private bool inUse;
			private Callback<T> onSuccess;
			public string GameId;
			public string UsernameOrEmail;
			public string Password;
			public List<string> PlayerInsightSegments;
			public string ClientAPI;
			/// <summary>
			/// The dictionary form is turned into the repeated field 6 messages by
			/// KeyValueConverter.Convert when each request is built.
			/// </summary>
			public Dictionary<string, string> ClientInfo;
			
			// Methods
			public abstract T Convert(Channel.identifier590 output);
			public T Call()
			{
				// The segments list is assigned by reference, not copied. Changing it before the
				// request is serialized changes what is sent.
				return this.Convert(this.Channel.Call<Channel.identifier583, Channel.identifier590, PlayerIOError>(400, new Channel.identifier583 { identifier584 = this.GameId, identifier585 = this.UsernameOrEmail, identifier586 = this.Password, identifier587 = this.PlayerInsightSegments, identifier588 = this.ClientAPI, identifier589 = KeyValueConverter.Convert(this.ClientInfo)}));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if(!this.inUse)
				{
					this.inUse = true;
					this.onSuccess = onSuccess;
					Channel channel = this.Channel;
					// Method 400 is also hard-coded in Call. Both paths must use the same number.
					int method = 400;
					Channel.identifier583 args = new Channel.identifier583();
					args.identifier584 = this.GameId;
					args.identifier585 = this.UsernameOrEmail;
					args.identifier586 = this.Password;
					args.identifier587 = this.PlayerInsightSegments;
					args.identifier588 = this.ClientAPI;
					args.identifier589 = KeyValueConverter.Convert(this.ClientInfo);
					channel.Call<Channel.identifier583, Channel.identifier590, PlayerIOError>(method, args, this.success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			private void success(Channel.identifier590 output)
			{
				T obj = this.Convert(output);
				if(this.onSuccess != null)
					this.onSuccess.Invoke(obj);
			}
		}
		/// <summary>
		/// Registration request. Field numbers are not contiguous in write order: 6 and 7 are
		/// written before the repeated field 5.
		/// </summary>
		public class identifier598 : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			private string gameId;
			private string username;
			private string password;
			private string email;
			private string captchaKey;
			private string captchaValue;
			private List<Channel.KeyValue> extraData;
			private string partnerId;
			private List<string> playerInsightSegments;
			private string clientApi;
			private List<Channel.KeyValue> clientInfo;
			
			// Properties
			public string identifier599
			{
				get {
					return this.gameId;
				}
				set {
					this.gameId = value;
				}
			}
			public string identifier600
			{
				get {
					return this.username;
				}
				set {
					this.username = value;
				}
			}
			public string identifier601
			{
				get {
					return this.password;
				}
				set {
					this.password = value;
				}
			}
			public string identifier602
			{
				get {
					return this.email;
				}
				set {
					this.email = value;
				}
			}
			public string identifier603
			{
				get {
					return this.captchaKey;
				}
				set {
					this.captchaKey = value;
				}
			}
			public string identifier604
			{
				get {
					return this.captchaValue;
				}
				set {
					this.captchaValue = value;
				}
			}
			public List<Channel.KeyValue> identifier605
			{
				get {
					return this.extraData;
				}
				set {
					this.extraData = value;
				}
			}
			public string identifier606
			{
				get {
					return this.partnerId;
				}
				set {
					this.partnerId = value;
				}
			}
			public List<string> identifier607
			{
				get {
					return this.playerInsightSegments;
				}
				set {
					this.playerInsightSegments = value;
				}
			}
			public string identifier608
			{
				get {
					return this.clientApi;
				}
				set {
					this.clientApi = value;
				}
			}
			public List<Channel.KeyValue> identifier609
			{
				get {
					return this.clientInfo;
				}
				set {
					this.clientInfo = value;
				}
			}
			
			// Methods
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if(identifier599 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier599);
				}
				if(identifier600 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier600);
				}
				if(identifier601 != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(identifier601);
				}
				if(identifier602 != null)
				{
					writer.WriteTag(4, WireType.LengthDelimited);
					writer.WriteString(identifier602);
				}
				// Tag 6 comes before tag 5 here. Readers match on field number, not position, so
				// the order affects the bytes but not the decoded result.
				if(identifier603 != null)
				{
					writer.WriteTag(6, WireType.LengthDelimited);
					writer.WriteString(identifier603);
				}
				if(identifier604 != null)
				{
					writer.WriteTag(7, WireType.LengthDelimited);
					writer.WriteString(identifier604);
				}
				// Extra data follows the repeated rule: one field 5 entry per non-null element.
				if(identifier605 != null && identifier605.Count > 0)
				{
					foreach(Channel.KeyValue data in identifier605)
					{
						if(data != null)
						{
							writer.WriteTag(5, WireType.LengthDelimited);
							writer.WriteMessage(data, sizeCacheId);
						}
					}
				}
				if(identifier606 != null)
				{
					writer.WriteTag(8, WireType.LengthDelimited);
					writer.WriteString(identifier606);
				}
				if(identifier607 != null && identifier607.Count > 0)
				{
					foreach(string segment in identifier607)
					{
						if(segment != null)
						{
							writer.WriteTag(9, WireType.LengthDelimited);
							writer.WriteString(segment);
						}
					}
				}
				if(identifier608 != null)
				{
					writer.WriteTag(10, WireType.LengthDelimited);
					writer.WriteString(identifier608);
				}
				if(identifier609 != null && identifier609.Count > 0)
				{
					foreach(Channel.KeyValue info in identifier609)
					{
						if(info != null)
						{
							writer.WriteTag(11, WireType.LengthDelimited);
							writer.WriteMessage(info, sizeCacheId);
						}
					}
				}
			}
			public void Deserialize(MessageReader reader)
			{
				int fieldNumber;
				WireType wireType;
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch(fieldNumber)
					{
					case 1:
						if(wireType == WireType.LengthDelimited)
							identifier599 = reader.ReadString();
						else
							throw new WrongWireTypeException(1, "GameId");
						break;
					case 2:
						if(wireType == WireType.LengthDelimited)
							identifier600 = reader.ReadString();
						else
							throw new WrongWireTypeException(2, "Username");
						break;
					case 3:
						if(wireType == WireType.LengthDelimited)
							identifier601 = reader.ReadString();
						else
							throw new WrongWireTypeException(3, "Password");
						break;
					case 4:
						if(wireType == WireType.LengthDelimited)
							identifier602 = reader.ReadString();
						else
							throw new WrongWireTypeException(4, "Email");
						break;
					case 6:
						if(wireType == WireType.LengthDelimited)
							identifier603 = reader.ReadString();
						else
							throw new WrongWireTypeException(6, "CaptchaKey");
						break;
					case 7:
						if(wireType == WireType.LengthDelimited)
							identifier604 = reader.ReadString();
						else
							throw new WrongWireTypeException(7, "CaptchaValue");
						break;
					case 5:
						if(wireType == WireType.LengthDelimited)
						{
							// As with the other repeated fields, the list stays null when no field
							// 5 arrives.
							if(identifier605 == null)
								identifier605 = new List<Channel.KeyValue>();
							identifier605.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							break;
						}
						throw new WrongWireTypeException(5, "ExtraData");
					case 8:
						if(wireType == WireType.LengthDelimited)
							identifier606 = reader.ReadString();
						else
							throw new WrongWireTypeException(8, "PartnerId");
						break;
					case 9:
						if(wireType == WireType.LengthDelimited)
						{
							if(identifier607 == null)
								identifier607 = new List<string>();
							identifier607.Add(reader.ReadString());
							break;
						}
						throw new WrongWireTypeException(9, "PlayerInsightSegments");
					case 10:
						if(wireType == WireType.LengthDelimited)
							identifier608 = reader.ReadString();
						else
							throw new WrongWireTypeException(10, "ClientAPI");
						break;
					case 11:
						if(wireType == WireType.LengthDelimited)
						{
							if(identifier609 == null)
								identifier609 = new List<Channel.KeyValue>();
							identifier609.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							break;
						}
						throw new WrongWireTypeException(11, "ClientInfo");
					default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			/// <summary>
			/// The terms are summed in the same order Serialize writes them, including 6 and 7
			/// before 5. Only the total matters, but keeping the same order makes it easier to
			/// check the conditions against each other.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				if(identifier599 != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier599);
				}
				if(identifier600 != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier600);
				}
				if(identifier601 != null)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(identifier601);
				}
				if(identifier602 != null)
				{
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier602);
				}
				if(identifier603 != null)
				{
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(identifier603);
				}
				if(identifier604 != null)
				{
					size += MessageSizer.GetTagSize(7) + MessageSizer.GetStringSize(identifier604);
				}
				if(identifier605 != null && identifier605.Count > 0)
				{
					foreach(Channel.KeyValue data in identifier605)
					{
						if(data != null)
						{
							size += MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(data, sizeCacheId);
						}
					}
				}
				if(identifier606 != null)
				{
					size += MessageSizer.GetTagSize(8) + MessageSizer.GetStringSize(identifier606);
				}
				if(identifier607 != null && identifier607.Count > 0)
				{
					foreach(string segment in identifier607)
					{
						if(segment != null)
						{
							size += MessageSizer.GetTagSize(9) + MessageSizer.GetStringSize(segment);
						}
					}
				}
				if(identifier608 != null)
				{
					size += MessageSizer.GetTagSize(10) + MessageSizer.GetStringSize(identifier608);
				}
				if(identifier609 != null && identifier609.Count > 0)
				{
					foreach(Channel.KeyValue info in identifier609)
					{
						// Null entries are skipped here exactly as in Serialize, so the cached
						// size counts only the messages actually written.
						if(info != null)
						{
							size += MessageSizer.GetTagSize(11) + MessageSizer.GetMessageSize(info, sizeCacheId);
						}
					}
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		public partial class identifier610 : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			
			// Properties
			public string identifier611 {get; set;}
			public string identifier612 {get; set;}
			public bool identifier613 {get; set;}
			public string identifier614 {get; set;}
			public string identifier615 {get; set;}
			public Channel.PlayerInsightState identifier616 {get; set;}
		}
	}
}
