/*
 * Defines the protobuf-style messages exchanged over a service channel for events, virtual
 * currency and scores, together with one caller class per request kind. Each message writes its
 * non-default fields with a tag and wire type, reads them back in a loop that skips unknown tags,
 * and computes its encoded size under a caching token. Each caller copies its public fields into a
 * fresh args message and passes it, with a fixed number, to Channel.Call. Either it blocks for the
 * reply or it hands the reply to callbacks it stored. The generic callers route every reply
 * through an abstract Convert that a subclass supplies.
 */
using ServiceChannel = PlayerIOClient.Internal.Channel;
using WireType = Google.Protobuf.WireFormat.WireType;
namespace PlayerIOClient.Internal {
public abstract partial class Channel {
	#region Messages
	public partial class AddEventsArgs : IMessage {
		/// <summary>
		/// Repeated field 1. Entries are written in list order and null entries are dropped on
		/// write, so a list {a, null, b} reaches the wire as two records.
		/// </summary>
		public System.Collections.Generic.List<ServiceChannel.EventEntry> Events { get; set; }
		#region Serialization
		/// <summary>
		/// Writes one tag-1 length-delimited record per non-null entry and nothing at all when
		/// Events is null or empty. The same sizeCacheId that CalculateSize received is passed on
		/// to WriteMessage for each entry.
		/// </summary>
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (Events != null && Events.Count > 0) {
				foreach (var message in Events) {
					if (message != null) {
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteMessage(message, sizeCacheId);
					}
				}
			}
		}
		/// <summary>
		/// Reads fields until ReadHeader returns false. Each tag-1 record appends one entry, so the
		/// list grows across repeated records and stays null if none arrive. Tag 1 with any other
		/// wire type throws WrongWireTypeException, and all other tags are skipped.
		/// </summary>
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							if (Events == null) Events = new System.Collections.Generic.List<ServiceChannel.EventEntry>();
							Events.Add(reader.ReadMessage<ServiceChannel.EventEntry>(new ServiceChannel.EventEntry()));
						} else throw new WrongWireTypeException(tindex, "Events");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Sums tag plus message size for exactly the non-null entries Serialize writes, so the two
		/// loops must change together. The result is stored under sizeCacheId and compared by
		/// reference: a second call with the same token returns the stored number even if Events
		/// changed in between, so sizes must be taken after the last edit or under a new token.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (Events != null && Events.Count > 0) {
				foreach (var message in Events) {
					if (message != null) {
						size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(message, sizeCacheId);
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
	/// One element of AddEventsArgs.Events, carrying EventType in field 1 and Value in field 2.
	/// </summary>
	public class EventEntry : IMessage {
		public string EventType { get; set; }
		public int Value { get; set; }
		#region Serialization
		/// <summary>
		/// Fields at their default are omitted: a null EventType or a Value of 0 writes no bytes,
		/// while an empty string is non-null and is still written. An entry with a null EventType
		/// and a Value of 0 serializes to zero bytes.
		/// </summary>
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (EventType != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteString(EventType);
			}
			if (Value != 0) {
				writer.WriteTag(2, WireType.Varint);
				writer.WriteInt32(Value);
			}
		}
		/// <summary>
		/// Fields absent from the wire keep their current values, so reading into a fresh entry
		/// turns an omitted Value back into 0 and an omitted EventType into null. A repeated field
		/// 1 or 2 overwrites the earlier value.
		/// </summary>
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							EventType = reader.ReadString();
						} else throw new WrongWireTypeException(tindex, "EventType");
						break;
					}
					case 2: {
						if (wt == WireType.Varint) {
							Value = reader.ReadInt32();
						} else throw new WrongWireTypeException(tindex, "Value");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Mirrors the omission rules of Serialize. Under standard protobuf varint sizes, a Value
		/// of 5 adds one tag byte and one value byte, and a Value of 300 adds one tag byte and two
		/// value bytes.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (EventType != null) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(EventType);
			}
			if (Value != 0) {
				size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(Value);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		/// <summary>
		/// Token of the last CalculateSize call, compared by reference. cachedSize holds the size
		/// computed under that token.
		/// </summary>
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Reply with no fields: Serialize writes nothing, Deserialize skips whatever fields it meets,
	/// and the size is always 0.
	/// </summary>
	public class AddEventsOutput : IMessage {
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Builds an AddEventsArgs from its public fields at the moment of the call. Channel and Events
	/// must be set before either call method.
	/// </summary>
	public class AddEventsCaller {
		public ServiceChannel Channel;
		/// <summary>
		/// Set by CallAsync and never cleared, so one instance can start CallAsync only once. Call
		/// neither checks nor sets it.
		/// </summary>
		private bool inUse;
		private Callback onSuccess;
		public System.Collections.Generic.List<ServiceChannel.EventEntry> Events;

		/// <summary>
		/// Blocks on the request and discards the reply. The args object holds the same Events list
		/// object, not a copy.
		/// </summary>
		public void Call() {
			Channel.Call<ServiceChannel.AddEventsArgs, ServiceChannel.AddEventsOutput, PlayerIOError>(311, new ServiceChannel.AddEventsArgs {
				Events = Events
			});
		}
		/// <summary>
		/// A second CallAsync on the same instance throws before anything is sent. onSuccess is
		/// kept for the success handler, while onError goes straight to Channel.Call.
		/// </summary>
		public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.AddEventsArgs, ServiceChannel.AddEventsOutput, PlayerIOError>(311, new ServiceChannel.AddEventsArgs {
				Events = Events
			}, success, onError);
		}

		/// <summary>
		/// Ignores the empty reply and invokes the stored callback, if one was given, with no
		/// arguments.
		/// </summary>
		private void success(ServiceChannel.AddEventsOutput output) {
			if (onSuccess != null) onSuccess();
		}
	}

	/// <summary>
	/// Currency travels in field 1 and Amount in field 2. Each is omitted when null or 0, so with
	/// Currency set and an Amount of 0 only field 1 is sent, and the receiver reads Amount back as
	/// 0.
	/// </summary>
	public class VirtualCurrencyAddArgs : IMessage {
		public string Currency { get; set; }
		public int Amount { get; set; }
		#region Serialization
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (Currency != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteString(Currency);
			}
			if (Amount != 0) {
				writer.WriteTag(2, WireType.Varint);
				writer.WriteInt32(Amount);
			}
		}
		/// <summary>
		/// Field 1 must arrive length-delimited and field 2 as a varint, or WrongWireTypeException
		/// is thrown. Unknown tags are skipped.
		/// </summary>
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							Currency = reader.ReadString();
						} else throw new WrongWireTypeException(tindex, "Currency");
						break;
					}
					case 2: {
						if (wt == WireType.Varint) {
							Amount = reader.ReadInt32();
						} else throw new WrongWireTypeException(tindex, "Amount");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Counts exactly the fields Serialize writes. Under standard protobuf int32 encoding, a
		/// negative Amount is a sign-extended varint and takes ten bytes plus its tag.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (Currency != null) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(Currency);
			}
			if (Amount != 0) {
				size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(Amount);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Reply with no fields: nothing is written, every field is skipped on read, and the size is 0.
	/// </summary>
	public class VirtualCurrencyAddOutput : IMessage {
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Copies Currency and Amount into a new args object on every call, so changing these fields
	/// after a call leaves an already built request unchanged.
	/// </summary>
	public class VirtualCurrencyAddCaller {
		public ServiceChannel Channel;
		private bool inUse;
		private Callback onSuccess;
		public string Currency;
		public int Amount;

		/// <summary>
		/// Blocks on the request and discards the reply.
		/// </summary>
		public void Call() {
			Channel.Call<ServiceChannel.VirtualCurrencyAddArgs, ServiceChannel.VirtualCurrencyAddOutput, PlayerIOError>(314, new ServiceChannel.VirtualCurrencyAddArgs {
				Currency = Currency,
				Amount = Amount
			});
		}
		/// <summary>
		/// Follows the same single-use rule as AddEventsCaller.CallAsync: a second call on one
		/// instance throws.
		/// </summary>
		public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.VirtualCurrencyAddArgs, ServiceChannel.VirtualCurrencyAddOutput, PlayerIOError>(314, new ServiceChannel.VirtualCurrencyAddArgs {
				Currency = Currency,
				Amount = Amount
			}, success, onError);
		}

		/// <summary>
		/// Ignores the reply and invokes the stored callback, if any.
		/// </summary>
		private void success(ServiceChannel.VirtualCurrencyAddOutput output) {
			if (onSuccess != null) onSuccess();
		}
	}

	/// <summary>
	/// Request with no fields; it always serializes to zero bytes and reports a size of 0.
	/// </summary>
	public class VirtualCurrencyGetArgs : IMessage {
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Reply with no fields. Any data the reply carries is skipped during Deserialize, so success
	/// has nothing to pass on.
	/// </summary>
	public class VirtualCurrencyGetOutput : IMessage {
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Has no request fields, so only Channel must be set before calling.
	/// </summary>
	public class VirtualCurrencyGetCaller {
		public ServiceChannel Channel;
		private bool inUse;
		private Callback onSuccess;

		public void Call() {
			Channel.Call<ServiceChannel.VirtualCurrencyGetArgs, ServiceChannel.VirtualCurrencyGetOutput, PlayerIOError>(317, new ServiceChannel.VirtualCurrencyGetArgs());
		}
		/// <summary>
		/// Single-use like the other callers: inUse stays true after the first call.
		/// </summary>
		public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.VirtualCurrencyGetArgs, ServiceChannel.VirtualCurrencyGetOutput, PlayerIOError>(317, new ServiceChannel.VirtualCurrencyGetArgs(), success, onError);
		}

		private void success(ServiceChannel.VirtualCurrencyGetOutput output) {
			if (onSuccess != null) onSuccess();
		}
	}

	/// <summary>
	/// Request with no fields: it writes nothing, skips everything on read, and has size 0.
	/// </summary>
	public class VirtualCurrencyListArgs : IMessage {
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Reply with no fields, so every field in the reply is skipped on read.
	/// </summary>
	public class VirtualCurrencyListOutput : IMessage {
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Sends an empty request. Only Channel needs to be set, and CallAsync may be used once per
	/// instance.
	/// </summary>
	public class VirtualCurrencyListCaller {
		public ServiceChannel Channel;
		private bool inUse;
		private Callback onSuccess;

		public void Call() {
			Channel.Call<ServiceChannel.VirtualCurrencyListArgs, ServiceChannel.VirtualCurrencyListOutput, PlayerIOError>(320, new ServiceChannel.VirtualCurrencyListArgs());
		}
		public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.VirtualCurrencyListArgs, ServiceChannel.VirtualCurrencyListOutput, PlayerIOError>(320, new ServiceChannel.VirtualCurrencyListArgs(), success, onError);
		}

		private void success(ServiceChannel.VirtualCurrencyListOutput output) {
			if (onSuccess != null) onSuccess();
		}
	}

	/// <summary>
	/// Carries UserIds as the repeated string field 1.
	/// </summary>
	public class ProgressGetMultipleArgs : IMessage {
		public System.Collections.Generic.List<string> UserIds { get; set; }
		#region Serialization
		/// <summary>
		/// Null ids are dropped, while an empty string is still sent. For {"a", null, "b"} two
		/// records are written, and Deserialize on the receiving side yields a two-element list.
		/// </summary>
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (UserIds != null && UserIds.Count > 0) {
				foreach (var message in UserIds) {
					if (message != null) {
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteString(message);
					}
				}
			}
		}
		/// <summary>
		/// Appends one id per tag-1 record. The list stays null when no record arrives, rather than
		/// becoming empty.
		/// </summary>
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							if (UserIds == null) UserIds = new System.Collections.Generic.List<string>();
							UserIds.Add(reader.ReadString());
						} else throw new WrongWireTypeException(tindex, "UserIds");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Applies the same per-element null skip as Serialize, so the computed size matches the
		/// bytes written.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (UserIds != null && UserIds.Count > 0) {
				foreach (var message in UserIds) {
					if (message != null) {
						size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(message);
					}
				}
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Carries OneScores as the repeated message field 1.
	/// </summary>
	public class ProgressGetMultipleOutput : IMessage {
		public System.Collections.Generic.List<ServiceChannel.OneScoreValue> OneScores { get; set; }
		#region Serialization
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (OneScores != null && OneScores.Count > 0) {
				foreach (var message in OneScores) {
					if (message != null) {
						writer.WriteTag(1, WireType.LengthDelimited);
						writer.WriteMessage(message, sizeCacheId);
					}
				}
			}
		}
		/// <summary>
		/// Each tag-1 record is read through ReadMessage into a new OneScoreValue. With no records,
		/// OneScores stays null, and Convert implementations must expect that.
		/// </summary>
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							if (OneScores == null) OneScores = new System.Collections.Generic.List<ServiceChannel.OneScoreValue>();
							OneScores.Add(reader.ReadMessage<ServiceChannel.OneScoreValue>(new ServiceChannel.OneScoreValue()));
						} else throw new WrongWireTypeException(tindex, "OneScores");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Counts only the non-null scores that Serialize writes, passing the token down for each
		/// nested size.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (OneScores != null && OneScores.Count > 0) {
				foreach (var message in OneScores) {
					if (message != null) {
						size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(message, sizeCacheId);
					}
				}
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}
	/// <summary>
	/// UserId, Score, Percentile and TopRank occupy fields 1 to 4. Percentile is the only
	/// fixed-width field.
	/// </summary>
	public class OneScoreValue : IMessage {
		public string UserId { get; set; }
		public int Score { get; set; }
		public float Percentile { get; set; }
		public int TopRank { get; set; }
		#region Serialization
		/// <summary>
		/// Each field is omitted at its default. For Percentile, -0.0F compares equal to 0F and is
		/// omitted as well, while NaN compares unequal to 0F and is written.
		/// </summary>
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (UserId != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteString(UserId);
			}
			if (Score != 0) {
				writer.WriteTag(2, WireType.Varint);
				writer.WriteInt32(Score);
			}
			if (Percentile != 0F) {
				// Fixed32 carries the float as four bytes whatever its value.
				writer.WriteTag(3, WireType.Fixed32);
				writer.WriteFloat(Percentile);
			}
			if (TopRank != 0) {
				writer.WriteTag(4, WireType.Varint);
				writer.WriteInt32(TopRank);
			}
		}
		/// <summary>
		/// Field 3 must arrive as Fixed32 and the other fields in their own wire types, or
		/// WrongWireTypeException is thrown. Unknown tags are skipped.
		/// </summary>
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							UserId = reader.ReadString();
						} else throw new WrongWireTypeException(tindex, "UserId");
						break;
					}
					case 2: {
						if (wt == WireType.Varint) {
							Score = reader.ReadInt32();
						} else throw new WrongWireTypeException(tindex, "Score");
						break;
					}
					case 3: {
						if (wt == WireType.Fixed32) {
							Percentile = reader.ReadFloat();
						} else throw new WrongWireTypeException(tindex, "Percentile");
						break;
					}
					case 4: {
						if (wt == WireType.Varint) {
							TopRank = reader.ReadInt32();
						} else throw new WrongWireTypeException(tindex, "TopRank");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Example: UserId null, Score 10, Percentile 0.5 and TopRank 0 count only fields 2 and 3.
		/// Under standard protobuf sizes that is 2 bytes for Score plus 5 for Percentile, 7 in all.
		/// </summary>
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (UserId != null) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetStringSize(UserId);
			}
			if (Score != 0) {
				size += MessageSizer.GetTagSize(2) + MessageSizer.GetInt32Size(Score);
			}
			if (Percentile != 0F) {
				size += MessageSizer.GetTagSize(3) + MessageSizer.GetFloatSize(Percentile);
			}
			if (TopRank != 0) {
				size += MessageSizer.GetTagSize(4) + MessageSizer.GetInt32Size(TopRank);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Abstract; a subclass supplies Convert, which turns the reply into T on both the blocking
	/// path and the callback path.
	/// </summary>
	public abstract class ProgressGetMultipleCaller<T> {
		public ServiceChannel Channel;
		private bool inUse;
		private Callback<T> onSuccess;
		public System.Collections.Generic.List<string> UserIds;

		/// <summary>
		/// Called once per successful reply. output.OneScores may be null when the reply lists no
		/// scores.
		/// </summary>
		public abstract T Convert(ServiceChannel.ProgressGetMultipleOutput output);
		/// <summary>
		/// Returns whatever Convert produces, and any exception thrown inside Convert propagates to
		/// the caller of Call.
		/// </summary>
		public T Call() {
			var output = Channel.Call<ServiceChannel.ProgressGetMultipleArgs, ServiceChannel.ProgressGetMultipleOutput, PlayerIOError>(351, new ServiceChannel.ProgressGetMultipleArgs {
				UserIds = UserIds
			});
			return Convert(output);
		}
		/// <summary>
		/// A second call on the same instance throws. The args share the UserIds list object with
		/// this caller.
		/// </summary>
		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.ProgressGetMultipleArgs, ServiceChannel.ProgressGetMultipleOutput, PlayerIOError>(351, new ServiceChannel.ProgressGetMultipleArgs {
				UserIds = UserIds
			}, success, onError);
		}

		/// <summary>
		/// Convert runs before onSuccess is checked, so it runs even when no success callback was
		/// given.
		/// </summary>
		private void success(ServiceChannel.ProgressGetMultipleOutput output) {
			var result = Convert(output);
			if (onSuccess != null) onSuccess(result);
		}
	}

	/// <summary>
	/// Score travels in field 1. A Score of 0 is not written, which leaves the message empty.
	/// </summary>
	public class ProgressSaveArgs : IMessage {
		public int Score { get; set; }
		#region Serialization
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (Score != 0) {
				writer.WriteTag(1, WireType.Varint);
				writer.WriteInt32(Score);
			}
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.Varint) {
							Score = reader.ReadInt32();
						} else throw new WrongWireTypeException(tindex, "Score");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (Score != 0) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size(Score);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Holds a single OneScoreValue in field 1. It stays null when the reply omits it, and a
	/// repeated field 1 replaces the earlier value.
	/// </summary>
	public class ProgressSaveOutput : IMessage {
		public ServiceChannel.OneScoreValue OneScore { get; set; }
		#region Serialization
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (OneScore != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteMessage(OneScore, sizeCacheId);
			}
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							OneScore = reader.ReadMessage<ServiceChannel.OneScoreValue>(new ServiceChannel.OneScoreValue());
						} else throw new WrongWireTypeException(tindex, "OneScore");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (OneScore != null) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(OneScore, sizeCacheId);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Abstract like ProgressGetMultipleCaller: the Score field is copied into a new args object on
	/// each call, and the reply passes through Convert.
	/// </summary>
	public abstract class ProgressSaveCaller<T> {
		public ServiceChannel Channel;
		private bool inUse;
		private Callback<T> onSuccess;
		public int Score;

		/// <summary>
		/// output.OneScore may be null when the reply omits field 1.
		/// </summary>
		public abstract T Convert(ServiceChannel.ProgressSaveOutput output);
		public T Call() {
			var output = Channel.Call<ServiceChannel.ProgressSaveArgs, ServiceChannel.ProgressSaveOutput, PlayerIOError>(354, new ServiceChannel.ProgressSaveArgs {
				Score = Score
			});
			return Convert(output);
		}
		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.ProgressSaveArgs, ServiceChannel.ProgressSaveOutput, PlayerIOError>(354, new ServiceChannel.ProgressSaveArgs {
				Score = Score
			}, success, onError);
		}

		/// <summary>
		/// Converts first, then invokes the stored callback, if any, with the result.
		/// </summary>
		private void success(ServiceChannel.ProgressSaveOutput output) {
			var result = Convert(output);
			if (onSuccess != null) onSuccess(result);
		}
	}

	/// <summary>
	/// Same layout as ProgressSaveArgs: Score in field 1, omitted when it is 0.
	/// </summary>
	public class ProgressSaveLowestArgs : IMessage {
		public int Score { get; set; }
		#region Serialization
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (Score != 0) {
				writer.WriteTag(1, WireType.Varint);
				writer.WriteInt32(Score);
			}
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.Varint) {
							Score = reader.ReadInt32();
						} else throw new WrongWireTypeException(tindex, "Score");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (Score != 0) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetInt32Size(Score);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Same shape as ProgressSaveOutput: one optional OneScoreValue in field 1, which stays null if
	/// absent.
	/// </summary>
	public class ProgressSaveLowestOutput : IMessage {
		public ServiceChannel.OneScoreValue OneScore { get; set; }
		#region Serialization
		public void Serialize(MessageWriter writer, object sizeCacheId) {
			if (OneScore != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteMessage(OneScore, sizeCacheId);
			}
		}
		public void Deserialize(MessageReader reader) {
			int tindex;
			WireType wt;
			while (reader.ReadHeader(out tindex, out wt)) {
				switch (tindex) {
					case 1: {
						if (wt == WireType.LengthDelimited) {
							OneScore = reader.ReadMessage<ServiceChannel.OneScoreValue>(new ServiceChannel.OneScoreValue());
						} else throw new WrongWireTypeException(tindex, "OneScore");
						break;
					}
					default: {
						reader.Skip(tindex, wt);
						break;
					}
				}
			}
		}
		public int CalculateSize(object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) return cachedSize;
			int size = 0;
			if (OneScore != null) {
				size += MessageSizer.GetTagSize(1) + MessageSizer.GetMessageSize(OneScore, sizeCacheId);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
		#endregion
		private object cachedSizeId;
		private int cachedSize;
	}

	/// <summary>
	/// Abstract like ProgressSaveCaller, but its requests go out as ProgressSaveLowestArgs and its
	/// replies come back as ProgressSaveLowestOutput.
	/// </summary>
	public abstract class ProgressSaveLowestCaller<T> {
		public ServiceChannel Channel;
		private bool inUse;
		private Callback<T> onSuccess;
		public int Score;

		public abstract T Convert(ServiceChannel.ProgressSaveLowestOutput output);
		public T Call() {
			var output = Channel.Call<ServiceChannel.ProgressSaveLowestArgs, ServiceChannel.ProgressSaveLowestOutput, PlayerIOError>(357, new ServiceChannel.ProgressSaveLowestArgs {
				Score = Score
			});
			return Convert(output);
		}
		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			if (inUse) throw new System.Exception("Caller already in use");
			inUse = true;
			this.onSuccess = onSuccess;
			Channel.Call<ServiceChannel.ProgressSaveLowestArgs, ServiceChannel.ProgressSaveLowestOutput, PlayerIOError>(357, new ServiceChannel.ProgressSaveLowestArgs {
				Score = Score
			}, success, onError);
		}

		/// <summary>
		/// Convert runs even when onSuccess is null, and its result is passed to the callback when
		/// one is stored.
		/// </summary>
		private void success(ServiceChannel.ProgressSaveLowestOutput output) {
			var result = Convert(output);
			if (onSuccess != null) onSuccess(result);
		}
	}

	public partial class ProgressGetArgs : IMessage {
		/// <summary>
		/// Size-cache token and stored size for this message, used in the same way as in the other
		/// message classes.
		/// </summary>
		private object cachedSizeId;
		private int cachedSize;
		/// <summary>
		/// Writes nothing, so this request always has an empty body.
		/// </summary>
		public void Serialize(MessageWriter writer, object sizeCacheId) {
		}
	}
	#endregion
}
}
