/*
 * Defines the request and reply messages for registration, password recovery and game-auth-token
 * login, plus caller classes that send them over a Channel. Each message writes its set fields to
 * a MessageWriter as tagged fields in the Google.Protobuf wire format. It reads them back from a
 * MessageReader by switching on field number and checking wire type. CalculateSize reports the
 * encoded size and caches it against a caller-supplied key object. A caller copies its public
 * fields into a fresh args message and passes it to Channel.Call with a fixed request number. The
 * reply then goes to Convert or to a callback; the abstract callers need a subclass that supplies
 * Convert to shape the reply into T.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PlayerIOClient.Internal;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace PlayerIOClient.Internal
{
#pragma warning disable 1591

	abstract public partial class Channel
	{
				
		
		public partial class RegisterOutput : IMessage
		{			

			#region ISerializable members
			
			  
			/// <summary>
			/// Writes fields in ascending number order, each as a tag followed by its value. A null
			/// string or a false ShowBranding emits no bytes at all, so a reader keeps its own
			/// default for that field. PlayerInsightState goes out as a length-delimited nested
			/// message, and sizeCacheId is forwarded to it.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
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
					// False is the default, so only true is written; the reader's default of false
					// covers the omitted case.
					if(ShowBranding != false)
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
			}
			
			/// <summary>
			/// Loops until ReadHeader returns false. A known field that arrives with the wrong wire
			/// type throws WrongWireTypeException naming that field. Each case assigns, so a field
			/// repeated in the input keeps its last value. Fields absent from the input keep
			/// whatever the object already held, since nothing is reset first.
			/// </summary>
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						case 1:
						{
							if(wiretype == WireType.LengthDelimited)
								Token = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "Token");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								UserId = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UserId");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.Varint)
								ShowBranding = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "ShowBranding");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
								GameFSRedirectMap = reader.ReadString();
							else
								throw new WrongWireTypeException(4, "GameFSRedirectMap");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								PartnerId = reader.ReadString();
							else
								throw new WrongWireTypeException(5, "PartnerId");
						} break;
						
						case 6:
						{
							// The nested PlayerInsightState is read into a fresh instance each time, so
							// it replaces any earlier value rather than merging with it.
							if(wiretype == WireType.LengthDelimited)
								PlayerInsightState = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
							else
								throw new WrongWireTypeException(6, "PlayerInsightState");
						} break;
						
						// Unknown field numbers are skipped according to their wire type, so a
						// reply carrying extra fields still parses.
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			/// <summary>
			/// If the key object is the same one passed last time, the stored size is returned
			/// without looking at the fields. A field changed after that is therefore not counted
			/// until a different key is passed. Otherwise it sums the tag size plus the value size
			/// for exactly the fields Serialize would write, under the same skip conditions, so the
			/// two methods must change together.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				int size = 0;
				
				if(Token != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Token);
				if(UserId != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId);
				if(ShowBranding != false)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(ShowBranding);
				if(GameFSRedirectMap != null)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(GameFSRedirectMap);
				if(PartnerId != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(PartnerId);
				if(PlayerInsightState != null)
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(PlayerInsightState, sizeCacheId);

				// Stores the key with the size so the next call with this key returns early.
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}		
				
		
		/// <summary>
		/// Holds an error code, a general message and one error string per registration input. An
		/// ErrorCode of 0 counts as unset and is never written.
		/// </summary>
		public class RegistrationErrorOutput : IMessage
		{			
			  
			private int errorCode;
			public int ErrorCode
			{
				get { return errorCode; }
				set { errorCode = value; }
			}
			  
			private string message;
			public string Message
			{
				get { return message; }
				set { message = value; }
			}
			  
			private string usernameError;
			public string UsernameError
			{
				get { return usernameError; }
				set { usernameError = value; }
			}
			  
			private string passwordError;
			public string PasswordError
			{
				get { return passwordError; }
				set { passwordError = value; }
			}
			  
			private string emailError;
			public string EmailError
			{
				get { return emailError; }
				set { emailError = value; }
			}
			  
			private string captchaError;
			public string CaptchaError
			{
				get { return captchaError; }
				set { captchaError = value; }
			}			

				
			/// <summary>
			/// Both start at their defaults, so a first CalculateSize call whose key is null
			/// matches the null cachedSizeId and returns 0.
			/// </summary>
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			/// <summary>
			/// ErrorCode is written as a varint Int32 only when it is nonzero; each string is
			/// written only when it is non-null.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(ErrorCode != 0)
					{
						writer.WriteTag(1, WireType.Varint);
						writer.WriteInt32(ErrorCode);
					}
					if(Message != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(Message);
					}
					if(UsernameError != null)
					{
						writer.WriteTag(3, WireType.LengthDelimited);
						writer.WriteString(UsernameError);
					}
					if(PasswordError != null)
					{
						writer.WriteTag(4, WireType.LengthDelimited);
						writer.WriteString(PasswordError);
					}
					if(EmailError != null)
					{
						writer.WriteTag(5, WireType.LengthDelimited);
						writer.WriteString(EmailError);
					}
					if(CaptchaError != null)
					{
						writer.WriteTag(6, WireType.LengthDelimited);
						writer.WriteString(CaptchaError);
					}
				}
			}
			
			/// <summary>
			/// Same reading rules as the other messages: ErrorCode must arrive as Varint and every
			/// string as LengthDelimited, or WrongWireTypeException is thrown.
			/// </summary>
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						case 1:
						{
							if(wiretype == WireType.Varint)
								ErrorCode = reader.ReadInt32();
							else
								throw new WrongWireTypeException(1, "ErrorCode");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								Message = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "Message");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.LengthDelimited)
								UsernameError = reader.ReadString();
							else
								throw new WrongWireTypeException(3, "UsernameError");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
								PasswordError = reader.ReadString();
							else
								throw new WrongWireTypeException(4, "PasswordError");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								EmailError = reader.ReadString();
							else
								throw new WrongWireTypeException(5, "EmailError");
						} break;
						
						case 6:
						{
							if(wiretype == WireType.LengthDelimited)
								CaptchaError = reader.ReadString();
							else
								throw new WrongWireTypeException(6, "CaptchaError");
						} break;
						
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			/// <summary>
			/// Mirrors the skip conditions in Serialize field for field, with the same key-based
			/// caching.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				int size = 0;
				
				if(ErrorCode != 0)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size(ErrorCode);
				if(Message != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(Message);
				if(UsernameError != null)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(UsernameError);
				if(PasswordError != null)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(PasswordError);
				if(EmailError != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(EmailError);
				if(CaptchaError != null)
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(CaptchaError);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		/// <summary>
		/// Sends a RegisterArgs request under number 403 and turns the RegisterOutput reply into T
		/// through the subclass's Convert. Failures are reported as PlayerIORegistrationError.
		/// </summary>
		abstract public class RegisterCaller<T>
		{
			/// <summary>
			/// PlayerIO GameID
			/// </summary>
			public string GameId;
			
			/// <summary>
			/// These public fields are read when Call or CallAsync builds the RegisterArgs, so only
			/// their values at that moment are sent.
			/// </summary>
			public string Username;
			
			public string Password;
			
			public string Email;
			
			public string CaptchaKey;
			
			public string CaptchaValue;
			
			/// <summary>
			/// Converted to the wire KeyValue form by KeyValueConverter.Convert each time a request
			/// is built.
			/// </summary>
			public Dictionary<string, string> ExtraData;
			
			public string PartnerId;
			
			public List<string> PlayerInsightSegments;
			
			/// <summary>
			/// Client API name for custom platform integration
			/// </summary>
			public string ClientAPI;
			
			/// <summary>
			/// Client API meta data for custom platform integration
			/// </summary>
			public Dictionary<string, string> ClientInfo;
			
			/// <summary>
			/// Must be set before Call or CallAsync, since both dereference it directly.
			/// </summary>
			public Channel Channel;
			
			/// <summary>
			/// CallAsync sets this and nothing in this class clears it, so a second CallAsync on
			/// the same instance throws. Call does not check it.
			/// </summary>
			bool inUse;
			/// <summary>
			/// Kept so success can reach the caller's callback once the reply arrives.
			/// </summary>
			Callback<T> onSuccess;
			
			/// <summary>
			/// Shapes the reply into T; both the blocking and callback paths go through it.
			/// </summary>
			abstract public T Convert(Channel.RegisterOutput output);
			
			/// <summary>
			/// Starts the service and waits for the result.
			/// </summary>
			public T Call()
			{
				
				
				// Uses request number 403 with PlayerIORegistrationError as the error type; the
				// returned reply is the deserialized RegisterOutput.
				var output = Channel.Call<Channel.RegisterArgs, Channel.RegisterOutput, PlayerIORegistrationError>(
					403,
					new Channel.RegisterArgs
					{
						GameId = GameId,
						Username = Username,
						Password = Password,
						Email = Email,
						CaptchaKey = CaptchaKey,
						CaptchaValue = CaptchaValue,
						ExtraData = KeyValueConverter.Convert(ExtraData),
						PartnerId = PartnerId,
						PlayerInsightSegments = PlayerInsightSegments,
						ClientAPI = ClientAPI,
						ClientInfo = KeyValueConverter.Convert(ClientInfo)
					}
				);

				return Convert(output);
			}
			
			/// <summary>
			/// Starts the service and calls either onSuccess or onError when a server response is arrived.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIORegistrationError> onError)
			{
				// Rejects reuse before any state changes, so a refused call leaves onSuccess
				// untouched.
				if (inUse)
					throw new System.Exception("Caller already in use");

				inUse = true;
				
					
				// Stored before Channel.Call so that a reply delivered during that call still
				// finds the callback.
				this.onSuccess = onSuccess;
				// The reply goes to the private success method so Convert can run first. onError
				// is passed straight through, so errors never reach Convert.
				Channel.Call<Channel.RegisterArgs, Channel.RegisterOutput, PlayerIORegistrationError>(
					403,
					new Channel.RegisterArgs
					{
						GameId = GameId,
						Username = Username,
						Password = Password,
						Email = Email,
						CaptchaKey = CaptchaKey,
						CaptchaValue = CaptchaValue,
						ExtraData = KeyValueConverter.Convert(ExtraData),
						PartnerId = PartnerId,
						PlayerInsightSegments = PlayerInsightSegments,
						ClientAPI = ClientAPI,
						ClientInfo = KeyValueConverter.Convert(ClientInfo)
					},
					new Callback<Channel.RegisterOutput>(success),
					onError
				);
			}
			/// <summary>
			/// Convert runs even when onSuccess is null, so any exception or side effect of Convert
			/// still happens.
			/// </summary>
			void success(Channel.RegisterOutput output)
			{
				T result = Convert(output);
				if (onSuccess != null)
					onSuccess(result);
			}
		}
		
		
		/// <summary>
		/// Two string fields, each written only when non-null.
		/// </summary>
		public class RecoverPasswordArgs : IMessage
		{			
			  
			private string gameId;
			public string GameId
			{
				get { return gameId; }
				set { gameId = value; }
			}
			  
			private string usernameOrEmail;
			public string UsernameOrEmail
			{
				get { return usernameOrEmail; }
				set { usernameOrEmail = value; }
			}

				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			/// <summary>
			/// GameId goes to field 1 and UsernameOrEmail to field 2, both length-delimited.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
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
				}
			}
			
			/// <summary>
			/// Both fields must arrive as LengthDelimited; anything else throws, and unknown
			/// numbers are skipped.
			/// </summary>
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						case 1:
						{
							if(wiretype == WireType.LengthDelimited)
								GameId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "GameId");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								UsernameOrEmail = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UsernameOrEmail");
						} break;
						
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			/// <summary>
			/// With both fields null the result is 0, matching an empty Serialize.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				int size = 0;
				
				if(GameId != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(GameId);
				if(UsernameOrEmail != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UsernameOrEmail);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		
		/// <summary>
		/// Has no fields. Serialize writes nothing, Deserialize consumes and skips every field it
		/// meets, and CalculateSize always yields 0.
		/// </summary>
		public class RecoverPasswordOutput : IMessage
		{
			
				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				// Every header in the reply is skipped, so the whole body is consumed without
				// error whatever it contains.
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				int size = 0;

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		/// <summary>
		/// Sends a RecoverPasswordArgs request under number 406. The reply carries no data, so neither
		/// form returns a value.
		/// </summary>
		public class RecoverPasswordCaller
		{
			/// <summary>
			/// PlayerIO GameID
			/// </summary>
			public string GameId;
			
			/// <summary>
			/// Copied into RecoverPasswordArgs when a request is built.
			/// </summary>
			public string UsernameOrEmail;
			
			public Channel Channel;
			
			/// <summary>
			/// Same one-shot rule as in RegisterCaller: CallAsync sets it, Call ignores it.
			/// </summary>
			bool inUse;
			Callback onSuccess;
			
						
			
			/// <summary>
			/// Starts the service and waits for the result.
			/// </summary>
			public void Call()
			{
				
				
				// Request number 406 with plain PlayerIOError. The reply object is discarded,
				// since it carries nothing.
				Channel.Call<Channel.RecoverPasswordArgs, Channel.RecoverPasswordOutput, PlayerIOError>(
					406,
					new Channel.RecoverPasswordArgs
					{
						GameId = GameId,
						UsernameOrEmail = UsernameOrEmail
					}
				);

				
			}
			
			/// <summary>
			/// Starts the service and calls either onSuccess or onError when a server response is arrived.
			/// </summary>
			public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
					throw new System.Exception("Caller already in use");

				inUse = true;
				
					
				// Set before the call for the same ordering reason as in RegisterCaller.
				this.onSuccess = onSuccess;
				Channel.Call<Channel.RecoverPasswordArgs, Channel.RecoverPasswordOutput, PlayerIOError>(
					406,
					new Channel.RecoverPasswordArgs
					{
						GameId = GameId,
						UsernameOrEmail = UsernameOrEmail
					},
					new Callback<Channel.RecoverPasswordOutput>(success),
					onError
				);
			}
			/// <summary>
			/// The reply is ignored; only the parameterless onSuccess is invoked, when present.
			/// </summary>
			void success(Channel.RecoverPasswordOutput output)
			{
				
				if (onSuccess != null)
					onSuccess();
			}
		}
		
		
		/// <summary>
		/// Fields 4 and 6 are repeated: each list entry is written as its own tagged field rather
		/// than as one packed block.
		/// </summary>
		public class GameAuthTokenLoginArgs : IMessage
		{			
			  
			private string gameId;
			public string GameId
			{
				get { return gameId; }
				set { gameId = value; }
			}
			  
			private string userId;
			public string UserId
			{
				get { return userId; }
				set { userId = value; }
			}
			  
			private string gameAuthToken;
			public string GameAuthToken
			{
				get { return gameAuthToken; }
				set { gameAuthToken = value; }
			}
			  
			private global::System.Collections.Generic.List<string> playerInsightSegments;
			public global::System.Collections.Generic.List<string> PlayerInsightSegments
			{
				get { return playerInsightSegments; }
				set { playerInsightSegments = value; }
			}
			  
			private string clientApi;
			public string ClientAPI
			{
				get { return clientApi; }
				set { clientApi = value; }
			}
			  
			private global::System.Collections.Generic.List<Channel.KeyValue> clientInfo;
			public global::System.Collections.Generic.List<Channel.KeyValue> ClientInfo
			{
				get { return clientInfo; }
				set { clientInfo = value; }
			}

				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(GameId != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(GameId);
					}
					if(UserId != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(UserId);
					}
					if(GameAuthToken != null)
					{
						writer.WriteTag(3, WireType.LengthDelimited);
						writer.WriteString(GameAuthToken);
					}
					// Each non-null segment gets its own field-4 tag. Nulls are dropped, so ["a",
					// null, "b"] writes two entries and reads back as ["a", "b"]. An empty or null
					// list writes nothing and reads back as a null list.
					if (PlayerInsightSegments != null && PlayerInsightSegments.Count != 0)
					{
						foreach (var segment in PlayerInsightSegments)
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
					// Each non-null KeyValue becomes a separate length-delimited nested message
					// under field 6, with sizeCacheId forwarded.
					if (ClientInfo != null && ClientInfo.Count != 0)
					{
						foreach (var info in ClientInfo)
						{
							if(info != null)
							{
								writer.WriteTag(6, WireType.LengthDelimited);
								writer.WriteMessage(info, sizeCacheId);
							}
						}
					}
				}
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						case 1:
						{
							if(wiretype == WireType.LengthDelimited)
								GameId = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "GameId");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								UserId = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UserId");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.LengthDelimited)
								GameAuthToken = reader.ReadString();
							else
								throw new WrongWireTypeException(3, "GameAuthToken");
						} break;
						
						// The list is created only when the first entry arrives, and later entries
						// are appended in arrival order. An existing list on the object is
						// appended to rather than replaced.
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
							{
								if(PlayerInsightSegments == null)
									PlayerInsightSegments = new global::System.Collections.Generic.List<string>();
								PlayerInsightSegments.Add(reader.ReadString());
							}
							else
								throw new WrongWireTypeException(4, "PlayerInsightSegments");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								ClientAPI = reader.ReadString();
							else
								throw new WrongWireTypeException(5, "ClientAPI");
						} break;
						
						case 6:
						{
							if(wiretype == WireType.LengthDelimited)
							{
								// Same rule as field 4: the list is created lazily, and each entry
								// is a fresh KeyValue.
								if(ClientInfo == null)
									ClientInfo = new global::System.Collections.Generic.List<Channel.KeyValue>();
								ClientInfo.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
							}
							else
								throw new WrongWireTypeException(6, "ClientInfo");
						} break;
						
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				int size = 0;
				
				if(GameId != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(GameId);
				if(UserId != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId);
				if(GameAuthToken != null)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(GameAuthToken);
				// Counts a tag plus a value for each non-null segment, matching the per-entry tags
				// that Serialize writes.
				if (PlayerInsightSegments != null && PlayerInsightSegments.Count != 0)
				{
					foreach(var segment in PlayerInsightSegments)
					{
						if(segment != null)
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment);
					}
				}
				if(ClientAPI != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(ClientAPI);
				// Nested KeyValue sizes are computed under the same key, so they are cached
				// alongside this message's size.
				if (ClientInfo != null && ClientInfo.Count != 0)
				{
					foreach(var info in ClientInfo)
					{
						if(info != null)
							size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
					}
				}
				// Caches the total under this key, as in the other messages.
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		
		/// <summary>
		/// Fields 1 to 4 match RegisterOutput. The nested PlayerInsightState sits at field 5 here, but at
		/// field 6 in RegisterOutput, where field 5 is a string. Bytes written by one must not be
		/// read as the other.
		/// </summary>
		public class GameAuthTokenLoginOutput : IMessage
		{			
			  
			private string token;
			public string Token
			{
				get { return token; }
				set { token = value; }
			}
			  
			private string userId;
			public string UserId
			{
				get { return userId; }
				set { userId = value; }
			}
			  
			private bool showBranding;
			public bool ShowBranding
			{
				get { return showBranding; }
				set { showBranding = value; }
			}
			  
			private string gameFSRedirectMap;
			public string GameFSRedirectMap
			{
				get { return gameFSRedirectMap; }
				set { gameFSRedirectMap = value; }
			}
			  
			private global::PlayerIOClient.Internal.Channel.PlayerInsightState playerInsightState;
			public global::PlayerIOClient.Internal.Channel.PlayerInsightState PlayerInsightState
			{
				get { return playerInsightState; }
				set { playerInsightState = value; }
			}
			
				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			public void Serialize(MessageWriter writer, object sizeCacheId) {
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
					if(ShowBranding != false)
					{
						writer.WriteTag(3, WireType.Varint);
						writer.WriteBool(ShowBranding);
					}
					if(GameFSRedirectMap != null)
					{
						writer.WriteTag(4, WireType.LengthDelimited);
						writer.WriteString(GameFSRedirectMap);
					}
					if(PlayerInsightState != null)
					{
						writer.WriteTag(5, WireType.LengthDelimited);
						writer.WriteMessage(PlayerInsightState, sizeCacheId);
					}
				}
			}
			
			/// <summary>
			/// Same reading rules as RegisterOutput's, except that PlayerInsightState is taken from
			/// field 5 and a fresh instance replaces any earlier one.
			/// </summary>
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						case 1:
						{
							if(wiretype == WireType.LengthDelimited)
								Token = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "Token");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								UserId = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UserId");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.Varint)
								ShowBranding = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "ShowBranding");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
								GameFSRedirectMap = reader.ReadString();
							else
								throw new WrongWireTypeException(4, "GameFSRedirectMap");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								PlayerInsightState = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
							else
								throw new WrongWireTypeException(5, "PlayerInsightState");
						} break;
						
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			public int CalculateSize(object sizeCacheId) {
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				int size = 0;
				
				if(Token != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Token);
				if(UserId != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(UserId);
				if(ShowBranding != false)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(ShowBranding);
				if(GameFSRedirectMap != null)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(GameFSRedirectMap);
				// Field 5 here, matching Serialize; using 6 would make the size disagree with the
				// bytes actually written.
				if(PlayerInsightState != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(PlayerInsightState, sizeCacheId);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		/// <summary>
		/// Same pattern as RegisterCaller, but with request number 412 and reply GameAuthTokenLoginOutput.
		/// Failures are reported as PlayerIOError.
		/// </summary>
		abstract public class GameAuthTokenLoginCaller<T>
		{		
			/// <summary>
			/// PlayerIO GameID
			/// </summary>
			public string GameId;
			
			/// <summary>
			/// Copied into GameAuthTokenLoginArgs when a request is built; PlayerInsightSegments is
			/// assigned as the same list reference.
			/// </summary>
			public string UserId;
			
			public string GameAuthToken;
			
			public List<string> PlayerInsightSegments;
			
			/// <summary>
			/// Client API name for custom platform integration
			/// </summary>
			public string ClientAPI;
			
			/// <summary>
			/// Client API meta data for custom platform integration
			/// </summary>
			public Dictionary<string, string> ClientInfo;
			
			/// <summary>
			/// Must be set before either call method is used.
			/// </summary>
			public Channel Channel;
			
			/// <summary>
			/// One-shot guard for CallAsync, as in RegisterCaller; Call does not consult it.
			/// </summary>
			bool inUse;
			Callback<T> onSuccess;
			
			/// <summary>
			/// Shapes the login reply into T for both call paths.
			/// </summary>
			abstract public T Convert(Channel.GameAuthTokenLoginOutput output);
			
			/// <summary>
			/// Starts the service and waits for the result.
			/// </summary>
			public T Call()
			{
				
				
				// Request number 412; the deserialized GameAuthTokenLoginOutput is handed to
				// Convert.
				var output = Channel.Call<Channel.GameAuthTokenLoginArgs, Channel.GameAuthTokenLoginOutput, PlayerIOError>(
					412,
					new Channel.GameAuthTokenLoginArgs
					{
						GameId = GameId,
						UserId = UserId,
						GameAuthToken = GameAuthToken,
						PlayerInsightSegments = PlayerInsightSegments,
						ClientAPI = ClientAPI,
						ClientInfo = KeyValueConverter.Convert(ClientInfo)
					}
				);

				return Convert(output);
			}
			
			/// <summary>
			/// Starts the service and calls either onSuccess or onError when a server response is arrived.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
					throw new System.Exception("Caller already in use");

				inUse = true;
				
					
				// Stored before Channel.Call so a reply arriving during the call can reach it.
				this.onSuccess = onSuccess;
				// Errors go to onError directly; successes pass through success and Convert.
				Channel.Call<Channel.GameAuthTokenLoginArgs, Channel.GameAuthTokenLoginOutput, PlayerIOError>(
					412,
					new Channel.GameAuthTokenLoginArgs
					{
						GameId = GameId,
						UserId = UserId,
						GameAuthToken = GameAuthToken,
						PlayerInsightSegments = PlayerInsightSegments,
						ClientAPI = ClientAPI,
						ClientInfo = KeyValueConverter.Convert(ClientInfo)
					},
					new Callback<Channel.GameAuthTokenLoginOutput>(success),
					onError
				);
			}
			/// <summary>
			/// Convert runs even when no onSuccess was given.
			/// </summary>
			void success(Channel.GameAuthTokenLoginOutput output)
			{
				T result = Convert(output);
				if (onSuccess != null)
					onSuccess(result);
			}
		}
		
		
		public partial class CaptchaArgs : IMessage
		{			
			  
			/// <summary>
			/// GameId reads and writes the field userId; Width uses from, and Height uses to.
			/// </summary>
			private string userId;
			public string GameId
			{
				get { return userId; }
				set { userId = value; }
			}
			  
			private int from;
			public int Width
			{
				get { return from; }
				set { from = value; }
			}
			  
			private int to;
			public int Height
			{
				get { return to; }
				set { to = value; }
			}

				
			private object cachedSizeId;
			private int cachedSize;

			  
			/// <summary>
			/// GameId is written when non-null, while Width and Height are written only when
			/// nonzero, so a width of 0 sends nothing and the reader sees its default.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(GameId != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(GameId);
					}
					if(Width != 0)
					{
						// Width and Height are varint Int32 values under fields 2 and 3.
						writer.WriteTag(2, WireType.Varint);
						writer.WriteInt32(Width);
					}
					if(Height != 0)
					{
						writer.WriteTag(3, WireType.Varint);
						writer.WriteInt32(Height);
					}
				}
			}
		}
	}
}

#pragma warning restore 1591
