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
				
		
		public partial class identifier610 : IMessage
		{			

			#region ISerializable members
			
			  
			/// <summary>
			/// A field holding null or false is left out of the output entirely, so a reader cannot
			/// tell an unset field from a default one. Fields go out in ascending field-number
			/// order.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(identifier611 != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(identifier611);
					}
					if(identifier612 != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(identifier612);
					}
					if(identifier613 != false)
					{
						writer.WriteTag(3, WireType.Varint);
						writer.WriteBool(identifier613);
					}
					if(identifier614 != null)
					{
						writer.WriteTag(4, WireType.LengthDelimited);
						writer.WriteString(identifier614);
					}
					if(identifier615 != null)
					{
						writer.WriteTag(5, WireType.LengthDelimited);
						writer.WriteString(identifier615);
					}
					if(identifier616 != null)
					{
						writer.WriteTag(6, WireType.LengthDelimited);
						writer.WriteMessage(identifier616, sizeCacheId);
					}
				}
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
				// Unknown field numbers are skipped rather than rejected. A known field arriving
				// with the wrong wire type throws instead. If a single-valued field appears more
				// than once, the last occurrence wins.
				while(reader.ReadHeader(out fieldNumber, out wiretype))
					switch(fieldNumber) {
						case 1:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier611 = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "Token");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier612 = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UserId");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.Varint)
								identifier613 = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "ShowBranding");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier614 = reader.ReadString();
							else
								throw new WrongWireTypeException(4, "GameFSRedirectMap");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier615 = reader.ReadString();
							else
								throw new WrongWireTypeException(5, "PartnerId");
						} break;
						
						case 6:
						{
							// The nested PlayerInsightState is read into a fresh instance each time, so
							// it replaces any earlier value rather than merging with it.
							if(wiretype == WireType.LengthDelimited)
								identifier616 = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
							else
								throw new WrongWireTypeException(6, "PlayerInsightState");
						} break;
						
						default:
							reader.Skip(fieldNumber, wiretype);
							break;
					}
			}
			
			/// <summary>
			/// This method must test exactly the same conditions as Serialize, skipping null, false
			/// and zero in the same places. Parents size a nested message through GetMessageSize
			/// before writing it, so any mismatch would misframe the bytes.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				// The cache compares sizeCacheId by reference, not by field contents. If a field
				// changes and the size is asked for again with the same id, the old size comes
				// back, so each write pass needs its own id.
				if(cachedSizeId == sizeCacheId)
					return cachedSize;

				// Each present field adds its tag size plus its value size. With every field null
				// or false the total is 0, which matches Serialize writing no bytes.
				int size = 0;
				
				if(identifier611 != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier611);
				if(identifier612 != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier612);
				if(identifier613 != false)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(identifier613);
				if(identifier614 != null)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier614);
				if(identifier615 != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier615);
				if(identifier616 != null)
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(identifier616, sizeCacheId);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}		
				
		
		/// <summary>
		/// Reply message with an int at field 1 and strings at fields 2 to 6. Every field is
		/// optional on the wire.
		/// </summary>
		public class identifier617 : IMessage
		{			
			  
			private int errorCode;
			public int identifier618
			{
				get { return errorCode; }
				set { errorCode = value; }
			}
			  
			private string message;
			public string identifier619
			{
				get { return message; }
				set { message = value; }
			}
			  
			private string usernameError;
			public string identifier620
			{
				get { return usernameError; }
				set { usernameError = value; }
			}
			  
			private string passwordError;
			public string identifier621
			{
				get { return passwordError; }
				set { passwordError = value; }
			}
			  
			private string emailError;
			public string identifier622
			{
				get { return emailError; }
				set { emailError = value; }
			}
			  
			private string captchaError;
			public string identifier623
			{
				get { return captchaError; }
				set { captchaError = value; }
			}			

				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					// A zero code is never written, so an explicit zero and an absent field both
					// read back as 0.
					if(identifier618 != 0)
					{
						writer.WriteTag(1, WireType.Varint);
						writer.WriteInt32(identifier618);
					}
					if(identifier619 != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(identifier619);
					}
					if(identifier620 != null)
					{
						writer.WriteTag(3, WireType.LengthDelimited);
						writer.WriteString(identifier620);
					}
					if(identifier621 != null)
					{
						writer.WriteTag(4, WireType.LengthDelimited);
						writer.WriteString(identifier621);
					}
					if(identifier622 != null)
					{
						writer.WriteTag(5, WireType.LengthDelimited);
						writer.WriteString(identifier622);
					}
					if(identifier623 != null)
					{
						writer.WriteTag(6, WireType.LengthDelimited);
						writer.WriteString(identifier623);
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
							if(wiretype == WireType.Varint)
								identifier618 = reader.ReadInt32();
							else
								throw new WrongWireTypeException(1, "ErrorCode");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier619 = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "Message");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier620 = reader.ReadString();
							else
								throw new WrongWireTypeException(3, "UsernameError");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier621 = reader.ReadString();
							else
								throw new WrongWireTypeException(4, "PasswordError");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier622 = reader.ReadString();
							else
								throw new WrongWireTypeException(5, "EmailError");
						} break;
						
						case 6:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier623 = reader.ReadString();
							else
								throw new WrongWireTypeException(6, "CaptchaError");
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
				
				if(identifier618 != 0)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size(identifier618);
				if(identifier619 != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier619);
				if(identifier620 != null)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(identifier620);
				if(identifier621 != null)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier621);
				if(identifier622 != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier622);
				if(identifier623 != null)
					size += MessageSizer.GetTagSize(6) + MessageSizer.GetStringSize(identifier623);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		/// <summary>
		/// Sends an identifier598 request under number 403 and turns the identifier610 reply into T
		/// through the subclass's Convert. Failures are reported as PlayerIORegistrationError.
		/// </summary>
		abstract public class identifier624<T>
		{
			/// <summary>
			/// PlayerIO GameID
			/// </summary>
			public string GameId;
			
			public string Username;
			
			public string Password;
			
			public string Email;
			
			public string CaptchaKey;
			
			public string CaptchaValue;
			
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
			
			public Channel Channel;
			
			bool inUse;
			Callback<T> onSuccess;
			
			abstract public T Convert(Channel.identifier610 output);
			
			/// <summary>
			/// Starts the service and waits for the result.
			/// </summary>
			public T Call()
			{
				
				
				// The blocking form neither checks nor sets inUse, so it can be repeated on the
				// same instance.
				var output = Channel.Call<Channel.identifier598, Channel.identifier610, PlayerIORegistrationError>(
					403,
					new Channel.identifier598
					{
						identifier599 = GameId,
						identifier600 = Username,
						identifier601 = Password,
						identifier602 = Email,
						identifier603 = CaptchaKey,
						identifier604 = CaptchaValue,
						identifier605 = KeyValueConverter.Convert(ExtraData),
						identifier606 = PartnerId,
						identifier607 = PlayerInsightSegments,
						identifier608 = ClientAPI,
						identifier609 = KeyValueConverter.Convert(ClientInfo)
					}
				);

				return Convert(output);
			}
			
			/// <summary>
			/// Starts the service and calls either onSuccess or onError when a server response is arrived.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIORegistrationError> onError)
			{
				// Each instance runs at most one CallAsync. inUse is set here and never cleared in
				// this class, so a second call throws even after the first has completed.
				if (inUse)
					throw new System.Exception("Caller already in use");

				inUse = true;
				
					
				// This must be stored before the request starts. The channel is handed the success
				// method rather than the caller's callback, and success reads this field when the
				// reply arrives.
				this.onSuccess = onSuccess;
				// This must use the same number and the same field mapping as Call above, because
				// the two build the request independently.
				Channel.Call<Channel.identifier598, Channel.identifier610, PlayerIORegistrationError>(
					403,
					new Channel.identifier598
					{
						identifier599 = GameId,
						identifier600 = Username,
						identifier601 = Password,
						identifier602 = Email,
						identifier603 = CaptchaKey,
						identifier604 = CaptchaValue,
						identifier605 = KeyValueConverter.Convert(ExtraData),
						identifier606 = PartnerId,
						identifier607 = PlayerInsightSegments,
						identifier608 = ClientAPI,
						identifier609 = KeyValueConverter.Convert(ClientInfo)
					},
					new Callback<Channel.identifier610>(success),
					onError
				);
			}
			void success(Channel.identifier610 output)
			{
				T result = Convert(output);
				// Convert runs even when no success callback was given, so its work and any
				// exception still happen. A null callback only drops the result.
				if (onSuccess != null)
					onSuccess(result);
			}
		}
		
		
		/// <summary>
		/// Request message for number 406 with two optional strings at fields 1 and 2.
		/// </summary>
		public class identifier625 : IMessage
		{			
			  
			private string gameId;
			public string identifier626
			{
				get { return gameId; }
				set { gameId = value; }
			}
			  
			private string usernameOrEmail;
			public string identifier627
			{
				get { return usernameOrEmail; }
				set { usernameOrEmail = value; }
			}

				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(identifier626 != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(identifier626);
					}
					if(identifier627 != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(identifier627);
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
								identifier626 = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "GameId");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier627 = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UsernameOrEmail");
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
				
				if(identifier626 != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier626);
				if(identifier627 != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier627);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		
		/// <summary>
		/// Message with no fields. Serialize writes nothing, the size is always 0, and Deserialize
		/// skips whatever the reader yields, so a reply body of any content is accepted.
		/// </summary>
		public class identifier628 : IMessage
		{
			
				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			
			public void Serialize(MessageWriter writer, object sizeCacheId) {
			}
			
			public void Deserialize(MessageReader reader) {
				int fieldNumber;
				WireType wiretype;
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
		/// Sends an identifier625 request under number 406. The reply carries no data, so neither
		/// form returns a value.
		/// </summary>
		public class identifier629
		{
			/// <summary>
			/// PlayerIO GameID
			/// </summary>
			public string GameId;
			
			public string UsernameOrEmail;
			
			public Channel Channel;
			
			bool inUse;
			Callback onSuccess;
			
						
			
			/// <summary>
			/// Starts the service and waits for the result.
			/// </summary>
			public void Call()
			{
				
				
				Channel.Call<Channel.identifier625, Channel.identifier628, PlayerIOError>(
					406,
					new Channel.identifier625
					{
						identifier626 = GameId,
						identifier627 = UsernameOrEmail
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
				
					
				this.onSuccess = onSuccess;
				Channel.Call<Channel.identifier625, Channel.identifier628, PlayerIOError>(
					406,
					new Channel.identifier625
					{
						identifier626 = GameId,
						identifier627 = UsernameOrEmail
					},
					new Callback<Channel.identifier628>(success),
					onError
				);
			}
			/// <summary>
			/// The empty reply is ignored, and onSuccess is called with no arguments.
			/// </summary>
			void success(Channel.identifier628 output)
			{
				
				if (onSuccess != null)
					onSuccess();
			}
		}
		
		
		/// <summary>
		/// Request message for number 412. Fields 4 and 6 repeat: each list element gets its own
		/// tag.
		/// </summary>
		public class identifier630 : IMessage
		{			
			  
			private string gameId;
			public string identifier631
			{
				get { return gameId; }
				set { gameId = value; }
			}
			  
			private string userId;
			public string identifier632
			{
				get { return userId; }
				set { userId = value; }
			}
			  
			private string gameAuthToken;
			public string identifier633
			{
				get { return gameAuthToken; }
				set { gameAuthToken = value; }
			}
			  
			private global::System.Collections.Generic.List<string> playerInsightSegments;
			public global::System.Collections.Generic.List<string> identifier634
			{
				get { return playerInsightSegments; }
				set { playerInsightSegments = value; }
			}
			  
			private string clientApi;
			public string identifier635
			{
				get { return clientApi; }
				set { clientApi = value; }
			}
			  
			private global::System.Collections.Generic.List<Channel.KeyValue> clientInfo;
			public global::System.Collections.Generic.List<Channel.KeyValue> identifier636
			{
				get { return clientInfo; }
				set { clientInfo = value; }
			}

				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(identifier631 != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(identifier631);
					}
					if(identifier632 != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(identifier632);
					}
					if(identifier633 != null)
					{
						writer.WriteTag(3, WireType.LengthDelimited);
						writer.WriteString(identifier633);
					}
					// Each non-null element is written as a separate field 4 entry, and null
					// elements are dropped. A null list and an empty list both write nothing, so
					// after a round trip either one reads back as null.
					if (identifier634 != null && identifier634.Count != 0)
					{
						foreach (var segment in identifier634)
						{
							if(segment != null)
							{
								writer.WriteTag(4, WireType.LengthDelimited);
								writer.WriteString(segment);
							}
						}
					}
					if(identifier635 != null)
					{
						writer.WriteTag(5, WireType.LengthDelimited);
						writer.WriteString(identifier635);
					}
					// Field 6 follows the same scheme, with each element written as a nested
					// message sized under the same sizeCacheId.
					if (identifier636 != null && identifier636.Count != 0)
					{
						foreach (var info in identifier636)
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
								identifier631 = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "GameId");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier632 = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UserId");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier633 = reader.ReadString();
							else
								throw new WrongWireTypeException(3, "GameAuthToken");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
							{
								// The list is created only on the first occurrence, so a message
								// without field 4 leaves it null rather than empty. Later
								// occurrences append in arrival order, after any entries the list
								// already held before Deserialize was called.
								if(identifier634 == null)
									identifier634 = new global::System.Collections.Generic.List<string>();
								identifier634.Add(reader.ReadString());
							}
							else
								throw new WrongWireTypeException(4, "PlayerInsightSegments");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier635 = reader.ReadString();
							else
								throw new WrongWireTypeException(5, "ClientAPI");
						} break;
						
						case 6:
						{
							if(wiretype == WireType.LengthDelimited)
							{
								// Same rule as field 4: the list is created lazily, and each entry
								// is a fresh KeyValue.
								if(identifier636 == null)
									identifier636 = new global::System.Collections.Generic.List<Channel.KeyValue>();
								identifier636.Add(reader.ReadMessage<Channel.KeyValue>(new Channel.KeyValue()));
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
				
				if(identifier631 != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier631);
				if(identifier632 != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier632);
				if(identifier633 != null)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetStringSize(identifier633);
				// Null elements must be skipped here exactly as Serialize skips them. For a list
				// of a, null and b, this adds two tag-plus-string sizes, not three.
				if (identifier634 != null && identifier634.Count != 0)
				{
					foreach(var segment in identifier634)
					{
						if(segment != null)
							size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(segment);
					}
				}
				if(identifier635 != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetStringSize(identifier635);
				// Each element's nested size is computed under the same sizeCacheId, so those
				// sizes are cached for the write that follows.
				if (identifier636 != null && identifier636.Count != 0)
				{
					foreach(var info in identifier636)
					{
						if(info != null)
							size += MessageSizer.GetTagSize(6) + MessageSizer.GetMessageSize(info, sizeCacheId);
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		
		/// <summary>
		/// Fields 1 to 4 match identifier610. The nested PlayerInsightState sits at field 5 here, but at
		/// field 6 in identifier610, where field 5 is a string. Bytes written by one must not be
		/// read as the other.
		/// </summary>
		public class identifier637 : IMessage
		{			
			  
			private string token;
			public string identifier638
			{
				get { return token; }
				set { token = value; }
			}
			  
			private string userId;
			public string identifier639
			{
				get { return userId; }
				set { userId = value; }
			}
			  
			private bool showBranding;
			public bool identifier640
			{
				get { return showBranding; }
				set { showBranding = value; }
			}
			  
			private string gameFSRedirectMap;
			public string identifier641
			{
				get { return gameFSRedirectMap; }
				set { gameFSRedirectMap = value; }
			}
			  
			private global::PlayerIOClient.Internal.Channel.PlayerInsightState playerInsightState;
			public global::PlayerIOClient.Internal.Channel.PlayerInsightState identifier642
			{
				get { return playerInsightState; }
				set { playerInsightState = value; }
			}
			
				
			private object cachedSizeId;
			private int cachedSize;

			#region ISerializable members
			
			  
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(identifier638 != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(identifier638);
					}
					if(identifier639 != null)
					{
						writer.WriteTag(2, WireType.LengthDelimited);
						writer.WriteString(identifier639);
					}
					// The flag is written only when true, so a false flag and an absent one look
					// the same to a reader.
					if(identifier640 != false)
					{
						writer.WriteTag(3, WireType.Varint);
						writer.WriteBool(identifier640);
					}
					if(identifier641 != null)
					{
						writer.WriteTag(4, WireType.LengthDelimited);
						writer.WriteString(identifier641);
					}
					if(identifier642 != null)
					{
						writer.WriteTag(5, WireType.LengthDelimited);
						writer.WriteMessage(identifier642, sizeCacheId);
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
								identifier638 = reader.ReadString();
							else
								throw new WrongWireTypeException(1, "Token");
						} break;
						
						case 2:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier639 = reader.ReadString();
							else
								throw new WrongWireTypeException(2, "UserId");
						} break;
						
						case 3:
						{
							if(wiretype == WireType.Varint)
								identifier640 = reader.ReadBool();
							else
								throw new WrongWireTypeException(3, "ShowBranding");
						} break;
						
						case 4:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier641 = reader.ReadString();
							else
								throw new WrongWireTypeException(4, "GameFSRedirectMap");
						} break;
						
						case 5:
						{
							if(wiretype == WireType.LengthDelimited)
								identifier642 = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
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
				
				if(identifier638 != null)
					size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(identifier638);
				if(identifier639 != null)
					size += MessageSizer.GetTagSize(2) + MessageSizer.GetStringSize(identifier639);
				if(identifier640 != false)
					size += MessageSizer.GetTagSize(3) + MessageSizer.GetBoolSize(identifier640);
				if(identifier641 != null)
					size += MessageSizer.GetTagSize(4) + MessageSizer.GetStringSize(identifier641);
				if(identifier642 != null)
					size += MessageSizer.GetTagSize(5) + MessageSizer.GetMessageSize(identifier642, sizeCacheId);

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
			#endregion
		}
		
		/// <summary>
		/// Same pattern as identifier624, but with request number 412 and reply identifier637.
		/// Failures are reported as PlayerIOError.
		/// </summary>
		abstract public class identifier643<T>
		{		
			/// <summary>
			/// PlayerIO GameID
			/// </summary>
			public string GameId;
			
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
			
			public Channel Channel;
			
			bool inUse;
			Callback<T> onSuccess;
			
			abstract public T Convert(Channel.identifier637 output);
			
			/// <summary>
			/// Starts the service and waits for the result.
			/// </summary>
			public T Call()
			{
				
				
				// The blocking form neither checks nor sets inUse. This must use the same number
				// and field mapping as CallAsync below.
				var output = Channel.Call<Channel.identifier630, Channel.identifier637, PlayerIOError>(
					412,
					new Channel.identifier630
					{
						identifier631 = GameId,
						identifier632 = UserId,
						identifier633 = GameAuthToken,
						identifier634 = PlayerInsightSegments,
						identifier635 = ClientAPI,
						identifier636 = KeyValueConverter.Convert(ClientInfo)
					}
				);

				return Convert(output);
			}
			
			/// <summary>
			/// Starts the service and calls either onSuccess or onError when a server response is arrived.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				// Only one CallAsync per instance is allowed, because inUse is never reset in this
				// class.
				if (inUse)
					throw new System.Exception("Caller already in use");

				inUse = true;
				
					
				this.onSuccess = onSuccess;
				Channel.Call<Channel.identifier630, Channel.identifier637, PlayerIOError>(
					412,
					new Channel.identifier630
					{
						identifier631 = GameId,
						identifier632 = UserId,
						identifier633 = GameAuthToken,
						identifier634 = PlayerInsightSegments,
						identifier635 = ClientAPI,
						identifier636 = KeyValueConverter.Convert(ClientInfo)
					},
					new Callback<Channel.identifier637>(success),
					onError
				);
			}
			void success(Channel.identifier637 output)
			{
				// Convert runs whether or not a success callback was supplied.
				T result = Convert(output);
				if (onSuccess != null)
					onSuccess(result);
			}
		}
		
		
		public partial class identifier644 : IMessage
		{			
			  
			private string userId;
			public string identifier645
			{
				get { return userId; }
				set { userId = value; }
			}
			  
			private int from;
			public int identifier646
			{
				get { return from; }
				set { from = value; }
			}
			  
			private int to;
			public int identifier647
			{
				get { return to; }
				set { to = value; }
			}

				
			private object cachedSizeId;
			private int cachedSize;

			  
			/// <summary>
			/// Both ints are written only when nonzero, so a bound of 0 is omitted and reads back
			/// as 0.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId) {
				{
					if(identifier645 != null)
					{
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(identifier645);
					}
					if(identifier646 != 0)
					{
						writer.WriteTag(2, WireType.Varint);
						writer.WriteInt32(identifier646);
					}
					if(identifier647 != 0)
					{
						writer.WriteTag(3, WireType.Varint);
						writer.WriteInt32(identifier647);
					}
				}
			}
		}
	}
}

#pragma warning restore 1591
