// Stands in for GoKit's tween classes (Go, GoTween, GoTweenConfig, the ease types, Transform.scaleTo); its enums
// are in Game/Go.cs. As in GoKit, a hidden object that lives across level loads runs the
// tweens each frame in scaled time, setting each named public property or field of the target by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum GoEaseType { Linear, QuadOut, CircOut }

public class Go : MonoBehaviour
{
	static Go runner;
	readonly List<GoTween> tweens = new List<GoTween>();

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		if (!runner)
		{
			var g = new GameObject("GoKit");
			DontDestroyOnLoad(g);
			runner = g.AddComponent<Go>();
		}
		var tween = new GoTween(target, duration, config);
		runner.tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (GoTween t in tweens.ToArray()) t.update(Time.deltaTime);
		tweens.RemoveAll(t => t.state == GoTweenState.Complete || t.state == GoTweenState.Destroyed);
	}
}

public class GoTweenConfig
{
	internal readonly List<GoTweenProperty> properties = new List<GoTweenProperty>();
	internal int iterations = 1;
	internal GoLoopType loopType;
	internal GoEaseType easeType = GoEaseType.Linear;
	internal float delay;
	internal Action<AbstractGoTween> onCompleteHandler, onIterationEndHandler;

	GoTweenConfig prop(string name, object end) { properties.Add(new GoTweenProperty { name = name, end = end }); return this; }
	public GoTweenConfig intProp(string name, int end) => prop(name, end);
	/// <summary>
	/// isRelative is ignored here, as in vector2Prop and vector3Prop, so the end value is always
	/// absolute; in GoKit a relative property treats it as an offset added to the start value.
	/// </summary>
	public GoTweenConfig floatProp(string name, float end, bool isRelative = false) => prop(name, end);
	public GoTweenConfig vector2Prop(string name, Vector2 end, bool isRelative = false) => prop(name, end);
	public GoTweenConfig vector3Prop(string name, Vector3 end, bool isRelative = false) => prop(name, end);
	public GoTweenConfig setEaseType(GoEaseType ease) { easeType = ease; return this; }
	// -1 iterations runs for ever.
	public GoTweenConfig setIterations(int count, GoLoopType type) { iterations = count; loopType = type; return this; }
	public GoTweenConfig setDelay(float seconds) { delay = seconds; return this; }
	public GoTweenConfig onComplete(Action<AbstractGoTween> handler) { onCompleteHandler = handler; return this; }
	public GoTweenConfig onIterationEnd(Action<AbstractGoTween> handler) { onIterationEndHandler = handler; return this; }
}

// One property or field of the target, tweened from its value when the tween starts to end.
class GoTweenProperty
{
	public string name;
	public object end;
	object start;
	MemberInfo member;

	public void prepare(object target)
	{
		member = (MemberInfo)target.GetType().GetProperty(name) ?? target.GetType().GetField(name);
		start = member is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)member).GetValue(target);
	}

	public void set(object target, float t)
	{
		object v = end is int i ? Mathf.RoundToInt((int)start + (i - (int)start) * t) : end is float f ? (float)start + (f - (float)start) * t
			: end is Vector2 v2 ? (Vector2)start + (v2 - (Vector2)start) * t : (object)((Vector3)start + ((Vector3)end - (Vector3)start) * t);
		if (member is PropertyInfo p) p.SetValue(target, v); else ((FieldInfo)member).SetValue(target, v);
	}
}

public abstract class AbstractGoTween
{
	public GoTweenState state { get; protected set; }
	public int completedIterations { get; protected set; }
	public void pause() { if (state == GoTweenState.Running) state = GoTweenState.Paused; }
	public void play() { if (state == GoTweenState.Paused) state = GoTweenState.Running; }
	public void destroy() { state = GoTweenState.Destroyed; }
}

public class GoTween : AbstractGoTween
{
	readonly object target;
	readonly float duration;
	readonly GoTweenConfig config;
	float delayLeft, elapsed;
	bool prepared;

	internal GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
		delayLeft = config.delay;
		state = GoTweenState.Running;
	}

	internal void update(float deltaTime)
	{
		if (state != GoTweenState.Running) return;
		if (target is UnityEngine.Object o && !o) { destroy(); return; }
		if (delayLeft > 0) { delayLeft -= deltaTime; return; }
		if (!prepared) { prepared = true; foreach (GoTweenProperty p in config.properties) p.prepare(target); }
		elapsed += deltaTime;
		bool iterationEnded = elapsed >= duration;
		if (iterationEnded) elapsed = duration;
		float t = duration > 0 ? elapsed / duration : 1;
		if (config.loopType == GoLoopType.PingPong && completedIterations % 2 == 1) t = 1 - t;
		foreach (GoTweenProperty p in config.properties) p.set(target, ease(config.easeType, t));
		if (!iterationEnded) return;
		completedIterations++;
		elapsed = 0;
		config.onIterationEndHandler?.Invoke(this);
		if (config.iterations >= 0 && completedIterations >= config.iterations && state == GoTweenState.Running)
		{
			state = GoTweenState.Complete;
			config.onCompleteHandler?.Invoke(this);
		}
	}

	static float ease(GoEaseType type, float t) =>
		type == GoEaseType.QuadOut ? -t * (t - 2) : type == GoEaseType.CircOut ? Mathf.Sqrt(1 - (t - 1) * (t - 1)) : t;
}

public static class GoKitTweenExtensions
{
	/// <summary>
	/// isRelative is passed on but dropped by this stub, so the scale always goes to endValue,
	/// whereas GoKit with isRelative true scales by endValue from the current scale.
	/// </summary>
	public static GoTween scaleTo(this Transform self, float duration, Vector3 endValue, bool isRelative = false) =>
		Go.to(self, duration, new GoTweenConfig().vector3Prop("localScale", endValue, isRelative));
}
