// Engine stand-in: assets and built-in components (textures, audio, renderers, light, particles) and WWW.
// Nothing is rendered or heard: textures keep their size, audio keeps its play state and prints what is played.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

	public partial class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public partial class Texture2D : Texture
	{
		public Texture2D() : this(2, 2) { }
		public Texture2D(int w, int h) : this(w, h, TextureFormat.RGBA32, true) { }
		public Texture2D(int w, int h, TextureFormat f, bool mipmap) { Resize(w, h); name = ""; }
		public bool Resize(int w, int h) { width = w; height = h; return true; }
		public void SetPixels(Color[] c) { }
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		// Reads the size from a PNG header; the picture itself stays blank (nothing is drawn here).
		public bool LoadImage(byte[] data)
		{
			if (data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				Resize(BigEndian(data, 16), BigEndian(data, 20));
				return true;
			}
			return false;
		}
		static int BigEndian(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Shader s) { }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetColor(string n, Color c) => colors[n] = c;
		public Color GetColor(string n) => colors.TryGetValue(n, out Color c) ? c : Color.white;
	}
	public partial class Shader : Object { public static Shader Find(string n) => new Shader { name = n }; }

	public partial class Renderer : Component
	{
		public bool enabled = true;
		Material material0;
		public Material material { get => material0 ?? (material0 = new Material()); set => material0 = value; }
		public Material sharedMaterial { get => material; set => material = value; }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class TrailRenderer : Renderer { }

	public partial class AudioClip : Object
	{
		// A blank clip stands for a short sound, as no clip in the engine is empty.
		public float length = 0.5f;
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		float playStart = -1;
		bool paused;
		// Playing until the clip's length has passed; a looping one, or one with no clip, until stopped.
		public bool isPlaying => playStart >= 0 && !paused && (loop || clip == null || Time.time - playStart < clip.length / Math.Max(0.01f, Math.Abs(pitch)));
		void Awake() { if (playOnAwake && clip != null) Play(); }
		public void Play() { playStart = Time.time; paused = false; EngineHost.log("Audio: play " + (clip != null ? clip.name : "(no clip)") + " on " + name); }
		public void Stop() { playStart = -1; paused = false; }
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
		public void PlayOneShot(AudioClip c, float volumeScale) => EngineHost.log("Audio: one shot " + (c != null ? c.name : "(no clip)") + " on " + name);
	}

	public partial class Light : Behaviour
	{
		public int cullingMask = -1;
	}

	public partial class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	// Real HTTP: the request starts at once and isDone turns true when the answer is in. A setting,
	// WWW_HOSTS="host=127.0.0.1:port;other=...", sends the named hosts to this machine.
	public partial class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<HttpResponseMessage> request;
		byte[] body;
		string errorText;
		public string url { get; }
		public WWW(string url)
		{
			this.url = url;
			request = client.GetAsync(MapHost(url));
		}
		internal static string MapHost(string url)
		{
			string map = Environment.GetEnvironmentVariable("WWW_HOSTS");
			if (string.IsNullOrEmpty(map) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u)) return url;
			foreach (string pair in map.Split(';'))
			{
				string[] kv = pair.Split('=');
				if (kv.Length == 2 && kv[0].Trim() == u.Host)
					return "http://" + kv[1].Trim() + u.PathAndQuery;
			}
			return url;
		}
		public bool isDone
		{
			get
			{
				// The player runs frames faster than real time: a request still out is given a frame's time to answer.
				if (!request.IsCompleted && !((IAsyncResult)request).AsyncWaitHandle.WaitOne(16)) return false;
				if (body == null && errorText == null)
				{
					try
					{
						HttpResponseMessage r = request.Result;
						body = r.Content.ReadAsByteArrayAsync().Result;
						if (!r.IsSuccessStatusCode) errorText = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
					catch (Exception e) { errorText = (e.InnerException ?? e).Message; body = new byte[0]; }
				}
				return true;
			}
		}
		void Wait() { try { request.Wait(); } catch { } _ = isDone; }
		public string error { get { Wait(); return errorText; } }
		public byte[] bytes { get { Wait(); return body; } }
		public string text { get { Wait(); return body == null ? "" : System.Text.Encoding.UTF8.GetString(body); } }
		public Texture2D texture { get { var t = new Texture2D(2, 2) { name = url }; t.LoadImage(bytes); return t; } }
	}
}
