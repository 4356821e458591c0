// Stand-in for the game-service server, which can't be had. It listens on 127.0.0.1 (port from
// the first argument, default 7800), takes POST /api/<method> with the request
// message and answers 200 with the reply message or 400 with the error message, computed from
// what it is sent and what it keeps in memory. Sign-in replies carry a "playertoken" header that
// later calls must send back. Rules chosen here: a user id is the name registered (403) or given
// as the "userId" authentication argument (13), or comes from the token it signs in with; an
// index (94-100) is the name of one property; 354 keeps a user's highest score and 357 the
// lowest; achievements 277 set the progress, 280 add to it, 283 raise it, 286 complete it;
// play codes sent with 244 come back once as the new play codes of the next sign-in by 13;
// 40 and 53 name a room by its id: 40 sets its player count and closed flag (a closed room
// refuses joins), 53 its visibility (any non-zero value shows it) and replaces its data; only
// sign-in (10, 13, 400-424) and joining a cluster (504) need no token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using PlayerIOClient.Internal;
using M = PlayerIOClient.Internal.Channel;

public class PlayerIOServer
{
	public const int NotSignedIn = 1, BadRequest = 2, NotFound = 3, Conflict = 4, InvalidPassword = 5;

	class Fail : Exception
	{
		public int Code;
		public string UsernameError, PasswordError;
		public Fail(int code, string message) : base(message) { Code = code; }
	}

	class Room { public string Type; public bool Visible, Closed; public int Users; public bool Dev; public List<M.KeyValue> Data; }
	class Stored { public int Version; public uint Creator; public List<M.PropertyChangeMessage> Properties = new List<M.PropertyChangeMessage>(); }
	class Achievement { public string Title, Description; public uint Goal; }

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<int, Func<byte[], string, IMessage>> methods = new Dictionary<int, Func<byte[], string, IMessage>>();
	readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
	readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
	readonly Dictionary<string, uint> userNumbers = new Dictionary<string, uint>();
	readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
	readonly Dictionary<(string, string), Stored> objects = new Dictionary<(string, string), Stored>();
	readonly Dictionary<string, int> scores = new Dictionary<string, int>();
	readonly Dictionary<(string, string), uint> progress = new Dictionary<(string, string), uint>();
	readonly Dictionary<string, int> achievementVersions = new Dictionary<string, int>();
	readonly Dictionary<string, List<string>> playCodes = new Dictionary<string, List<string>>();
	readonly Dictionary<(string, string), int> counters = new Dictionary<(string, string), int>();
	readonly Dictionary<string, string> inviters = new Dictionary<string, string>();
	readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>
	{
		{ "firstwin", new Achievement { Title = "First win", Description = "Win a match", Goal = 1 } },
		{ "tengoals", new Achievement { Title = "Ten goals", Description = "Score ten goals", Goal = 10 } }
	};
	readonly int port;
	string newToken;

	public static void Main(string[] args)
	{
		int port = int.Parse(args.Length > 0 ? args[0] : "7800");
		new PlayerIOServer(port).Start();
		Console.WriteLine("game-service stand-in on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	public PlayerIOServer(int port)
	{
		this.port = port;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		SignIn();
		Rooms();
		BigDB();
		Services();
	}

	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	void On<TIn>(int method, Func<TIn, string, IMessage> answer) where TIn : IMessage, new()
	{
		methods[method] = (body, user) =>
		{
			var input = new TIn();
			input.Deserialize(new MessageReader(body));
			return answer(input, user);
		};
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); } catch (Exception) { return; }
			var body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			int method;
			int.TryParse(context.Request.Url.AbsolutePath.Replace("/api/", ""), out method);
			var writer = new MessageWriter();
			string token = context.Request.Headers["playertoken"], user;
			newToken = null;
			try
			{
				if (!methods.ContainsKey(method))
					throw new Fail(BadRequest, "Unknown method " + method);
				if (!tokens.TryGetValue(token ?? "", out user) && method != 10 && method != 13 && method != 504 && (method < 400 || method > 424))
					throw new Fail(NotSignedIn, "Not signed in");
				Console.WriteLine("method " + method + (user == null ? "" : " for " + user));
				methods[method](body.ToArray(), user).Serialize(writer, new object());
				if (newToken != null)
					context.Response.Headers["playertoken"] = newToken;
			}
			catch (Exception error)
			{
				var e = error as Fail ?? new Fail(BadRequest, error.Message);
				Console.WriteLine("method " + method + " failed: " + e.Message);
				context.Response.StatusCode = 400;
				if (method == 403)
					new M.RegistrationErrorOutput { ErrorCode = e.Code, Message = e.Message, UsernameError = e.UsernameError, PasswordError = e.PasswordError }.Serialize(writer, new object());
				else
					new M.ErrorOutput { ErrorCode = e.Code, Message = e.Message }.Serialize(writer, new object());
			}
			var bytes = writer.ToArray();
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	// Issues a token for the user; the reply's token field and the header both carry it.
	string TokenFor(string user)
	{
		if (string.IsNullOrEmpty(user))
			throw new Fail(BadRequest, "No user given");
		if (!userNumbers.ContainsKey(user))
			userNumbers[user] = (uint)userNumbers.Count + 1;
		newToken = Guid.NewGuid().ToString("N");
		tokens[newToken] = user;
		return newToken;
	}

	static string Arg(List<M.KeyValue> args, string key)
	{
		return args?.FirstOrDefault(a => a.Key == key)?.Value;
	}

	void SignIn()
	{
		On<M.ConnectArgs>(10, (r, _) => new M.ConnectOutput());
		On<M.AuthenticateArgs>(13, (r, _) =>
		{
			string user = Arg(r.AuthenticationArguments, "userId");
			var reply = new M.AuthenticateOutput { Token = TokenFor(user), UserId = user, NewPlayCodes = playCodes.GetValueOrDefault(user) };
			playCodes.Remove(user);
			return reply;
		});
		On<M.PasswordLoginArgs>(400, (r, _) =>
		{
			string password;
			if (!passwords.TryGetValue(r.UsernameOrEmail ?? "", out password))
				throw new Fail(NotFound, "Unknown user " + r.UsernameOrEmail);
			if (password != r.Password)
				throw new Fail(InvalidPassword, "Wrong password for " + r.UsernameOrEmail);
			return new M.PasswordLoginOutput { Token = TokenFor(r.UsernameOrEmail), UserId = r.UsernameOrEmail };
		});
		On<M.RegisterArgs>(403, (r, _) =>
		{
			bool taken = string.IsNullOrEmpty(r.Username) || passwords.ContainsKey(r.Username), blank = string.IsNullOrEmpty(r.Password);
			if (taken || blank)
				throw new Fail(Conflict, "Registration refused") { UsernameError = taken ? "Name missing or taken" : null, PasswordError = blank ? "Password missing" : null };
			passwords[r.Username] = r.Password;
			return new M.RegisterOutput { Token = TokenFor(r.Username), UserId = r.Username };
		});
		On<M.RecoverPasswordArgs>(406, (r, _) =>
		{
			if (!passwords.ContainsKey(r.UsernameOrEmail ?? ""))
				throw new Fail(NotFound, "Unknown user " + r.UsernameOrEmail);
			// Only writes a console line; the real service sends the user a password recovery
			// mail.
			Console.WriteLine("password recovery mail for " + r.UsernameOrEmail);
			return new M.EmptyMessage();
		});
		On<M.GameAuthTokenLoginArgs>(412, (r, _) =>
		{
			string user;
			if (!tokens.TryGetValue(r.GameAuthToken ?? "", out user) || user != r.UserId)
				throw new Fail(NotSignedIn, "Game auth token not valid for " + r.UserId);
			return new M.GameAuthTokenLoginOutput { Token = TokenFor(user), UserId = user };
		});
		On<M.CaptchaArgs>(415, (r, _) =>
		{
			return new M.CaptchaOutput { CaptchaKey = Guid.NewGuid().ToString("N") };
		});
		On<M.AccessTokenLoginArgs>(418, (r, _) =>
		{
			// Any access token signs in here, as the user "access" followed by the token, with no
			// check; the real service verifies the token with its provider before signing in.
			string user = "access" + r.AccessToken;
			return new M.AccessTokenLoginOutput { Token = TokenFor(user), UserId = user };
		});
		On<M.SteamLoginArgs>(421, (r, _) =>
		{
			// The session ticket is not checked with Steam; any ticket signs in as "steam"
			// followed by the ticket, whereas the real service verifies it before signing in.
			string user = "steam" + r.SteamSessionTicket;
			return new M.SteamLoginOutput { Token = TokenFor(user), UserId = user };
		});
		On<M.PublicKeyArgs>(424, (r, _) =>
		{
			return new M.PublicKeyOutput { PublicKey = Guid.NewGuid().ToByteArray(), Nonce = Guid.NewGuid().ToString("N") };
		});
	}

	List<M.PlayerIOAddress> Endpoints()
	{
		return new List<M.PlayerIOAddress> { new M.PlayerIOAddress { Address = "127.0.0.1", Port = port } };
	}

	string CreateRoom(string id, string type, bool visible, List<M.KeyValue> data, bool dev)
	{
		id = id ?? Guid.NewGuid().ToString("N");
		if (rooms.ContainsKey(id))
			throw new Fail(Conflict, "Room " + id + " exists");
		rooms[id] = new Room { Type = type, Visible = visible, Data = data ?? new List<M.KeyValue>(), Dev = dev };
		return id;
	}

	Room Find(string id)
	{
		Room room;
		if (!rooms.TryGetValue(id ?? "", out room))
			throw new Fail(NotFound, "No room " + id);
		return room;
	}

	string JoinRoom(string id)
	{
		Room room = Find(id);
		if (room.Closed)
			throw new Fail(Conflict, "Room " + id + " is closed");
		room.Users++;
		return Guid.NewGuid().ToString("N");
	}

	void Rooms()
	{
		On<M.CreateRoomArgs>(21, (r, _) => new M.CreateRoomOutput { RoomId = CreateRoom(r.RoomId, r.RoomType, r.Visible, r.RoomData, r.IsDevRoom) });
		On<M.JoinRoomArgs>(24, (r, _) => new M.JoinRoomOutput { JoinKey = JoinRoom(r.RoomId), Endpoints = Endpoints() });
		On<M.CreateJoinRoomArgs>(27, (r, _) =>
		{
			string id = r.RoomId != null && rooms.ContainsKey(r.RoomId) ? r.RoomId : CreateRoom(r.RoomId, r.RoomType, r.Visible, r.RoomData, r.IsDevRoom);
			return new M.CreateJoinRoomOutput { RoomId = id, JoinKey = JoinRoom(id), Endpoints = Endpoints() };
		});
		On<M.ListRoomsInput>(30, (r, _) => new M.ListRoomsOutput
		{
			Rooms = rooms.Where(p => p.Value.Visible && p.Value.Dev == r.OnlyDevRooms && p.Value.Type == r.RoomType
					&& (r.SearchCriteria ?? new List<M.KeyValue>()).All(c => Arg(p.Value.Data, c.Key) == c.Value))
				.Skip(r.ResultOffset).Take(r.ResultLimit > 0 ? r.ResultLimit : int.MaxValue)
				.Select(p => new M.RoomInfo { Id = p.Key, RoomType = p.Value.Type, OnlineUsers = p.Value.Users, RoomData = p.Value.Data }).ToList()
		});
		On<M.ChangePrimitiveInput>(40, (r, _) =>
		{
			Room room = Find(r.ExtendedRoomId);
			room.Users = r.NewPlayerCount;
			room.Closed = r.Closed;
			return new M.ChangePrimitiveOutput();
		});
		On<M.ProgressInput>(53, (r, _) =>
		{
			Room room = Find(r.ExtendedRoomId);
			room.Visible = r.Visible != 0;
			room.Data = r.RoomData ?? new List<M.KeyValue>();
			return new M.ProgressOutput();
		});
		On<M.JoinClusterArgs>(504, (r, _) => new M.JoinClusterOutput { ValidEndpoints = Endpoints() });
	}

	M.ObjectMessage Load(string table, string key)
	{
		Stored o;
		if (!objects.TryGetValue((table, key), out o))
			throw new Fail(NotFound, "No object " + table + "/" + key);
		return new M.ObjectMessage { Key = key, Version = o.Version.ToString(), Properties = o.Properties, Creator = o.Creator };
	}

	// Strings compare by ordinal, other values by number.
	static int Compare(M.PropertyValueMessage a, M.PropertyValueMessage b)
	{
		if (a.String != null || b.String != null)
			return string.CompareOrdinal(a.String, b.String);
		return (a.Int + a.UInt + a.Long + a.Float + a.Double + a.DateTime).CompareTo(b.Int + b.UInt + b.Long + b.Float + b.Double + b.DateTime);
	}

	// Objects of the table whose property named by the index lies between the first start and
	// stop values (an index of one property), in index order.
	List<(string, string)> Range(string table, string index, List<M.PropertyValueMessage> start, List<M.PropertyValueMessage> stop, int limit)
	{
		Func<Stored, M.PropertyValueMessage> value = o => o.Properties.FirstOrDefault(p => p.Name == index)?.Value;
		return objects.Where(p => p.Key.Item1 == table && value(p.Value) != null
				&& (start == null || start.Count == 0 || Compare(value(p.Value), start[0]) >= 0)
				&& (stop == null || stop.Count == 0 || Compare(value(p.Value), stop[0]) <= 0))
			.OrderBy(p => value(p.Value), Comparer<M.PropertyValueMessage>.Create(Compare))
			.Take(limit > 0 ? limit : int.MaxValue).Select(p => p.Key).ToList();
	}

	void BigDB()
	{
		On<M.LoadPlayerObjectCallCallerArguments>(82, (r, user) => new M.LoadPlayerObjectCallCallerResult
		{
			Objects = (r.Objects ?? new List<M.PropertyValue>()).Select(o =>
			{
				string key = o.Key ?? Guid.NewGuid().ToString("N");
				if (!objects.ContainsKey((o.Table, key)))
					objects[(o.Table, key)] = new Stored { Version = 1, Creator = userNumbers[user], Properties = o.Properties ?? new List<M.PropertyChangeMessage>() };
				else if (!r.LoadExisting)
					throw new Fail(Conflict, "Object " + o.Table + "/" + key + " exists");
				return Load(o.Table, key);
			}).ToList()
		});
		On<M.LoadRawMessage>(85, (r, _) => new M.SaveMessages
		{
			Objects = (r.ObjectIds ?? new List<M.ObjectOperation>()).SelectMany(id => id.Keys.Select(key => Load(id.Table, key))).ToList()
		});
		On<M.DbSaveChangesMessage>(88, (r, user) => new M.DbVersionMessage
		{
			Versions = (r.Changesets ?? new List<M.ObjectChangesMessage>()).Select(c =>
			{
				Stored o;
				if (!objects.TryGetValue((c.Table, c.Key), out o))
				{
					if (!r.CreateIfMissing)
						throw new Fail(NotFound, "No object " + c.Table + "/" + c.Key);
					objects[(c.Table, c.Key)] = o = new Stored { Creator = userNumbers[user] };
				}
				if (c.OnlyIfVersion != null && c.OnlyIfVersion != o.Version.ToString())
					throw new Fail(Conflict, "Object " + c.Table + "/" + c.Key + " is at version " + o.Version);
				if (c.FullOverwrite)
					o.Properties.Clear();
				foreach (var change in c.Changes ?? new List<M.PropertyChangeMessage>())
				{
					o.Properties.RemoveAll(p => p.Name == change.Name);
					if (change.Value != null)
						o.Properties.Add(change);
				}
				return (++o.Version).ToString();
			}).ToList()
		});
		On<M.DbDeleteMessage>(91, (r, _) =>
		{
			foreach (var id in r.ObjectIds ?? new List<M.ObjectOperation>())
				foreach (var key in id.Keys)
					objects.Remove((id.Table, key));
			return new M.EmptyMessage();
		});
		On<M.DbLookupIndexMessage>(94, (r, _) => new M.ObjectsMessage
		{
			Objects = Range(r.Table, r.Index, r.IndexValue, r.IndexValue, r.Limit).Select(k => Load(k.Item1, k.Item2)).ToList()
		});
		On<M.GetIndexKeysInput>(97, (r, _) => new M.GetIndexKeysOutput
		{
			Objects = Range(r.Table, r.Index, r.StartIndexValue, r.StopIndexValue, r.Limit).Select(k => Load(k.Item1, k.Item2)).ToList()
		});
		On<M.DeleteIndexRangeInput>(100, (r, _) =>
		{
			Range(r.Table, r.Index, r.StartIndexValue, r.StopIndexValue, 0).ForEach(k => objects.Remove(k));
			return new M.DeleteIndexRangeOutput();
		});
		On<M.LoadMyPlayerObjectInput>(103, (r, user) =>
		{
			if (!objects.ContainsKey(("PlayerObjects", user)))
				objects[("PlayerObjects", user)] = new Stored { Version = 1, Creator = userNumbers[user] };
			return new M.LoadMyPlayerObjectOutput { PlayerObject = Load("PlayerObjects", user) };
		});
	}

	M.achievement Achieved(string user, string id)
	{
		uint done;
		progress.TryGetValue((user, id), out done);
		var a = achievements[id];
		return new M.achievement { Identifier = id, Title = a.Title, Description = a.Description, ProgressGoal = a.Goal, Progress = done };
	}

	List<M.achievement> Achieved(string user)
	{
		return achievements.Keys.Select(id => Achieved(user, id)).ToList();
	}

	// Applies a change to the user's progress, capped at the goal; true when it reaches the goal now.
	bool Progress(string user, string id, Func<uint, long> change)
	{
		if (id == null || !achievements.ContainsKey(id))
			throw new Fail(NotFound, "No achievement " + id);
		uint before, goal = achievements[id].Goal;
		progress.TryGetValue((user, id), out before);
		progress[(user, id)] = (uint)Math.Clamp(change(before), 0, goal);
		achievementVersions[user] = achievementVersions.GetValueOrDefault(user) + 1;
		return before < goal && progress[(user, id)] == goal;
	}

	M.OneScoreValue Score(string user)
	{
		int score;
		if (!scores.TryGetValue(user ?? "", out score))
			throw new Fail(NotFound, "No score for " + user);
		return new M.OneScoreValue
		{
			UserId = user,
			Score = score,
			TopRank = 1 + scores.Values.Count(s => s > score),
			Percentile = 100f * scores.Values.Count(s => s <= score) / scores.Count
		};
	}

	void Services()
	{
		On<M.WriteErrorInput>(50, (r, user) =>
		{
			// The error is only printed to the console and not kept, unlike the real service,
			// which stores it in the game's error log.
			Console.WriteLine("error log: " + r.Source + ": " + r.Error + " " + r.Details);
			return new M.WriteErrorOutput();
		});
		On<M.request_play_codes>(244, (r, user) =>
		{
			if (!playCodes.ContainsKey(user))
				playCodes[user] = new List<string>();
			playCodes[user].AddRange(r.PlayCodes ?? new List<string>());
			return new M.response_play_codes();
		});
		On<M.request_game_requests_delete>(247, (r, user) => new M.response_game_requests_delete());
		On<M.request_achievements_refresh>(271, (r, user) =>
		{
			string version = achievementVersions.GetValueOrDefault(user).ToString();
			return new M.response_achievements_refresh { Version = version, Achievements = r.LastVersion == version ? null : Achieved(user) };
		});
		On<M.request_achievements_load>(274, (r, user) => new M.response_achievements_load
		{
			UserAchievements = (r.UserIds ?? new List<string>()).Select(u => new M.user_achievements { UserId = u, Achievements = Achieved(u) }).ToList()
		});
		On<M.request_achievement_progress>(277, (r, user) =>
		{
			bool now = Progress(user, r.AchievementId, p => r.Progress);
			return new M.response_achievement_progress { Achievement = Achieved(user, r.AchievementId), CompletedNow = now };
		});
		On<M.AchievementChangeMessage>(280, (r, user) =>
		{
			bool now = Progress(user, r.AchievementId, p => p + r.ProgressDelta);
			return new M.AchievementChangeOutput { Achievement = Achieved(user, r.AchievementId), CompletedNow = now };
		});
		On<M.AchievementSetMessage>(283, (r, user) =>
		{
			bool now = Progress(user, r.AchievementId, p => Math.Max(p, r.Progress));
			return new M.AchievementSetOutput { Achievement = Achieved(user, r.AchievementId), CompletedNow = now };
		});
		On<M.AchievementShowMessage>(286, (r, user) =>
		{
			bool now = Progress(user, r.AchievementId, p => uint.MaxValue);
			return new M.AchievementShowOutput { Achievement = Achieved(user, r.AchievementId), CompletedNow = now };
		});
		On<M.AchievementsGetStateMessage>(301, (r, user) => new M.AchievementsGetStateOutput());
		On<M.AchievementGroupMemberMessage>(304, (r, user) => new M.AchievementGroupOutput());
		On<M.InvitationActOnMessage>(307, (r, user) =>
		{
			inviters[user] = r.InvitingUserId;
			return new M.InvitationActOnOutput();
		});
		On<M.AddEventsArgs>(311, (r, user) =>
		{
			foreach (var e in r.Events ?? new List<M.EventEntry>())
				counters[(user, e.EventType)] = counters.GetValueOrDefault((user, e.EventType)) + e.Value;
			return new M.AddEventsOutput();
		});
		On<M.VirtualCurrencyAddArgs>(314, (r, user) =>
		{
			int balance = counters.GetValueOrDefault((user, "currency " + r.Currency)) + r.Amount;
			if (balance < 0)
				throw new Fail(BadRequest, "Not enough " + r.Currency);
			counters[(user, "currency " + r.Currency)] = balance;
			return new M.VirtualCurrencyAddOutput();
		});
		On<M.VirtualCurrencyGetArgs>(317, (r, user) => new M.VirtualCurrencyGetOutput());
		On<M.VirtualCurrencyListArgs>(320, (r, user) => new M.VirtualCurrencyListOutput());
		On<M.ProgressGetMultipleArgs>(351, (r, user) => new M.ProgressGetMultipleOutput
		{
			OneScores = (r.UserIds ?? new List<string>()).Where(scores.ContainsKey).Select(Score).ToList()
		});
		On<M.ProgressSaveArgs>(354, (r, user) =>
		{
			scores[user] = scores.ContainsKey(user) ? Math.Max(scores[user], r.Score) : r.Score;
			return new M.ProgressSaveOutput { OneScore = Score(user) };
		});
		On<M.ProgressSaveLowestArgs>(357, (r, user) =>
		{
			scores[user] = scores.ContainsKey(user) ? Math.Min(scores[user], r.Score) : r.Score;
			return new M.ProgressSaveLowestOutput { OneScore = Score(user) };
		});
		On<M.ProgressGetArgs>(360, (r, user) => new M.ProgressGetOutput { OneScore = Score(user) });
	}
}
