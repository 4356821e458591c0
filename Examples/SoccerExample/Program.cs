// Starts the player at TimeAttack and makes the public calls of part 001 that nothing in the scene makes (the
// power-ups, the hop orders, the header stiffness, the sound manager and its stop on a level load), printing what
// each changes.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Runs 60 frames per second of game time, rounded: 0.1 s gives 6 frames and 2.1 s gives 126.
	/// </summary>
	static void Frames(float seconds) => EngineHost.Frames(Mathf.RoundToInt(seconds * 60));
	static string At(string name) => GameObject.Find(name).transform.position.ToString();

	static void Main()
	{
		Player.Program.Start("TimeAttack");
		// Frames run before TimeAttackController.Instance is read, because SingletonBehaviour sets
		// Instance only in Awake.
		Frames(0.1f);
		var round = TimeAttackController.Instance;
		round.AddTime(5);
		Console.WriteLine("AddTime(5): " + round.remainingTime.ToString("0.0") + " s left");
		round.DisableKeeper(2);
		Console.WriteLine("DisableKeeper(2): keeper disabled " + GameObject.Find("GoalKeeper").GetComponent<KeeperAI>().isKeeperDisabled);
		// 2.1 s is just past the 2 s that DisableKeeper was given, so the next print shows the
		// flag after that time.
		Frames(2.1f);
		Console.WriteLine("  2 s later: keeper disabled " + GameObject.Find("GoalKeeper").GetComponent<KeeperAI>().isKeeperDisabled);
		round.FlydefendersScript(2);
		Frames(1.1f);
		Console.WriteLine("FlydefendersScript(2): defender scale " + GameObject.Find("Defender").transform.localScale);
		Frames(3);
		Console.WriteLine("  3 s later: defender scale " + GameObject.Find("Defender").transform.localScale);

		var mover = GameObject.Find("Defender2").GetComponent<PlayerMovementController>();
		// Subscribed before the first move, so an arrival below prints Defender2's position.
		mover.OnTargetReached += () => Console.WriteLine("  target reached at " + At("Defender2"));
		Console.WriteLine("GoToTarget (4, 0, 4) from " + At("Defender2"));
		mover.GoToTarget(new Vector3(4, 0, 4));
		Frames(4);
		Console.WriteLine("GoToTargetExact (3, 0, 5)");
		mover.GoToTargetExact(new Vector3(3, 0, 5));
		Frames(4);
		Console.WriteLine("GoToTargetInTime (0, 0, 5), 1 s");
		mover.GoToTargetInTime(new Vector3(0, 0, 5));
		Frames(2);
		mover.Jump(Vector3.up);
		Frames(0.2f);
		// Read 0.2 s into the jump, then again 1 s later, once it has come down.
		Console.WriteLine("Jump up: handle at " + At("Defender2/Handle") + ", 0.2 s in");
		Frames(1);
		Console.WriteLine("  landed: handle at " + At("Defender2/Handle"));
		// GoIdle is called on Defender, not on the Defender2 moved above.
		GameObject.Find("Defender").GetComponent<PlayerMovementController>().GoIdle();
		Frames(3);
		Console.WriteLine("GoIdle on Defender: after 3 s at " + At("Defender"));

		var stiffness = ShootStiffnessControl.Instance;
		stiffness.Stiffness = 0;
		// Read right after the set, and again after 0.6 s (36 frames).
		Console.WriteLine("Stiffness = 0: bounciness " + stiffness.materials[0].bounciness + ", upward help " + stiffness.HelperUpForce);
		Frames(0.6f);
		Console.WriteLine("  0.6 s later: stiffness " + stiffness.Stiffness + ", bounciness " + stiffness.materials[0].bounciness);

		var sound = SingletonBehaviour<SoundManager>.Instance;
		AudioSource[] sources = sound.GetComponents<AudioSource>();
		// Shows each AudioSource on the manager as off, as loop (playing and looping) or as on.
		string Playing() => string.Join(" ", sources.Select(s => !s.isPlaying ? "off" : s.loop ? "loop" : "on"));
		sound.PlayLoop("kick");
		sound.Play("kick");
		sound.Play("kick");
		Console.WriteLine("PlayLoop, Play, Play: kick, kick1, extra slots: " + Playing());
		sound.mute = true;
		sound.Play("kick");
		Console.WriteLine("muted: nothing more played");
		// Reloading the scene shows which sources still play after a level load.
		EngineHost.LoadNow("TimeAttack");
		Console.WriteLine("TimeAttack loaded again: " + Playing());
	}
}
