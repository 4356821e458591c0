/*
 * Defines the request and response messages and the caller classes for two channel methods,
 * numbered 360 and 400, plus the request and response types for registration. The message types
 * hand-code the protobuf wire format. Serialize writes a tag, then the value, for each set field.
 * Deserialize loops over headers and dispatches on the field number. CalculateSize sums tag and
 * value sizes and caches the total against a size-cache token. A caller holds its inputs, builds a
 * fresh Args object per call, sends it through Channel.Call with its method number, and hands the
 * decoded Output to the abstract Convert before any success callback runs.
 */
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
		public partial class ProgressGetArgs : IMessage
		{
			// Methods
			public void Deserialize(MessageReader reader)
			{
				// The request has no known fields, so every header read is followed by Skip. Any
				// data present is consumed field by field rather than rejected, and the loop ends
				// when ReadHeader reports no more headers.
				int fieldNumber;
				WireType wireType;
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					reader.Skip(fieldNumber, wireType);
				}
			}
			/// <summary>
			/// The token is compared by reference. A repeat call with the same token object returns
			/// the cached value, which here is always 0 because the message carries no fields.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Response of method 360: a single optional nested OneScoreValue under field 1.
		/// </summary>
		public class ProgressGetOutput : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			/// <summary>
			/// Null means the field is absent. Serialize and CalculateSize then emit nothing, and
			/// Deserialize leaves it null unless a field 1 record arrives.
			/// </summary>
			private Channel.OneScoreValue oneScore;
			
			// Properties
			public Channel.OneScoreValue OneScore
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
				if(OneScore != null)
				{
					// The token is passed through to the nested write, matching CalculateSize,
					// which sizes OneScore under the same token.
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteMessage(OneScore, sizeCacheId);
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
						// A field 1 header with any wire type other than length-delimited aborts
						// decoding with WrongWireTypeException; other field numbers are skipped.
						// If field 1 appears twice, the later message replaces the earlier one.
						if(wireType == WireType.LengthDelimited)
							OneScore = reader.ReadMessage<Channel.OneScoreValue>(new Channel.OneScoreValue());
						else
							throw new WrongWireTypeException(1, "OneScore");
					}
					else
						reader.Skip(fieldNumber, wireType);
				}
			}
			public int CalculateSize(object sizeCacheId)
			{
				// The cache is keyed only on the token object. Changing OneScore after a call and
				// then reusing the same token returns the earlier total, so a fresh size needs a
				// new token.
				if(this.cachedSizeId == sizeCacheId)
					return this.cachedSize;
				int size = 0;
				if(OneScore != null)
				{
					// Tag bytes plus the nested message's size. GetMessageSize gets the same
					// token, so the nested size is computed under the same pass as this total.
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(OneScore, sizeCacheId);
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Base for turning method 360 responses into a caller-chosen type T; subclasses supply
		/// Convert, and Channel must be set before either call method runs.
		/// </summary>
		public abstract class ProgressGetCaller<T>
		{
			// Fields
			public Channel Channel;
			/// <summary>
			/// Set on the first CallAsync and never cleared in this class, so each instance
			/// supports one asynchronous call and a second CallAsync throws. Call does not consult
			/// it.
			/// </summary>
			private bool inUse;
			/// <summary>
			/// Stored so the private success handler, which Channel.Call invokes with the decoded
			/// output, can forward the converted result.
			/// </summary>
			private Callback<T> onSuccess;
			
			// Methods
			public abstract T Convert(Channel.ProgressGetOutput output);
			public T Call()
			{
				// Synchronous path: a fresh empty args object is sent as method 360 and the
				// decoded output goes straight to Convert. How failures surface is left to
				// Channel.Call, with PlayerIOError as its error type.
				return this.Convert(this.Channel.Call<Channel.ProgressGetArgs, Channel.ProgressGetOutput, PlayerIOError>(360, new Channel.ProgressGetArgs()));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if(!this.inUse)
				{
					// The flag and callback are stored before Channel.Call starts, so success
					// finds onSuccess already set even if the call reports back before returning.
					this.inUse = true;
					this.onSuccess = onSuccess;
					// onError goes to Channel.Call unchanged, while the success path is routed
					// through this.success so the output is converted first.
					this.Channel.Call<Channel.ProgressGetArgs, Channel.ProgressGetOutput, PlayerIOError>(360, new Channel.ProgressGetArgs(), this.success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			private void success(Channel.ProgressGetOutput output)
			{
				// Convert runs even when onSuccess is null, so any work the subclass does while
				// converting still happens.
				T obj = this.Convert(output);
				if(this.onSuccess != null)
					this.onSuccess.Invoke(obj);
			}
		}
		/// <summary>
		/// Request for method 400, built by PasswordLoginCaller. Fields 1 to 6 are written in ascending
		/// order.
		/// </summary>
		public class PasswordLoginArgs : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			private string gameId;
			private string usernameOrEmail;
			private string password;
			/// <summary>
			/// Repeated string field 4: each non-null entry becomes its own tag-plus-string record,
			/// and null entries are dropped when writing and sizing alike.
			/// </summary>
			private List<string> playerInsightSegments;
			private string clientApi;
			/// <summary>
			/// Repeated field 6 of nested KeyValue messages, treated like the segments list: null
			/// entries are skipped, and an empty list writes nothing.
			/// </summary>
			private List<Channel.KeyValue> clientInfo;
			
			// Properties
			public string GameId
			{
				get {
					return this.gameId;
				}
				set {
					this.gameId = value;
				}
			}
			public string UsernameOrEmail
			{
				get {
					return this.usernameOrEmail;
				}
				set {
					this.usernameOrEmail = value;
				}
			}
			public string Password
			{
				get {
					return this.password;
				}
				set {
					this.password = value;
				}
			}
			public List<string> PlayerInsightSegments
			{
				get {
					return this.playerInsightSegments;
				}
				set {
					this.playerInsightSegments = value;
				}
			}
			public string ClientAPI
			{
				get {
					return this.clientApi;
				}
				set {
					this.clientApi = value;
				}
			}
			public List<Channel.KeyValue> ClientInfo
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
				// A null string omits the field. An empty string is still written as a zero-length
				// value, so null and empty stay distinct on the wire.
				if(GameId != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(GameId);
				}
				if(UsernameOrEmail != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(UsernameOrEmail);
				}
				if(Password != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(Password);
				}
				// A null list and an empty list both write nothing. Example: ["a", null, "b"]
				// produces two field 4 records, "a" then "b".
				if(PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
				{
					foreach(string segment in PlayerInsightSegments)
					{
						if(segment != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteString(segment);
						}
					}
				}
				if(ClientAPI != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(ClientAPI);
				}
				if(ClientInfo != null && ClientInfo.Count > 0)
				{
					// Each KeyValue is written as a nested message with the same token, matching
					// the per-entry sizing in CalculateSize.
					foreach(Channel.KeyValue info in ClientInfo)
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
				// Fields are accepted in any order because decoding dispatches on the field
				// number. A repeated scalar field overwrites the earlier value, while list fields
				// append.
				while(reader.ReadHeader(out fieldNumber, out wireType))
				{
					switch(fieldNumber)
					{
					case 1:
						if(wireType == WireType.LengthDelimited)
							GameId = reader.ReadString();
						else
							throw new WrongWireTypeException(1, "GameId");
						break;
					case 2:
						if(wireType == WireType.LengthDelimited)
							UsernameOrEmail = reader.ReadString();
						else
							throw new WrongWireTypeException(2, "UsernameOrEmail");
						break;
					case 3:
						if(wireType == WireType.LengthDelimited)
							Password = reader.ReadString();
						else
							throw new WrongWireTypeException(3, "Password");
						break;
					case 4:
						if(wireType == WireType.LengthDelimited)
						{
							// The list is created on the first field 4 record, so a message
							// without segments leaves the property null rather than empty, even if
							// an empty list was serialized.
							if(PlayerInsightSegments == null)
								PlayerInsightSegments = new List<string>();
							PlayerInsightSegments.Add(reader.ReadString());
							break;
						}
						// Reached only when the wire type is wrong; the break inside the if leaves
						// the switch for valid records.
						throw new WrongWireTypeException(4, "PlayerInsightSegments");
					case 5:
						if(wireType == WireType.LengthDelimited)
							ClientAPI = reader.ReadString();
						else
							throw new WrongWireTypeException(5, "ClientAPI");
						break;
					case 6:
						if(wireType == WireType.LengthDelimited)
						{
							if(ClientInfo == null)
								ClientInfo = new List<Channel.KeyValue>();
							ClientInfo.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							break;
						}
						throw new WrongWireTypeException(6, "ClientInfo");
					default:
						// Unknown field numbers are skipped according to their wire type, so later
						// known fields can still be read.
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
				// In the protobuf format, fields 1 to 15 take a one-byte tag. GameId "g1"
				// therefore adds 1 tag byte, 1 length byte and 2 data bytes, 4 in all.
				if(GameId != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(GameId);
				}
				if(UsernameOrEmail != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UsernameOrEmail);
				}
				if(Password != null)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(Password);
				}
				// This must skip exactly the entries Serialize skips, namely a null list, an empty
				// list and null items. Otherwise the size would disagree with the bytes written.
				if(PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
				{
					foreach(string segment in PlayerInsightSegments)
					{
						if(segment != null)
						{
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment);
						}
					}
				}
				if(ClientAPI != null)
				{
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(ClientAPI);
				}
				if(ClientInfo != null && ClientInfo.Count > 0)
				{
					foreach(Channel.KeyValue info in ClientInfo)
					{
						if(info != null)
						{
							size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
						}
					}
				}
				// The token and the size are stored together, so a later call with the same token
				// returns early at the check above.
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Response of method 400, decoded by Channel.Call and passed to
		/// PasswordLoginCaller.Convert.
		/// </summary>
		public class PasswordLoginOutput : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			private string token;
			private string userId;
			/// <summary>
			/// A bool with no null state: on the wire, false cannot be told apart from an absent
			/// field.
			/// </summary>
			private bool showBranding;
			private string gameFSRedirectMap;
			private string partnerId;
			private Channel.PlayerInsightState playerInsightState;
			
			// Properties
			public string Token
			{
				get {
					return this.token;
				}
				set {
					this.token = value;
				}
			}
			public string UserId
			{
				get {
					return this.userId;
				}
				set {
					this.userId = value;
				}
			}
			public bool ShowBranding
			{
				get {
					return this.showBranding;
				}
				set {
					this.showBranding = value;
				}
			}
			public string GameFSRedirectMap
			{
				get {
					return this.gameFSRedirectMap;
				}
				set {
					this.gameFSRedirectMap = value;
				}
			}
			public string PartnerId
			{
				get {
					return this.partnerId;
				}
				set {
					this.partnerId = value;
				}
			}
			public Channel.PlayerInsightState PlayerInsightState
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
				if(Token != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(Token);
				}
				if(UserId != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(UserId);
				}
				// Only true is written, as a varint under field 3. False is omitted and reads back
				// as the default false.
				if(ShowBranding)
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteBool(ShowBranding);
				}
				if(GameFSRedirectMap != null)
				{
					writer.WriteTag(4, WireType.LengthDelimited);
					writer.WriteString(GameFSRedirectMap);
				}
				if(PartnerId != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(PartnerId);
				}
				if(PlayerInsightState != null)
				{
					writer.WriteTag(6, WireType.LengthDelimited);
					writer.WriteMessage(PlayerInsightState, sizeCacheId);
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
							Token = reader.ReadString();
						else
							throw new WrongWireTypeException(1, "Token");
						break;
					case 2:
						if(wireType == WireType.LengthDelimited)
							UserId = reader.ReadString();
						else
							throw new WrongWireTypeException(2, "UserId");
						break;
					case 3:
						// ShowBranding is the only varint field in this message. A field 3 with
						// another wire type throws rather than being coerced.
						if(wireType == WireType.Varint)
							ShowBranding = reader.ReadBool();
						else
							throw new WrongWireTypeException(3, "ShowBranding");
						break;
					case 4:
						if(wireType == WireType.LengthDelimited)
							GameFSRedirectMap = reader.ReadString();
						else
							throw new WrongWireTypeException(4, "GameFSRedirectMap");
						break;
					case 5:
						if(wireType == WireType.LengthDelimited)
							PartnerId = reader.ReadString();
						else
							throw new WrongWireTypeException(5, "PartnerId");
						break;
					case 6:
						if(wireType == WireType.LengthDelimited)
							PlayerInsightState = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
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
				if(Token != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Token);
				}
				if(UserId != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId);
				}
				// Mirrors Serialize: the bool counts only when true, adding one tag byte plus
				// GetBoolSize.
				if(ShowBranding)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(ShowBranding);
				}
				if(GameFSRedirectMap != null)
				{
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(GameFSRedirectMap);
				}
				if(PartnerId != null)
				{
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(PartnerId);
				}
				if(PlayerInsightState != null)
				{
					// The nested size is taken under the same token, matching the WriteMessage
					// call in Serialize.
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(PlayerInsightState, sizeCacheId);
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		/// <summary>
		/// Base for method 400 calls. Subclasses supply Convert, and the public fields set before a
		/// call become the request.
		/// </summary>
		public abstract class PasswordLoginCaller<T>
		{
			// Fields
			public Channel Channel;
			/// <summary>
			/// The same one-shot flag as the progress caller: it is set on the first CallAsync and
			/// never cleared here, so a second CallAsync throws.
			/// </summary>
			private bool inUse;
			private Callback<T> onSuccess;
			/// <summary>
			/// The inputs are copied into a new PasswordLoginArgs on every call, so changing them
			/// affects only later requests. The PlayerInsightSegments list is assigned by
			/// reference, so the args object and this caller share one list.
			/// </summary>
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
			public abstract T Convert(Channel.PasswordLoginOutput output);
			public T Call()
			{
				// Call builds the same request as CallAsync in a single initializer, but ignores
				// the inUse flag and returns the converted result directly.
				return this.Convert(this.Channel.Call<Channel.PasswordLoginArgs, Channel.PasswordLoginOutput, PlayerIOError>(400, new Channel.PasswordLoginArgs { GameId = this.GameId, UsernameOrEmail = this.UsernameOrEmail, Password = this.Password, PlayerInsightSegments = this.PlayerInsightSegments, ClientAPI = this.ClientAPI, ClientInfo = KeyValueConverter.Convert(this.ClientInfo)}));
			}
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if(!this.inUse)
				{
					this.inUse = true;
					this.onSuccess = onSuccess;
					Channel channel = this.Channel;
					int method = 400;
					// The request is assembled from the current public fields only after inUse and
					// onSuccess are set.
					Channel.PasswordLoginArgs args = new Channel.PasswordLoginArgs();
					args.GameId = this.GameId;
					args.UsernameOrEmail = this.UsernameOrEmail;
					args.Password = this.Password;
					args.PlayerInsightSegments = this.PlayerInsightSegments;
					args.ClientAPI = this.ClientAPI;
					args.ClientInfo = KeyValueConverter.Convert(this.ClientInfo);
					// success performs the conversion; onError is passed through untouched.
					channel.Call<Channel.PasswordLoginArgs, Channel.PasswordLoginOutput, PlayerIOError>(method, args, this.success, onError);
				}
				else
					throw new Exception("Caller already in use");
			}
			private void success(Channel.PasswordLoginOutput output)
			{
				// The conversion happens before the null check, so the subclass's Convert runs
				// whether or not a success callback was supplied.
				T obj = this.Convert(output);
				if(this.onSuccess != null)
					this.onSuccess.Invoke(obj);
			}
		}
		/// <summary>
		/// Request message with eleven fields numbered 1 to 11. Three of them are repeated:
		/// ExtraData (5), PlayerInsightSegments (9) and ClientInfo (11).
		/// </summary>
		public class RegisterArgs : IMessage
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
			/// <summary>
			/// Repeated field 5 of KeyValue messages, created on demand when decoding.
			/// </summary>
			private List<Channel.KeyValue> extraData;
			private string partnerId;
			private List<string> playerInsightSegments;
			private string clientApi;
			/// <summary>
			/// Repeated field 11 of KeyValue messages, separate from ExtraData though it has the
			/// same element type.
			/// </summary>
			private List<Channel.KeyValue> clientInfo;
			
			// Properties
			public string GameId
			{
				get {
					return this.gameId;
				}
				set {
					this.gameId = value;
				}
			}
			public string Username
			{
				get {
					return this.username;
				}
				set {
					this.username = value;
				}
			}
			public string Password
			{
				get {
					return this.password;
				}
				set {
					this.password = value;
				}
			}
			public string Email
			{
				get {
					return this.email;
				}
				set {
					this.email = value;
				}
			}
			public string CaptchaKey
			{
				get {
					return this.captchaKey;
				}
				set {
					this.captchaKey = value;
				}
			}
			public string CaptchaValue
			{
				get {
					return this.captchaValue;
				}
				set {
					this.captchaValue = value;
				}
			}
			public List<Channel.KeyValue> ExtraData
			{
				get {
					return this.extraData;
				}
				set {
					this.extraData = value;
				}
			}
			public string PartnerId
			{
				get {
					return this.partnerId;
				}
				set {
					this.partnerId = value;
				}
			}
			public List<string> PlayerInsightSegments
			{
				get {
					return this.playerInsightSegments;
				}
				set {
					this.playerInsightSegments = value;
				}
			}
			public string ClientAPI
			{
				get {
					return this.clientApi;
				}
				set {
					this.clientApi = value;
				}
			}
			public List<Channel.KeyValue> ClientInfo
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
				if(GameId != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(GameId);
				}
				if(Username != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(Username);
				}
				if(Password != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(Password);
				}
				if(Email != null)
				{
					writer.WriteTag(4, WireType.LengthDelimited);
					writer.WriteString(Email);
				}
				// Fields are written in the order 1, 2, 3, 4, 6, 7 and then 5, so the captcha
				// fields come before ExtraData and the output is not in field-number order.
				// Deserialize copes because it switches on the number.
				if(CaptchaKey != null)
				{
					writer.WriteTag(6, WireType.LengthDelimited);
					writer.WriteString(CaptchaKey);
				}
				if(CaptchaValue != null)
				{
					writer.WriteTag(7, WireType.LengthDelimited);
					writer.WriteString(CaptchaValue);
				}
				if(ExtraData != null && ExtraData.Count > 0)
				{
					foreach(Channel.KeyValue data in ExtraData)
					{
						if(data != null)
						{
							writer.WriteTag(5, WireType.LengthDelimited);
							writer.WriteMessage(data, sizeCacheId);
						}
					}
				}
				// From PartnerId on, fields 8 to 11 follow in ascending order.
				if(PartnerId != null)
				{
					writer.WriteTag(8, WireType.LengthDelimited);
					writer.WriteString(PartnerId);
				}
				if(PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
				{
					foreach(string segment in PlayerInsightSegments)
					{
						if(segment != null)
						{
							writer.WriteTag(9, WireType.LengthDelimited);
							writer.WriteString(segment);
						}
					}
				}
				if(ClientAPI != null)
				{
					writer.WriteTag(10, WireType.LengthDelimited);
					writer.WriteString(ClientAPI);
				}
				if(ClientInfo != null && ClientInfo.Count > 0)
				{
					foreach(Channel.KeyValue info in ClientInfo)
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
							GameId = reader.ReadString();
						else
							throw new WrongWireTypeException(1, "GameId");
						break;
					case 2:
						if(wireType == WireType.LengthDelimited)
							Username = reader.ReadString();
						else
							throw new WrongWireTypeException(2, "Username");
						break;
					case 3:
						if(wireType == WireType.LengthDelimited)
							Password = reader.ReadString();
						else
							throw new WrongWireTypeException(3, "Password");
						break;
					case 4:
						if(wireType == WireType.LengthDelimited)
							Email = reader.ReadString();
						else
							throw new WrongWireTypeException(4, "Email");
						break;
					case 6:
						if(wireType == WireType.LengthDelimited)
							CaptchaKey = reader.ReadString();
						else
							throw new WrongWireTypeException(6, "CaptchaKey");
						break;
					case 7:
						if(wireType == WireType.LengthDelimited)
							CaptchaValue = reader.ReadString();
						else
							throw new WrongWireTypeException(7, "CaptchaValue");
						break;
					// Case order has no effect on matching: field 5 is recognized wherever it
					// appears in the stream.
					case 5:
						if(wireType == WireType.LengthDelimited)
						{
							if(ExtraData == null)
								ExtraData = new List<Channel.KeyValue>();
							ExtraData.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							break;
						}
						throw new WrongWireTypeException(5, "ExtraData");
					case 8:
						if(wireType == WireType.LengthDelimited)
							PartnerId = reader.ReadString();
						else
							throw new WrongWireTypeException(8, "PartnerId");
						break;
					case 9:
						if(wireType == WireType.LengthDelimited)
						{
							if(PlayerInsightSegments == null)
								PlayerInsightSegments = new List<string>();
							PlayerInsightSegments.Add(reader.ReadString());
							break;
						}
						throw new WrongWireTypeException(9, "PlayerInsightSegments");
					case 10:
						if(wireType == WireType.LengthDelimited)
							ClientAPI = reader.ReadString();
						else
							throw new WrongWireTypeException(10, "ClientAPI");
						break;
					case 11:
						if(wireType == WireType.LengthDelimited)
						{
							if(ClientInfo == null)
								ClientInfo = new List<Channel.KeyValue>();
							ClientInfo.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							break;
						}
						throw new WrongWireTypeException(11, "ClientInfo");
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
				if(GameId != null)
				{
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(GameId);
				}
				if(Username != null)
				{
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Username);
				}
				if(Password != null)
				{
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(Password);
				}
				if(Email != null)
				{
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(Email);
				}
				// Sizing follows the same 6, 7, 5 order as Serialize. The total depends only on
				// including the same fields, not on their order.
				if(CaptchaKey != null)
				{
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(CaptchaKey);
				}
				if(CaptchaValue != null)
				{
					size += MessageSizer.GetTagSize(7) + MessageSizer.GetStringSize(CaptchaValue);
				}
				if(ExtraData != null && ExtraData.Count > 0)
				{
					foreach(Channel.KeyValue data in ExtraData)
					{
						if(data != null)
						{
							size += MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(data, sizeCacheId);
						}
					}
				}
				if(PartnerId != null)
				{
					size += MessageSizer.GetTagSize(8) + MessageSizer.GetStringSize(PartnerId);
				}
				if(PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
				{
					foreach(string segment in PlayerInsightSegments)
					{
						if(segment != null)
						{
							size += MessageSizer.GetTagSize(9) + MessageSizer.GetStringSize(segment);
						}
					}
				}
				if(ClientAPI != null)
				{
					size += MessageSizer.GetTagSize(10) + MessageSizer.GetStringSize(ClientAPI);
				}
				if(ClientInfo != null && ClientInfo.Count > 0)
				{
					foreach(Channel.KeyValue info in ClientInfo)
					{
						if(info != null)
						{
							// Field 11 still fits in a one-byte tag, since protobuf tags for
							// fields up to 15 take a single byte.
							size += MessageSizer.GetTagSize(11) + MessageSizer.GetMessageSize(info, sizeCacheId);
						}
					}
				}
				this.cachedSizeId = sizeCacheId;
				this.cachedSize = size;
				return size;
			}
		}
		public partial class RegisterOutput : IMessage
		{
			// Fields
			private object cachedSizeId;
			private int cachedSize;
			
			// Properties
			public string Token {get; set;}
			/// <summary>
			/// Together with Token, these carry the same six result values, with the same types, as
			/// PasswordLoginOutput, here declared as auto-properties instead of explicit backing
			/// fields.
			/// </summary>
			public string UserId {get; set;}
			public bool ShowBranding {get; set;}
			public string GameFSRedirectMap {get; set;}
			public string PartnerId {get; set;}
			public Channel.PlayerInsightState PlayerInsightState {get; set;}
		}
	}
}
