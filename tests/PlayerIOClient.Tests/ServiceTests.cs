/*
 * Runs end-to-end tests of the client's service callers against a PlayerIOServer listening on a
 * loopback port. The constructor picks the port, starts the server and points an HttpChannel at
 * it, and Dispose stops the server. xUnit builds a new instance for each test, so each test gets
 * its own server and channel. Tests that need a user call SignIn first. Each test then sends a
 * chain of calls through the pass-through callers and checks either reply fields or the error code
 * the server returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PlayerIOClient;
using PlayerIOClient.Internal;
using Xunit;
using M = PlayerIOClient.Internal.Channel;
using WireType = Google.Protobuf.WireFormat.WireType;

// Each caller hands back the raw reply.
class Authenticate : M.AuthenticateCaller<M.AuthenticateOutput> { public override M.AuthenticateOutput Convert(M.AuthenticateOutput o) { return o; } }
class PlayCodes : M.play_codes<M.response_play_codes> { public override M.response_play_codes Convert(M.response_play_codes o) { return o; } }
class Register : M.RegisterCaller<M.RegisterOutput> { public override M.RegisterOutput Convert(M.RegisterOutput o) { return o; } }
class Login : M.PasswordLoginCaller<M.PasswordLoginOutput> { public override M.PasswordLoginOutput Convert(M.PasswordLoginOutput o) { return o; } }
class CreateRoom : M.CallCreateRoom<M.CreateRoomOutput> { public override M.CreateRoomOutput Convert(M.CreateRoomOutput o) { return o; } }
class JoinRoom : M.CallJoinRoom<M.JoinRoomOutput> { public override M.JoinRoomOutput Convert(M.JoinRoomOutput o) { return o; } }
class ListRooms : M.ListRoomsCaller<M.ListRoomsOutput> { public override M.ListRoomsOutput Convert(M.ListRoomsOutput o) { return o; } }
class Create : M.LoadPlayerObjectCallCaller<M.LoadPlayerObjectCallCallerResult> { public override M.LoadPlayerObjectCallCallerResult Convert(M.LoadPlayerObjectCallCallerResult o) { return o; } }
class Load : M.DbSaveChangesMessageCall<M.SaveMessages> { public override M.SaveMessages Convert(M.SaveMessages o) { return o; } }
class Save : M.DbSaveChangesLogCall<M.DbVersionMessage> { public override M.DbVersionMessage Convert(M.DbVersionMessage o) { return o; } }
class Progress : M.AchievementChangeCaller<M.AchievementChangeOutput> { public override M.AchievementChangeOutput Convert(M.AchievementChangeOutput o) { return o; } }
class Refresh : M.achievements_refresh<M.response_achievements_refresh> { public override M.response_achievements_refresh Convert(M.response_achievements_refresh o) { return o; } }
class SaveScore : M.ProgressSaveCaller<M.ProgressSaveOutput> { public override M.ProgressSaveOutput Convert(M.ProgressSaveOutput o) { return o; } }
class ReadScores : M.ProgressGetMultipleCaller<M.ProgressGetMultipleOutput> { public override M.ProgressGetMultipleOutput Convert(M.ProgressGetMultipleOutput o) { return o; } }
class DeleteRequests : M.game_requests_delete<M.response_game_requests_delete> { public override M.response_game_requests_delete Convert(M.response_game_requests_delete o) { return o; } }

public class ServiceTests : IDisposable
{
	readonly PlayerIOServer server;
	readonly HttpChannel channel;
	readonly int port;

	public ServiceTests()
	{
		// Binding port 0 lets the operating system choose a free port. The listener is stopped
		// right after its port is read so the server can bind that same number.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server = new PlayerIOServer(port);
		server.Start();
		// The channel URL uses the chosen port, which lets the room test compare join endpoints
		// against it.
		channel = new HttpChannel("http://127.0.0.1:" + port);
	}

	public void Dispose() { server.Stop(); }

	/// <summary>
	/// Registers the name with password "pw", then logs in and returns the login reply's UserId.
	/// Calling it twice with one name fails at registration, as TakenNameIsARegistrationError
	/// shows.
	/// </summary>
	string SignIn(string name)
	{
		new Register { Channel = channel, Username = name, Password = "pw" }.Call();
		return new Login { Channel = channel, UsernameOrEmail = name, Password = "pw" }.Call().UserId;
	}

	/// <summary>
	/// Builds a change that sets the named property to a string value. The object test uses it for
	/// both the created and the changed team name.
	/// </summary>
	static M.PropertyChangeMessage Text(string name, string text)
	{
		return new M.PropertyChangeMessage { Name = name, Value = new M.PropertyValueMessage { ValueType = M.ValueType.String, String = text } };
	}

	[Fact]
	public void SignInGivesTokenAndWrongPasswordFails()
	{
		// Registration alone stores the returned token on the channel, which the second assert
		// checks.
		var reply = new Register { Channel = channel, Username = "ann", Password = "pw" }.Call();
		Assert.Equal("ann", reply.UserId);
		Assert.Equal(reply.Token, channel.Token);
		// The same user with a wrong password makes the server answer with its InvalidPassword
		// code, raised as a PlayerIOError.
		var e = Assert.Throws<PlayerIOError>(() => new Login { Channel = channel, UsernameOrEmail = "ann", Password = "no" }.Call());
		Assert.Equal(PlayerIOServer.InvalidPassword, e.ErrorCode);
	}

	[Fact]
	public void TakenNameIsARegistrationError()
	{
		SignIn("bob");
		// A name already taken raises the registration-specific error, and its UsernameError
		// carries the server's text.
		var e = Assert.Throws<PlayerIORegistrationError>(() => new Register { Channel = channel, Username = "bob", Password = "pw" }.Call());
		Assert.Equal("Name missing or taken", e.UsernameError);
	}

	[Fact]
	public void SignedInServiceCallsAreAnswered()
	{
		// Authenticate with a userId argument signs the channel in without registering. The calls
		// below have no asserts, so the test passes as long as none of them throws.
		new Authenticate { Channel = channel, AuthenticationArguments = new Dictionary<string, string> { { "userId", "mo" } } }.Call();
		Assert.NotNull(channel.Token);
		new M.WriteError { Channel = channel, Error = "boom" }.Call();
		new M.AddEventsCaller { Channel = channel, Events = new List<M.EventEntry> { new M.EventEntry { EventType = "goal", Value = 1 } } }.Call();
		new M.VirtualCurrencyAddCaller { Channel = channel, Currency = "gold", Amount = 5 }.Call();
		new PlayCodes { Channel = channel, PlayCodes = new List<string> { "c1" } }.Call();
		new DeleteRequests { Channel = channel, RequestIds = new List<string> { "r1" } }.Call();
	}

	[Fact]
	public void RoomIsCreatedJoinedAndListed()
	{
		SignIn("dee");
		string id = new CreateRoom { Channel = channel, RoomType = "match", Visible = true, RoomData = new Dictionary<string, string> { { "mode", "duel" } } }.Call().RoomId;
		var join = new JoinRoom { Channel = channel, RoomId = id }.Call();
		// The first endpoint in the join reply must be the loopback address and the port chosen in
		// the constructor.
		Assert.Equal("127.0.0.1:" + port, join.Endpoints[0].Address + ":" + join.Endpoints[0].Port);
		var rooms = new ListRooms { Channel = channel, RoomType = "match", SearchCriteria = new Dictionary<string, string> { { "mode", "duel" } } }.Call().Rooms;
		// One room matches mode=duel, and the earlier join counts as its one online user. Joining
		// both fields into one string checks them in a single assert.
		Assert.Equal(id + " 1", rooms.Single().Id + " " + rooms.Single().OnlineUsers);
		// When nothing matches, the reply's Rooms is null, not an empty list.
		Assert.Null(new ListRooms { Channel = channel, RoomType = "match", SearchCriteria = new Dictionary<string, string> { { "mode", "race" } } }.Call().Rooms);
	}

	[Fact]
	public void RoomUpdatesShowInTheListAndJoins()
	{
		SignIn("fay");
		// The room starts hidden. The next two calls set its player count to 3 and close it, then
		// make it visible with new room data.
		string id = new CreateRoom { Channel = channel, RoomType = "match", Visible = false }.Call().RoomId;
		new M.ChangePrimitive { Channel = channel, ExtendedRoomId = id, NewPlayerCount = 3, Closed = true }.Call();
		new M.ProgressPrimitive { Channel = channel, ExtendedRoomId = id, Visible = 1, RoomData = new Dictionary<string, string> { { "mode", "race" } } }.Call();
		// Single() succeeds only because ProgressPrimitive made the hidden room visible.
		var room = new ListRooms { Channel = channel, RoomType = "match" }.Call().Rooms.Single();
		Assert.Equal(id + " 3 race", room.Id + " " + room.OnlineUsers + " " + room.RoomData.Single().Value);
		// The server refuses to let anyone join the closed room and answers with its Conflict
		// code.
		Assert.Equal(PlayerIOServer.Conflict, Assert.Throws<PlayerIOError>(() => new JoinRoom { Channel = channel, RoomId = id }.Call()).ErrorCode);
	}

	[Fact]
	public void ObjectIsCreatedSavedAndLoaded()
	{
		SignIn("eve");
		var created = new Create { Channel = channel, Objects = new List<M.PropertyValue> { new M.PropertyValue { Table = "Teams", Key = "eve", Properties = new List<M.PropertyChangeMessage> { Text("name", "Owls") } } } }.Call();
		// Versions are strings, and a newly created object is at "1".
		Assert.Equal("1", created.Objects[0].Version);
		// OnlyIfVersion makes the save conditional on the stored version. The first save moves the
		// object from "1" to "2". Reusing this same change afterwards fails with Conflict because
		// the stored version is no longer "1".
		var change = new M.ObjectChangesMessage { Table = "Teams", Key = "eve", OnlyIfVersion = "1", Changes = new List<M.PropertyChangeMessage> { Text("name", "Hawks") } };
		Assert.Equal("2", new Save { Channel = channel, Changesets = new List<M.ObjectChangesMessage> { change } }.Call().Versions[0]);
		var loaded = new Load { Channel = channel, ObjectIds = new List<M.ObjectOperation> { new M.ObjectOperation { Table = "Teams", Keys = new List<string> { "eve" } } } }.Call();
		Assert.Equal("Hawks", loaded.Objects[0].Properties[0].Value.String);
		var stale = Assert.Throws<PlayerIOError>(() => new Save { Channel = channel, Changesets = new List<M.ObjectChangesMessage> { change } }.Call());
		Assert.Equal(PlayerIOServer.Conflict, stale.ErrorCode);
	}

	[Fact]
	public void AchievementProgressReachesItsGoal()
	{
		SignIn("gus");
		// A single step of 10 takes "tengoals" to progress 10 and reports it as completed by this
		// call.
		var done = new Progress { Channel = channel, AchievementId = "tengoals", ProgressDelta = 10 }.Call();
		Assert.Equal(10u, done.Achievement.Progress);
		Assert.True(done.CompletedNow);
		// After that update, refresh returns two achievements for the user.
		Assert.Equal(2, new Refresh { Channel = channel }.Call().Achievements.Count);
	}

	[Fact]
	public void ScoreIsReportedAndRead()
	{
		string user = SignIn("ida");
		// With no other scores on the server, 30 ranks first.
		Assert.Equal(1, new SaveScore { Channel = channel, Score = 30 }.Call().OneScore.TopRank);
		var score = new ReadScores { Channel = channel, UserIds = new List<string> { user } }.Call().OneScores.Single();
		// Both sides are built as strings, so the int score and float percentile compare as "30
		// 100" without matching types. The lone score sits at the 100th percentile.
		Assert.Equal(30 + " " + 100f, score.Score + " " + score.Percentile);
	}

	[Fact]
	public void CallAsyncAnswersOnceAndRefusesASecondUse()
	{
		SignIn("lee");
		// "nothing" is an achievement id the server does not know, so this call fails with
		// NotFound.
		var caller = new Progress { Channel = channel, AchievementId = "nothing", ProgressDelta = 1 };
		var failed = new ManualResetEventSlim();
		PlayerIOError error = null;
		// The error callback records the error and sets the event. The test waits up to five
		// seconds for that before reading error.
		caller.CallAsync(o => { }, e => { error = e; failed.Set(); });
		Assert.True(failed.Wait(5000));
		Assert.Equal(PlayerIOServer.NotFound, error.ErrorCode);
		// A caller can be used only once. A second CallAsync throws a plain Exception, even with
		// null callbacks.
		Assert.Equal("Caller already in use", Assert.Throws<Exception>(() => caller.CallAsync(null, null)).Message);
	}

	[Fact]
	public void WrongWireTypeNamesTheField()
	{
		// Hand-writes a message in which field 1 is encoded as a varint, after an unrelated field
		// 9.
		var writer = new MessageWriter();
		writer.WriteTag(9, WireType.Varint);
		writer.WriteInt32(7);
		writer.WriteTag(1, WireType.Varint);
		writer.WriteInt32(7);
		// Reading this as CreateRoomOutput must fail with WrongWireTypeException, and the
		// exception text must name RoomId.
		var e = Assert.Throws<WrongWireTypeException>(() => new M.CreateRoomOutput().Deserialize(new MessageReader(writer.ToArray())));
		Assert.Contains("RoomId", e.Message);
	}
}
