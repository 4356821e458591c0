/*
 * Each small class below subclasses a channel caller and overrides Convert to turn its typed reply
 * into one printable string. Main builds one HttpChannel, sets it on every caller, and runs each
 * call through Try, which prints either that string or the PlayerIOError it catches. The calls run
 * in a fixed order, and the room id from the create step is kept in a local that the next room
 * update reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using PlayerIOClient.Internal;
using M = PlayerIOClient.Internal.Channel;

// Signs in, creates, updates and lists a room, saves and loads an object, reports and reads a score, and
// shows two errors, against the server PLAYERIO_ENDPOINT names (default http://127.0.0.1:7800).
class Register : M.RegisterCaller<string> { public override string Convert(M.RegisterOutput o) { return o.UserId; } }
class Login : M.PasswordLoginCaller<string> { public override string Convert(M.PasswordLoginOutput o) { return o.UserId; } }
class CreateRoom : M.CallCreateRoom<string> { public override string Convert(M.CreateRoomOutput o) { return o.RoomId; } }
class ListRooms : M.ListRoomsCaller<string>
{
	public override string Convert(M.ListRoomsOutput o)
	{
		// Each room prints as its id, its online count and its data pairs, and rooms are joined
		// with ", ": a room "r1" with 2 online and mode=duel gives "r1 (2 online, mode=duel)".
		return string.Join(", ", o.Rooms.Select(r => r.Id + " (" + r.OnlineUsers + " online, " + string.Join(" ", r.RoomData.Select(d => d.Key + "=" + d.Value)) + ")"));
	}
}
class Save : M.DbSaveChangesLogCall<string> { public override string Convert(M.DbVersionMessage o) { return string.Join(", ", o.Versions); } }
class Load : M.DbSaveChangesMessageCall<string>
{
	public override string Convert(M.SaveMessages o)
	{
		// Only each property's String field is printed, so Teams/alice at version 1 with its name
		// set shows as "alice v1: name=Red Lions".
		return string.Join("; ", o.Objects.Select(x => x.Key + " v" + x.Version + ": " + string.Join(", ", x.Properties.Select(p => p.Name + "=" + p.Value.String))));
	}
}
class SaveScore : M.ProgressSaveCaller<string> { public override string Convert(M.ProgressSaveOutput o) { return o.OneScore.Score + ", rank " + o.OneScore.TopRank; } }
class ReadScores : M.ProgressGetMultipleCaller<string>
{
	public override string Convert(M.ProgressGetMultipleOutput o)
	{
		return string.Join(", ", o.OneScores.Select(s => s.UserId + " " + s.Score + " (" + s.Percentile + "%)"));
	}
}

static class Program
{
	static void Main()
	{
		// Falls back to the local address when PLAYERIO_ENDPOINT is unset.
		var channel = new HttpChannel(Environment.GetEnvironmentVariable("PLAYERIO_ENDPOINT") ?? "http://127.0.0.1:7800");
		Try("register alice", () => new Register { Channel = channel, GameId = "game", Username = "alice", Password = "secret" }.Call());
		Try("sign in alice", () => new Login { Channel = channel, GameId = "game", UsernameOrEmail = "alice", Password = "secret" }.Call());
		// Stays null if the create call throws, and the room update then sends that null as
		// ExtendedRoomId.
		string room = null;
		Try("create room", () => room = new CreateRoom { Channel = channel, RoomType = "match", Visible = true, RoomData = new Dictionary<string, string> { { "mode", "duel" } } }.Call());
		// The update's own result is dropped, and returning "done" lets the lambda fit Try's
		// Func<string>.
		Try("set the room's mode to race", () => { new M.ProgressPrimitive { Channel = channel, ExtendedRoomId = room, Visible = 1, RoomData = new Dictionary<string, string> { { "mode", "race" } } }.Call(); return "done"; });
		Try("list rooms", () => new ListRooms { Channel = channel, RoomType = "match" }.Call());
		var name = new M.PropertyValueMessage { ValueType = M.ValueType.String, String = "Red Lions" };
		Try("save Teams/alice", () => new Save { Channel = channel, CreateIfMissing = true, Changesets = new List<M.ObjectChangesMessage>
			{ new M.ObjectChangesMessage { Table = "Teams", Key = "alice", Changes = new List<M.PropertyChangeMessage> { new M.PropertyChangeMessage { Name = "name", Value = name } } } } }.Call());
		Try("load Teams/alice", () => new Load { Channel = channel, ObjectIds = Keys("Teams", "alice") }.Call());
		Try("report score 42", () => new SaveScore { Channel = channel, Score = 42 }.Call());
		Try("read scores", () => new ReadScores { Channel = channel, UserIds = new List<string> { "alice" } }.Call());
		Try("load Teams/nobody", () => new Load { Channel = channel, ObjectIds = Keys("Teams", "nobody") }.Call());
		Try("sign in with a wrong password", () => new Login { Channel = channel, GameId = "game", UsernameOrEmail = "alice", Password = "guess" }.Call());
	}

	/// <summary>
	/// Builds one operation naming one table and one key.
	/// </summary>
	static List<M.ObjectOperation> Keys(string table, string key)
	{
		return new List<M.ObjectOperation> { new M.ObjectOperation { Table = table, Keys = new List<string> { key } } };
	}

	/// <summary>
	/// Only PlayerIOError is caught, so any other exception leaves Main and ends the run.
	/// </summary>
	static void Try(string what, Func<string> call)
	{
		try
		{
			Console.WriteLine(what + ": " + call());
		}
		catch (PlayerIOError e)
		{
			// A registration error also shows its UsernameError in brackets.
			Console.WriteLine(what + ": " + e.GetType().Name + " " + e.ErrorCode + ": " + e.Message
				+ (e is PlayerIORegistrationError r ? " (" + r.UsernameError + ")" : ""));
		}
	}
}
