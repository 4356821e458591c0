// Stand-in for the promo catalogue server, which can't be had. It listens on 127.0.0.1 (port from the first
// argument, default 7810) and answers GET /unity/apps2.php with a JSON catalogue computed from
// the request's platform, store, KBundleID and kDesiredCategory and from its own list of apps: a menu line of
// the categories and "Dismiss", a full row for each app of the category (not the asking app itself) that opens
// its page in the store, a half row for each other category that loads it, and a banner row. A store it has no
// links for gets {"promoDisabled":"true"}. It also serves the rows' images (/img/ID.png, /banner/ID.png), PNGs
// of a colour of each app.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class PromoServer
{
	class App { public string Id, Title, Category; }

	static readonly App[] apps =
	{
		new App { Id = "com.example.flight", Title = "Flight", Category = "Games" },
		new App { Id = "com.example.skyhopper", Title = "Sky Hopper", Category = "Games" },
		new App { Id = "com.example.harbordash", Title = "Harbor Dash", Category = "Games" },
		new App { Id = "com.example.stonepuzzle", Title = "Stone Puzzle", Category = "Games" },
		new App { Id = "com.example.tideclock", Title = "Tide Clock", Category = "Apps" },
		new App { Id = "com.example.pocketnotes", Title = "Pocket Notes", Category = "Apps" },
	};
	static readonly string[] categories = { "Games", "Apps" };
	// Store page link of each store, by platform; the first is the platform's default.
	static readonly Dictionary<string, (string store, string link)[]> stores = new Dictionary<string, (string, string)[]>
	{
		{ "android", new[] { ("google", "market://details?id="), ("amazon", "amzn://apps/android?p=") } },
	};
	const int DismissButtonDelay = 2;

	readonly HttpListener listener = new HttpListener();
	public int Port { get; }

	public static void Main(string[] args)
	{
		int port = int.Parse(args.Length > 0 ? args[0] : "7810");
		new PromoServer(port).Start();
		Console.WriteLine("promo catalogue stand-in on http://127.0.0.1:" + port + "/unity/apps2.php");
		Thread.Sleep(Timeout.Infinite);
	}

	// Port 0 takes a free one.
	public PromoServer(int port)
	{
		if (port == 0) { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); }
		Port = port;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public PromoServer Start()
	{
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch (Exception) { return; }
				try { Answer(c); } catch (Exception e) { Console.Error.WriteLine(e); c.Response.StatusCode = 500; }
				c.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return this;
	}

	public void Stop() => listener.Close();

	void Answer(HttpListenerContext c)
	{
		string path = c.Request.Url.AbsolutePath;
		byte[] body;
		if (path == "/unity/apps2.php")
		{
			body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Catalogue(c.Request.QueryString, "http://" + c.Request.Url.Authority)));
			c.Response.ContentType = "application/json";
		}
		else
		{
			string[] p = path.Split('/');
			App app = p.Length == 3 && p[2].EndsWith(".png") ? apps.FirstOrDefault(a => a.Id + ".png" == p[2]) : null;
			if (app == null || (p[1] != "img" && p[1] != "banner")) { c.Response.StatusCode = 404; return; }
			body = p[1] == "img" ? Png(114, 114, app.Id) : Png(480, 90, app.Id);
			c.Response.ContentType = "image/png";
		}
		c.Response.OutputStream.Write(body, 0, body.Length);
	}

	static Dictionary<string, object> Catalogue(System.Collections.Specialized.NameValueCollection q, string self)
	{
		if (!stores.TryGetValue(q["platform"] ?? "", out var platformStores)) return Disabled();
		var store = q["store"] == null ? platformStores[0] : platformStores.FirstOrDefault(s => s.store == q["store"]);
		if (store.store == null) return Disabled();
		string category = categories.Contains(q["kDesiredCategory"]) ? q["kDesiredCategory"] : categories[0];
		App[] shown = apps.Where(a => a.Category == category && a.Id != q["KBundleID"]).ToArray();
		var rows = shown.Select(a => Row("title", a.Title, "imageurl", self + "/img/" + a.Id + ".png", "action", "openurl", "params", store.link + a.Id)).ToList();
		string[] others = categories.Where(x => x != category).ToArray();
		rows.AddRange(others.Select(x => Row("title", "More " + x, "type", "half", "action", "promoparams", "params", "kDesiredCategory=" + x)));
		if (shown.Length > 0) rows.Add(Row("type", "banner", "imageurl", self + "/banner/" + shown[0].Id + ".png", "action", "openurl", "params", store.link + shown[0].Id));
		return new Dictionary<string, object>
		{
			{ "menu", new Dictionary<string, object> { { "main", categories.Append("Dismiss").ToArray() } } },
			{ "apps", rows },
			{ "NumberOfHalfSizedRows", others.Length },
			{ "dismissButtonDelay", DismissButtonDelay },
			{ "the_store", store.store },
		};
	}

	static Dictionary<string, object> Disabled() => new Dictionary<string, object> { { "promoDisabled", "true" } };

	static Dictionary<string, string> Row(params string[] kv)
	{
		var row = new Dictionary<string, string>();
		for (int i = 0; i < kv.Length; i += 2) row[kv[i]] = kv[i + 1];
		return row;
	}

	// A PNG of w x h pixels of one colour taken from the text.
	static byte[] Png(int w, int h, string text)
	{
		int hash = text.Aggregate(17, (a, ch) => a * 31 + ch);
		var raw = new MemoryStream();
		for (int y = 0; y < h; y++)
		{
			raw.WriteByte(0);
			for (int x = 0; x < w; x++) { raw.WriteByte((byte)hash); raw.WriteByte((byte)(hash >> 8)); raw.WriteByte((byte)(hash >> 16)); }
		}
		var z = new MemoryStream();
		using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
		var png = new MemoryStream();
		png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
		Chunk(png, "IHDR", BigEndian(w).Concat(BigEndian(h)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
		Chunk(png, "IDAT", z.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

	static void Chunk(Stream s, string type, byte[] data)
	{
		byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
		uint crc = 0xFFFFFFFF;
		foreach (byte b in typed)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		s.Write(BigEndian(data.Length));
		s.Write(typed);
		s.Write(BigEndian((int)~crc));
	}
}
