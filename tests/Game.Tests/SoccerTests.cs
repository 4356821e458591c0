/*
 * Plays the TimeAttack scene and checks its clock, scoring, game-over screen, players, ball, sound
 * and camera, either through commands or by calling the scene's components directly between Runs.
 * Get, At and Near find an object by name, read its position and compare two positions within a
 * distance. The frame counts are set against the clock: from 0:30, 121 frames show 0:28 and 1900
 * frames run past zero, so about 60 frames make one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class SoccerTests : PlayerRun
	{
		public SoccerTests() : base("TimeAttack") { }

		static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
		static Vector3 At(string name) => GameObject.Find(name).transform.position;
		static bool Near(Vector3 a, Vector3 b, float d = 0.01f) => (a - b).magnitude < d;

		[Fact]
		public void RoundCountsDownAndScoresEachSecond()
		{
			// Two seconds in, the score shows one point per second, and the clock is two seconds
			// down from 0:30.
			string s = Run("frames 121;dump");
			Assert.Contains("\"00002\" score", s);
			Assert.Contains("\"0:28\" countdown", s);
		}

		[Fact]
		public void GoalAddsTimeAndPointsTweensTheScoreAndTheCrowdJumps()
		{
			// 55 frames after the goal the clock shows 0:40 while the tweened score is still under
			// 10; 90 frames later the score has reached 12.
			string goal = Run("send Kicker HitBall;frames 55;dump");
			Assert.Contains("\"0:40\" countdown", goal);
			Assert.True(int.Parse(goal.Split("\" score")[0].Split('"').Last()) < 10);
			Assert.Contains("\"00012\" score", Run("frames 90;dump"));
			// The supporters' highest local y over 180 frames, sampled every third frame, must
			// fall between 0.45 and 0.7.
			float highest = 0;
			for (int i = 0; i < 60; i++)
			{
				Run("frames 3");
				highest = Mathf.Max(highest, Enumerable.Range(0, 4).Max(n => GameObject.Find("Supporter" + n).transform.localPosition.y));
			}
			Assert.InRange(highest, 0.45f, 0.7f);
		}

		[Fact]
		public void AtZeroTheGameOverScreenShowsTheScoresSubmitsAndStopsRecording()
		{
			string end = Run("frames 1900;dump");
			// By 1900 frames the 30-second round is over. At one point per second it ends with 30,
			// which is saved, submitted and shown as a new best over the stored 0, and timeScale
			// drops to 0.
			Assert.Contains("Parse: save TimeAttackScore score=30", end);
			Assert.Contains(", Score=30", end);
			Assert.Contains("Everyplay: stop recording", end);
			Assert.Contains("\"30\" scoreLabel", end);
			Assert.Contains("\"0\" bestScoreLabel", end);
			Assert.Contains("\"New best!\" newHighScoreLabel", end);
			Assert.Equal(30, PlayerPrefs.GetInt("MaxScoreLocal"));
			Assert.Equal(0, Time.timeScale);
		}

		[Fact]
		public void AnEarlierBetterScoreStaysTheBest()
		{
			// A stored best of 50 beats the round's 30, so the label shows 50 and the stored value
			// is not lowered.
			PlayerPrefs.SetInt("MaxScoreLocal", 50);
			string end = Run("frames 1900;dump");
			Assert.Contains("\"50\" bestScoreLabel", end);
			Assert.DoesNotContain("newHighScoreLabel", end);
			Assert.Equal(50, PlayerPrefs.GetInt("MaxScoreLocal"));
		}

		[Fact]
		public void ARoundThatTiesTheBestIsNoNewBest()
		{
			// A stored 30 equals the round's score, and a tie gives no new-best label.
			PlayerPrefs.SetInt("MaxScoreLocal", 30);
			Assert.DoesNotContain("newHighScoreLabel", Run("frames 1900;dump"));
		}

		[Fact]
		public void AddTimeSentWithANumberAddsToTheClock()
		{
			// One second off 0:30 plus the 5 added gives 0:34.
			Assert.Contains("\"0:34\" countdown", Run("frames 60;send TimeAttack AddTime 5;frames 1;dump"));
		}

		[Fact]
		public void TextThatIsNoNumberIsRefusedAndThePlayerGoesOn()
		{
			// An argument that is not a number leaves the clock at 0:30, and the dump that follows
			// shows the player still running.
			Assert.Contains("\"0:30\" countdown", Run("send TimeAttack AddTime five;frames 1;dump"));
		}

		[Fact]
		public void DisableKeeperTurnsTheKeeperOffForItsTimeAndASecondPickupRestartsIt()
		{
			Run("frames 1");
			var keeper = Get<KeeperAI>("GoalKeeper");
			TimeAttackController.Instance.DisableKeeper(2);
			Run("frames 90");
			Assert.True(keeper.isKeeperDisabled);
			Assert.False(GoalkeeperLookAtController.Instance.enabled);
			// The first call started a 2-second disable, and 90 frames later it is still on. This
			// second call, at 1.5 s, restarts the time, so 60 frames on, past the first call's 2
			// s, the keeper is still off; it comes back after 66 more frames, 2.1 s after the
			// restart.
			TimeAttackController.Instance.DisableKeeper(2);
			Run("frames 60");
			Assert.True(keeper.isKeeperDisabled);
			Run("frames 66");
			Assert.False(keeper.isKeeperDisabled);
			Assert.True(GoalkeeperLookAtController.Instance.enabled);
		}

		[Fact]
		public void FlyDefendersShrinksTheDefendersThenRestoresThem()
		{
			Run("frames 1");
			// The defenders shrink to 0.7 with kinematic heads and are still that way after 150
			// frames, beyond the 2 seconds given. After 190 frames Defender's scale is back at 1
			// and the head is no longer kinematic.
			TimeAttackController.Instance.FlydefendersScript(2);
			Rigidbody head = GameObject.Find("Defender2/Head").rigidbody;
			Run("frames 70");
			Assert.Equal(0.7f, GameObject.Find("Defender2").transform.localScale.x, 3);
			Assert.True(head.isKinematic);
			Run("frames 80");
			Assert.True(head.isKinematic);
			Run("frames 40");
			Assert.Equal(1f, GameObject.Find("Defender").transform.localScale.x, 3);
			Assert.False(head.isKinematic);
		}

		[Fact]
		public void AnArrowKeyHopsTheTestDefenderOneStep()
		{
			// Defender2 starts at (2,0,6), and one Right press moves it a single 0.8 step along x,
			// to (2.8,0,6), after which it is idle.
			Run("frames 2;key Right;frames 40");
			Assert.True(Near(At("Defender2"), new Vector3(2.8f, 0, 6)));
			Assert.Equal(PlayerState.Idle, Get<PlayerMovementController>("Defender2").state);
		}

		[Fact]
		public void TwoArrowPressesHopTwiceAndNoMore()
		{
			// The second press, 10 frames after the first, adds a second hop, giving 6 + 2 × 0.8 =
			// 7.6 on z; the extra 60 frames show that no third hop follows.
			Run("frames 2;key Up;frames 10;key Up;frames 70");
			Vector3 a = At("Defender2");
			Assert.True(Near(a, new Vector3(2, 0, 7.6f), 0.05f));
			Run("frames 60");
			Assert.True(Near(a, At("Defender2"), 0.001f));
		}

		[Fact]
		public void HopOrdersReachTheirTargets()
		{
			Run("frames 1");
			var mover = Get<PlayerMovementController>("Defender2");
			int reached = 0;
			mover.OnTargetReached += () => reached++;
			// GoToTargetExact must arrive within 0.001 and GoToTarget within 0.115, and each order
			// raises OnTargetReached once.
			mover.GoToTargetExact(new Vector3(3, 0, 5));
			Run("frames 300");
			Assert.Equal(1, reached);
			Assert.True(Near(At("Defender2"), new Vector3(3, 0, 5), 0.001f));
			mover.GoToTarget(new Vector3(0, 0, 5));
			Run("frames 300");
			Assert.Equal(2, reached);
			Assert.True(Near(At("Defender2"), new Vector3(0, 0, 5), 0.115f));
			Assert.Equal(PlayerState.Idle, mover.state);
		}

		[Fact]
		public void ANewTargetDuringTheLastExactHopIsStillWalkedTo()
		{
			Run("frames 1");
			var mover = Get<PlayerMovementController>("Defender2");
			mover.GoToTargetExact(new Vector3(2, 0, 6.1f));
			// The second order is given before any frame runs, while the exact order is still
			// pending, and it must still be walked to.
			mover.GoToTarget(new Vector3(2, 0, 8));
			Run("frames 300");
			Assert.True(Near(At("Defender2"), new Vector3(2, 0, 8), 0.115f));
		}

		[Fact]
		public void GoToTargetInTimeMovesAtLeastAtSpeedSix()
		{
			Run("frames 1");
			var mover = Get<PlayerMovementController>("Defender2");
			// From (2,0,6) the target is 3 away, so at speed six the move takes 0.5 s, or 30
			// frames; the 3 seconds given would be slower, yet after 32 frames the defender must
			// be idle near the target.
			mover.GoToTargetInTime(new Vector3(2, 0, 3), 3);
			Run("frames 32");
			Assert.Equal(PlayerState.Idle, mover.state);
			Assert.True(Near(At("Defender2"), new Vector3(2, 0, 3), 0.69f));
		}

		[Fact]
		public void JumpIsOneHop()
		{
			Run("frames 1");
			var mover = Get<PlayerMovementController>("Defender2");
			// The Handle child rises above 2 within 12 frames and is back at 0, with the mover
			// idle, 72 frames after the jump.
			mover.Jump(Vector3.up);
			Run("frames 12");
			Assert.True(GameObject.Find("Defender2/Handle").transform.localPosition.y > 2);
			Run("frames 60");
			Assert.Equal(0, GameObject.Find("Defender2/Handle").transform.localPosition.y, 3);
			Assert.Equal(PlayerState.Idle, mover.state);
		}

		[Fact]
		public void AJumpWithAHeadingLandsOnThePitch()
		{
			Run("frames 1");
			Get<PlayerMovementController>("Defender2").Jump(new Vector3(1, 1, 0));
			Run("frames 60");
			Assert.Equal(0, At("Defender2").y, 3);
		}

		[Fact]
		public void OnlyTheDefenderNamedDefenderKeepsHoppingWhenIdle()
		{
			Run("frames 1");
			// Defender2 walks forward for 5 frames, then goes idle and ends at (2,0,6.8), one 0.8
			// hop from its start. Defender, also told to go idle, must still move between the two
			// samples while staying within 2.5 of (-2,0,6).
			Get<PlayerMovementController>("Defender").GoIdle();
			Get<PlayerMovementController>("Defender2").GoToDirection(Vector3.forward);
			Run("frames 5");
			Get<PlayerMovementController>("Defender2").GoIdle();
			Run("frames 120");
			Vector3 a = At("Defender");
			Run("frames 120");
			Assert.False(Near(a, At("Defender"), 0.001f));
			Assert.InRange((At("Defender") - new Vector3(-2, 0, 6)).magnitude, 0, 2.5f);
			Assert.True(Near(At("Defender2"), new Vector3(2, 0, 6.8f)));
		}

		[Fact]
		public void HitBallLaunchesTheBallWithTheKickSound()
		{
			string s = Run("send Kicker HitBall;frames 12");
			Assert.Contains("Audio: play kick", s);
			// Twelve frames after the kick, the ball uses a gravity scale of 2.5 and has risen and
			// moved forward into the given ranges.
			Assert.Equal(2.5f, Get<Ball>("Ball").gravityScale);
			Assert.InRange(At("Ball").z, 1, 3);
			Assert.InRange(At("Ball").y, 1.5f, 3);
		}

		[Fact]
		public void KicksASecondApartEachPlayTheirSound()
		{
			// Six kicks come a second apart; after the last, exactly one of the manager's sources
			// is playing, so the earlier kick sounds have ended.
			Run(string.Concat(Enumerable.Repeat("send Kicker HitBall;frames 60;", 5)) + "send Kicker HitBall;frames 1");
			Assert.Single(Get<SoundManager>("SoundManager").GetComponents<AudioSource>(), s => s.isPlaying);
		}

		[Fact]
		public void AHeaderDownOntoThePitchLeavesTheBallAboveIt()
		{
			// The short upward touch drag comes before the kick, and the ball must end between
			// heights 0 and 1, not below the pitch.
			Run("frames 60;touch down 0 240 166;touch move 0 240 164;touch move 0 240 162;frames 60;send Kicker HitBall;frames 90");
			Assert.InRange(At("Ball").y, 0, 1);
		}

		[Fact]
		public void LowerStiffnessSoftensTheHeaderHelpsTheBallUpAndRefills()
		{
			Run("frames 40");
			var control = ShootStiffnessControl.Instance;
			// Stiffness 0 sets the bounciness to 0.01 at once. The ball is then placed at
			// (0,1.2,7.5) moving along z; 6 frames later its vertical speed must be 6, and 30
			// frames after that the stiffness has refilled to 1.4 with bounciness 0.81.
			control.Stiffness = 0;
			Assert.Equal(0.01f, control.materials[0].bounciness, 4);
			GameObject ball = GameObject.Find("Ball");
			ball.transform.position = new Vector3(0, 1.2f, 7.5f);
			ball.rigidbody.velocity = new Vector3(0, 0, 5);
			Run("frames 6");
			Assert.Equal(6, ball.rigidbody.velocity.y, 3);
			Run("frames 30");
			Assert.Equal(1.4f, control.Stiffness);
			Assert.Equal(0.81f, control.materials[0].bounciness, 3);
		}

		[Fact]
		public void SoundPlaysLoopsFallsBackToExtraSlotsMutesAndStopsOnLoad()
		{
			Run("frames 1");
			// The seed fixes the random volumes. A loop and eight plays must leave every source
			// playing, with one of them looping, and the sources after the first two at volumes
			// from 0.8 to 1.
			Random.seed = 3;
			var sound = SingletonBehaviour<SoundManager>.Instance;
			AudioSource[] sources = sound.GetComponents<AudioSource>();
			sound.PlayLoop("kick");
			for (int i = 0; i < 8; i++) sound.Play("kick");
			Assert.All(sources, s => Assert.True(s.isPlaying));
			Assert.Single(sources, s => s.loop);
			Assert.All(sources.Skip(2), s => Assert.InRange(s.volume, 0.8f, 1f));
			// While muted, a play starts nothing. Reloading the scene must keep the same single
			// manager and stop every source.
			sound.mute = true;
			foreach (AudioSource s in sources) s.Stop();
			sound.Play("kick");
			Assert.DoesNotContain(sources, s => s.isPlaying);
			sound.mute = false;
			sound.PlayLoop("kick");
			Run("load TimeAttack;frames 1");
			Assert.Same(sound, SingletonBehaviour<SoundManager>.Instance);
			Assert.Single(Object.FindObjectsOfType<SoundManager>());
			Assert.DoesNotContain(sources, s => s.isPlaying);
		}

		[Fact]
		public void EachPlayerGetsOneSkinColourButKeepsItsJersey()
		{
			Run("frames 1");
			Renderer[] renderers = GameObject.Find("Defender").GetComponentsInChildren<Renderer>();
			// All renderers but the jersey must share one material whose colour is one of
			// SkinColors; the jersey keeps a different material, and no Skin component is left on
			// the defender.
			Material skin = renderers.Where(r => r.name != "Jersey").Select(r => r.sharedMaterial).Distinct().Single();
			Assert.Contains(skin.color, Player.SceneList.SkinColors);
			Assert.NotSame(skin, renderers.Single(r => r.name == "Jersey").sharedMaterial);
			Assert.Null(Get<Skin>("Defender"));
		}

		[Fact]
		public void RainIsKeptAboutOneTimeInEight()
		{
			// One in eight of 100 loads is 12.5, and with seed 1 the number of loads that keep
			// Rain must fall between 4 and 25.
			Random.seed = 1;
			int kept = 0;
			for (int i = 0; i < 100; i++)
			{
				Run("load TimeAttack;frames 1");
				if (GameObject.Find("Rain") != null) kept++;
			}
			Assert.InRange(kept, 4, 25);
		}

		[Fact]
		public void CameraEasesOntoItsAnchor()
		{
			// After 10 frames the camera must be within 70% of its starting distance from the
			// anchor but not yet within 0.1 of it, and within 0.01 after 300 more frames.
			float before = (At("Main Camera") - At("CameraAnchor")).magnitude;
			Run("frames 10");
			float after = (At("Main Camera") - At("CameraAnchor")).magnitude;
			Assert.InRange(after, 0.1f, before * 0.7f);
			Run("frames 300");
			Assert.True(Near(At("Main Camera"), At("CameraAnchor")));
		}

		[Fact]
		public void DefendersFaceTheGoalAndTheKeeperTheBall()
		{
			// Defender faces along (2,0,4.5) normalised, and the keeper faces Vector3.back.
			Run("frames 2");
			Vector3 f = GameObject.Find("Defender").transform.forward;
			Assert.True(Near(f, new Vector3(2, 0, 4.5f).normalized));
			Assert.True(Near(GameObject.Find("GoalKeeper").transform.forward, Vector3.back));
		}
	}
}
