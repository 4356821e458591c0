using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace iGUI
{
	/// <summary>
	/// A small value tweener in iTween's manner. ValueTo runs a float or Vector2 from "from" to
	/// "to" over "time" seconds (after "delay"), eased by "easetype" and repeated by "looptype",
	/// and sends each value to "onupdate" (on "onupdatetarget", else the tweened object) and at the
	/// end "oncomplete" with "oncompleteparams". Keys are case-insensitive. A new tween with the
	/// same onupdate on the same object interrupts the old one, which then sends "ondestroy".
	/// The component is added to the tweened object and runs the tweens each frame.
	/// </summary>
	public class iTweeniGUI : MonoBehaviour
	{
		public enum EaseType
		{
			linear,
			easeOutQuad,
			easeInOutElastic,
			punch
		}

		public enum LoopType
		{
			none,
			loop,
			pingPong
		}

		class Tween
		{
			public Hashtable args;
			public object from, to;
			public float time, delay, elapsed;
			public bool ignoreTimeScale;
			public EaseType easeType;
			public LoopType loopType;
			public string onUpdate;
		}

		List<Tween> tweens = new List<Tween>();
		float lastRealTime;

		public static void ValueTo(GameObject target, Hashtable args)
		{
			Hashtable h = new Hashtable();
			foreach(DictionaryEntry entry in args) h[entry.Key.ToString().ToLowerInvariant()] = entry.Value;

			Tween tween = new Tween();
			tween.args = h;
			tween.from = h["from"];
			tween.to = h["to"];
			tween.time = h.ContainsKey("time") ? System.Convert.ToSingle(h["time"]) : 1f;
			tween.delay = h.ContainsKey("delay") ? System.Convert.ToSingle(h["delay"]) : 0f;
			tween.ignoreTimeScale = h.ContainsKey("ignoretimescale") && (bool)h["ignoretimescale"];
			tween.easeType = h.ContainsKey("easetype") ? (EaseType)h["easetype"] : EaseType.easeOutQuad;
			tween.loopType = h.ContainsKey("looptype") ? (LoopType)h["looptype"] : LoopType.none;
			tween.onUpdate = h["onupdate"] as string;

			iTweeniGUI runner = target.GetComponent<iTweeniGUI>();
			if(runner == null)
			{
				runner = target.AddComponent<iTweeniGUI>();
				runner.lastRealTime = Time.realtimeSinceStartup;
			}

			foreach(Tween old in runner.tweens.ToArray())
			{
				if(old.onUpdate == tween.onUpdate)
				{
					runner.tweens.Remove(old);
					runner.callback(old, "ondestroy", old.args["ondestroyparams"]);
				}
			}
			runner.tweens.Add(tween);
		}

		void Update()
		{
			float realDelta = Time.realtimeSinceStartup - lastRealTime;
			lastRealTime = Time.realtimeSinceStartup;

			foreach(Tween tween in tweens.ToArray())
			{
				float step = tween.ignoreTimeScale ? realDelta : Time.deltaTime;
				if(tween.delay > 0f)
				{
					tween.delay -= step;
					continue;
				}

				tween.elapsed += step;
				float t = tween.time > 0f ? Mathf.Clamp01(tween.elapsed / tween.time) : 1f;
				callback(tween, "onupdate", lerp(tween.from, tween.to, ease(tween.easeType, t)));

				if(t < 1f || !tweens.Contains(tween)) continue;

				if(tween.loopType == LoopType.none)
				{
					tweens.Remove(tween);
					callback(tween, "oncomplete", tween.args["oncompleteparams"]);
				}
				else
				{
					tween.elapsed = 0f;
					if(tween.loopType == LoopType.pingPong)
					{
						object from = tween.from;
						tween.from = tween.to;
						tween.to = from;
					}
				}
			}
		}

		/// <summary>
		/// Sends the message named by args[key] to args[key + "target"], else to this object.
		/// </summary>
		void callback(Tween tween, string key, object value)
		{
			string method = tween.args[key] as string;
			if(string.IsNullOrEmpty(method)) return;

			GameObject target = tween.args[key + "target"] as GameObject;
			if(target == null) target = gameObject;
			target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		static object lerp(object from, object to, float t)
		{
			if(from is Vector2) return (Vector2)from + ((Vector2)to - (Vector2)from) * t;
			float a = System.Convert.ToSingle(from);
			return a + (System.Convert.ToSingle(to) - a) * t;
		}

		static float ease(EaseType type, float t)
		{
			switch(type)
			{
				case EaseType.linear:
					return t;
				case EaseType.easeInOutElastic:
				case EaseType.punch:
					if(t <= 0f || t >= 1f) return t;
					float p = 0.45f;
					float s = p / 4f;
					t *= 2f;
					if(t < 1f) return -0.5f * Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1f - s) * (2f * Mathf.PI) / p);
					return Mathf.Pow(2f, -10f * (t - 1f)) * Mathf.Sin((t - 1f - s) * (2f * Mathf.PI) / p) * 0.5f + 1f;
				default:
					return -t * (t - 2f);
			}
		}
	}
}
