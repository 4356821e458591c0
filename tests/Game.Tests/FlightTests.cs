/*
 * Flies the game in the player from its Title scene: each test enters a mode through Enter, feeds
 * clicks, tilts and frame counts to Run, and checks the text Run returns and the live plane, its
 * Heading, the HUD and Game's members read between runs. xUnit makes a new instance for each test,
 * so the constructor's closing of the promo and its 30 frames come ahead of every test.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The island scene's jobs, run in the player: entered from the title, flown by tilt, its HUD clicked.
	public class FlightTests : PlayerRun
	{
		public FlightTests() : base("Title") { Run("send UnityPromo closePromo;frames 30"); }

		/// <summary>
		/// Clicks through the title, play, the mode button and the island button in turn, then runs
		/// one frame so the island is built; the dump it returns lists what the scene holds.
		/// </summary>
		string Enter(string mode) => Run("click play;click " + mode + ";click playCityIsland;frames 1;dump");
		/// <summary>
		/// These three are fetched again at each use, so after a restart or a second Enter they
		/// give the current scene's objects.
		/// </summary>
		static Transform Heading => GameObject.Find("Heading").transform;
		static SimpleFlight Plane => Object.FindObjectOfType<SimpleFlight>();
		static iGUICode_MakaWow Hud => iGUICode_MakaWow.getInstance();

		[Fact]
		public void TheIslandBuildsThePlaneAndFlatFlightSpeedsUpTowardTheThrottle()
		{
			string scene = Enter("freeFlight");
			// Contains matches substrings; the space or newline kept with each name stops it from
			// matching inside a longer name.
			foreach (string o in new[] { "Sun ", "Main Camera ", "Heading ", "Airplane0 ", "Clock Tower ", " brake\n", " turbo\n" })
				Assert.Contains(o, scene);
			Run("frames 60");
			Assert.InRange(Plane.velocity, 19, 23);
			Assert.InRange(Heading.position.z, 6, 11);
			Assert.Same(Heading.gameObject, Game.currentHeading);
			Assert.DoesNotContain("Exception", Run("frames 60"));
			Assert.InRange(Plane.velocity, 52, 57);
			Assert.Equal(Plane.transform.position + Vector3.up * 2, GameObject.Find("AirplaneShadowProjector").transform.position);
			Assert.Equal(-1, GameObject.Find("Sun").light.cullingMask);
		}

		[Fact]
		public void TouchingTheIslandHoldsThePlaneOnItsGroundWithoutACrash()
		{
			Enter("freeFlight");
			Run("frames 60");
			Heading.position = new Vector3(0, 20.5f, 850);
			Run("frames 30");
			Assert.Equal(0, Plane.coast);
			Assert.InRange(Time.time - Plane.collidingTimer, 0, 0.05f);
			Assert.InRange(Heading.position.y, 20.7f, 21);
			Assert.False(Game.crashed);
		}

		[Fact]
		public void TiltBanksAndClimbsThenADiveIntoTheSeaCrashesThePlane()
		{
			Enter("freeFlight");
			// A sideways tilt of 0.5 from the flat (0, 0, -1) must turn the heading and bank the
			// plane: a local roll of 300 to 330 is a bank of 30 to 60 degrees, as Euler angles
			// come in 0 to 360.
			Run("frames 60;tilt 0.5 0 -1;frames 60");
			Assert.InRange(Heading.eulerAngles.y, 95, 108);
			Assert.InRange(Plane.transform.localEulerAngles.z, 300, 330);
			// A short pull up: past 14.5 degrees of pitch the heading no longer turns at all.
			Run("tilt 0 -0.5 -0.866;frames 6;tilt 0 0 -1;frames 60");
			Assert.InRange(Heading.position.y, 104, 110);
			// (0, 0.5, -0.866) is a unit vector 30 degrees from flat, opposite to the pull up;
			// held for 600 frames it dives the plane into the sea.
			Run("tilt 0 0.5 -0.866;frames 600");
			Assert.True(Game.crashed);
			Assert.NotNull(GameObject.Find("Explosion(Clone)"));
			GameObject propeller = Game.airplaneParts[0];
			Assert.Null(propeller.transform.parent);
			Assert.NotNull(propeller.GetComponent<Float>());
			Run("frames 3000");
			Assert.InRange(propeller.transform.position.y, -6, 0);
		}

		[Fact]
		public void CalibrationTakesTheFirstSecondsPoseAndLevelTakesTheCurrentOne()
		{
			Enter("freeFlight");
			// Held from the start, the 30-degree pose counts as level, so the height stays within
			// 0.1 of 100; after clicking level while flat, the pitch must stay above 1 degree and,
			// to one decimal place, be unchanged 120 frames on.
			Run("tilt 0 -0.5 -0.866;frames 180");
			Assert.InRange(Heading.position.y, 99.9f, 100.1f);
			Run("tilt 0 0 -1;click level");
			float pitch = Heading.eulerAngles.x;
			Assert.True(pitch > 1);
			Run("frames 120");
			Assert.Equal(pitch, Heading.eulerAngles.x, 1);
		}

		[Fact]
		public void TheWorldWrapsAtItsEdges()
		{
			Enter("freeFlight");
			Run("frames 60");
			// Yaw -45 points toward lower x and higher z, so within 10 frames the heading crosses
			// both edges and must reappear near z -3700 and x 6300.
			Heading.position = new Vector3(-3699, 100, 6299);
			Heading.rotation = Quaternion.Euler(0, -45, 0);
			Run("frames 10");
			Assert.InRange(Heading.position.z, -3701, -3690);
			Assert.InRange(Heading.position.x, 6290, 6301);
		}

		[Fact]
		public void FlyingIntoGoalsCollectsThemForTheListsAndTheMap()
		{
			// Stored before Enter so it is in place when the collect scene starts; the gpsIcon's
			// Texture must then show until the clock tower is flown into.
			PlayerPrefs.SetInt("GPS", 1);
			Enter("collectMode");
			Assert.Contains("Texture", Run("frames 60;click gpsIcon;frames 30;dump"));
			Run("frames 150");
			Assert.True(Prefs.GetBool("ClockTower"));
			Assert.False(GameObject.Find("Clock Tower").collider.enabled);
			Assert.DoesNotContain("Texture", Run("frames 1;dump"));
			Run("frames 480");
			Assert.True(Prefs.GetBool("CityIslandSpeedZone1"));
			Assert.Equal(2, Game.goalsCollected);
			string list = Run("click pause;click goals;frames 1;dump");
			Assert.Contains("PAUSED You have collected 2 - Goals this flight!", list);
			Assert.Contains("\"Speed Zone 1\" goalButton", list);
			Assert.Contains("\"The island's landmark\"", Run("tap 59 28;dump"));
		}

		[Fact]
		public void BrakeTurboAndFuelInCollectMode()
		{
			Enter("collectMode");
			Run("frames 120;click brake");
			Assert.InRange(Plane.throttle, 5, 6);
			Assert.Contains("Audio: one shot turbo on TurboAudio", Run("click turbo"));
			Assert.DoesNotContain("one shot", Run("click turbo"));
			Assert.True(Plane.usingTurbo);
			Assert.InRange(Hud.fuel.value, 96, 99);
		}

		[Fact]
		public void ThePauseMenuAndHelpStopTimeAndRestartAndQuitLeaveTheFlight()
		{
			Enter("freeFlight");
			Run("frames 60;click help");
			Assert.Equal(0, Time.timeScale);
			Run("click close");
			Assert.Equal(1, Time.timeScale);
			string menu = Run("click pause;frames 1;dump");
			Assert.Equal(0, Time.timeScale);
			Assert.Contains(" restart\n", menu);
			Assert.DoesNotContain(" brake\n", menu);
			Assert.Single(Run("click videoBonus;click videoBonus").Split('\n'), l => l.Contains("PlayModalAd"));
			Assert.Contains("CrossLeaderboard.Show CityIslandSpeedCollectors", Run("click leaders"));
			Assert.DoesNotContain("goalButton", Run("click goals;frames 1;dump"));
			Assert.Contains(" brake\n", Run("click backGoals;click continueButton;frames 1;dump"));
			Assert.Equal(1, Time.timeScale);
			float z = Heading.position.z;
			Run("click pause;click restart;frames 2");
			Assert.True(Heading.position.z < z);
			Assert.Contains(" play\n", Run("click pause;click quit;frames 30;dump"));
		}

		[Fact]
		public void TurboHoldsTheThrottleAtMaxForItsBurstAndTheGaugeShowsIt()
		{
			Enter("freeFlight");
			Run("frames 60;click turbo;frames 58");
			Assert.InRange(Plane.velocity, 90, 105);
			Assert.InRange(Hud.turboGauge.value, 149, 150);
			Run("frames 180");
			Assert.InRange(Hud.turboGauge.value, 100, 140);
		}

		[Fact]
		public void AfterItsBurstTheTurboIsMaxedForAsLongAgain()
		{
			Enter("freeFlight");
			Run("frames 60;click turbo;frames 200;click turbo");
			Assert.True(Plane.turboMaxed);
			Assert.False(Plane.usingTurbo);
			Run("frames 180;click turbo");
			Assert.True(Plane.usingTurbo);
		}

		[Fact]
		public void AnEmptyTankEndsTheFlight()
		{
			Enter("collectMode");
			Run("frames 60");
			Hud.fuel.value = 0.5f;
			Run("frames 60");
			Assert.True(Game.outOfTime);
		}

		[Fact]
		public void AfterACrashThePauseMenuShowsAndItsRestartAndQuitWork()
		{
			Enter("freeFlight");
			Run("frames 60");
			// y -1 is below the sea, so a crash and its pause menu with restart follow within 3
			// frames.
			Heading.position = -Vector3.up;
			Assert.Contains(" restart\n", Run("frames 3;dump"));
			Run("click restart;frames 60");
			Assert.False(Game.crashed);
			Heading.position = -Vector3.up;
			Assert.Contains(" play\n", Run("frames 3;click quit;frames 30;dump"));
		}

		[Fact]
		public void AFlightAfterQuittingFromThePauseMenuFlies()
		{
			Enter("freeFlight");
			// Quitting from the pause menu, which stops time, must still leave the next flight
			// moving past z 1 within 60 frames.
			Run("frames 60;click pause;click quit;frames 30");
			Enter("freeFlight");
			Run("frames 60");
			Assert.True(Heading.position.z > 1);
		}

		[Fact]
		public void TheTiltSceneSteersRigidbodyFlightAndAccelerometerRoll()
		{
			// Loads Tilt directly from the title; an x of 345 to 348 below means a pitch of 12 to
			// 15 degrees.
			Run("load Tilt;tilt 0.5 0 -1;frames 60");
			Assert.InRange(GameObject.Find("RigidbodyFlight").transform.position.z, 0.9f, 1.1f);
			Assert.InRange(GameObject.Find("AccelerometerRoll").transform.localEulerAngles.z, 300, 320);
			Run("tilt 0 0.5 -0.866;frames 60");
			Vector3 bankAndPitch = GameObject.Find("RigidbodyFlight").transform.localEulerAngles;
			Assert.InRange(bankAndPitch.z, 20, 23);
			Assert.InRange(bankAndPitch.x, 345, 348);
		}
	}
}
