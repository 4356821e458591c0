// The island scenes (CityIsland, SkullIsland, AuroraIsland): the plane of Game.airplaneNumber on its heading object,
// as SimpleFlight finds its parts by name, the sea and an island to hit, the Sun, the main camera, the flight HUD
// (iGUICode_MakaWow) and the level's goals under "<Level>Goals/<group>/"; and "Tilt", the two other tilt controllers.
using System;
using System.Linq;
using iGUI;
using UnityEngine;

namespace Player
{
	public static partial class SceneList
	{
		public const string FlightTree = @"
			flightContainer(brake level view turbo pause fuel gpsIcon turboGauge -gps)
			-helpPanel(landmarksText landingPadsText speedZonesText crashZonesText)
			-buttonList(continueButton goals leaders restart quit)
			-goalsContainer(goalsList goalDescription backGoals)
			help close -statusText -videoBonus -gpsIconPreSale";

		static partial void RegisterFlight()
		{
			foreach (string level in new[] { Scenes.CityIsland, Scenes.SkullIsland, Scenes.AuroraIsland })
				EngineHost.AddScene(level, () => Flight(level));
			EngineHost.AddScene("Tilt", Tilt);
		}

		// The scene "Tilt": the two other tilt controllers, each on a plane model with the parts they look up, the wings'
		// and tail's placed off the middle so a bank shows in their positions. RigidbodyFlight drives its Rigidbody.
		static void Tilt()
		{
			foreach (Type t in new[] { typeof(RigidbodyFlight), typeof(AccelerometerRoll) })
			{
				var model = new GameObject(t.Name);
				model.transform.position = new Vector3(t == typeof(RigidbodyFlight) ? -10 : 10, 0, 0);
				model.AddComponent<Rigidbody>().useGravity = false;
				string[] parts = { "Ctrl_Aileron_L", "Ctrl_Aileron_R", "Ctrl_Elevators", "Ctrl_Rudder", "Propeller", "PropellerBlur" };
				Vector3[] at = { new Vector3(-4, 0, 0), new Vector3(4, 0, 0), new Vector3(0, 0, -4), new Vector3(0, 1, -4), new Vector3(0, 0, 2), new Vector3(0, 0, 2) };
				for (int i = 0; i < parts.Length; i++) Part(parts[i], model.transform).transform.localPosition = at[i];
				model.AddComponent(t);
			}
		}

		// Where the goals are, in the order of Goals(level): on the way ahead, over the island and on its slope.
		static readonly Vector3[] GoalPlaces = { new Vector3(0, 100, 150), new Vector3(0, 22, 1000), new Vector3(120, 22, 1100), new Vector3(0, 100, 700), new Vector3(-150, 25, 900) };

		static GameObject Part(string name, Transform parent, params Type[] types)
		{
			var g = new GameObject(name, types) { layer = 10 };
			if (parent != null) { g.transform.parent = parent; g.transform.localPosition = Vector3.zero; }
			return g;
		}

		// Layers as the plane's probes read them (mask 785: 0, 4, 8, 9): 4 the sea, 8 the ground; the plane is on 10.
		static void Flight(string level)
		{
			new GameObject("Sun").AddComponent<Light>().cullingMask = 1;
			var water = new PhysicMaterial { name = "Water" };
			var dirt = new PhysicMaterial { name = "Dirt", bounciness = 0.3f };
			var sea = new GameObject("Sea") { layer = 4 };
			var seaBox = sea.AddComponent<BoxCollider>();
			seaBox.center = new Vector3(0, -50, 0); seaBox.size = new Vector3(20000, 100, 20000);
			seaBox.isTrigger = true; seaBox.sharedMaterial = water;
			var island = new GameObject("Island") { layer = 8 };
			island.transform.position = new Vector3(0, 10, 1000);
			var ground = island.AddComponent<BoxCollider>();
			ground.size = new Vector3(400, 20, 400); ground.sharedMaterial = dirt;
			foreach (string s in new[] { "Ctrl_Aileron_LShadow", "Ctrl_Aileron_RShadow", "Ctrl_ElevatorsShadow", "Ctrl_RudderShadow", "PropellerShadow" })
				new GameObject(s, typeof(MeshRenderer));
			new GameObject("AirplaneShadowProjector", typeof(Projector), typeof(Shadow));
			Transform[] goals = PlaceGoals(level).GetComponentsInChildren<Transform>().Where(t => t.childCount == 0).ToArray();
			for (int i = 0; i < goals.Length; i++)
			{
				// Goals are on layer 2, which no probe of the plane looks at.
				goals[i].gameObject.layer = 2;
				goals[i].position = GoalPlaces[i % GoalPlaces.Length];
				goals[i].gameObject.AddComponent<MeshRenderer>();
				var box = goals[i].gameObject.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = Vector3.one * 30;
			}

			var heading = Part("Heading", null, typeof(Heading), typeof(Rigidbody), typeof(ParticleSystem));
			heading.SetActive(false);
			heading.transform.position = new Vector3(0, 100, 0);
			heading.rigidbody.useGravity = false;
			heading.rigidbody.freezeRotation = true;
			var plane = Part("Airplane" + Game.airplaneNumber, heading.transform, typeof(AudioSource), typeof(BoxCollider));
			plane.GetComponent<BoxCollider>().size = new Vector3(6, 1.5f, 5);
			foreach (string s in new[] { "Ctrl_Aileron_L", "Ctrl_Aileron_R", "Ctrl_Elevators", "Ctrl_Rudder" }) Part(s, plane.transform, typeof(MeshRenderer));
			Part("Propeller", plane.transform, typeof(AudioSource), typeof(MeshRenderer));
			Part("PropellerBlur", plane.transform, typeof(MeshRenderer));
			Part("aircraftSurfaceContact", plane.transform, typeof(ParticleEmitter), typeof(ParticleRenderer), typeof(AudioSource));
			Part("cameraFirstPerson", plane.transform, typeof(Camera));
			Part("TurboAudio", plane.transform, typeof(AudioSource));
			Part("wingtrailLeft", plane.transform, typeof(TrailRenderer));
			Part("wingtrailRight", plane.transform, typeof(TrailRenderer));
			var flight = plane.AddComponent<SimpleFlight>();
			flight.turboSound = new AudioClip { name = "turbo" };
			flight.physWater = water; flight.physDirt = dirt;
			flight.waterContact = new Material { name = "waterContact" }; flight.dirtContact = new Material { name = "dirtContact" };
			flight.explosion = EngineHost.Prefab("Explosion", g => g.AddComponent<ParticleSystem>());
			flight.largeFlames = EngineHost.Prefab("LargeFlames", g => g.AddComponent<ParticleSystem>());
			flight.largeSplash = EngineHost.Prefab("LargeSplash", g => g.AddComponent<ParticleSystem>());
			var cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0, 103, -12);
			heading.SetActive(true);

			Screens.Build<iGUICode_MakaWow>("FlightGUI", FlightTree, Skin("Low"), code =>
			{
				code.guiSkinLow = Skin("Low");
				code.guiSkinRetina = Skin("Retina");
				code.landmarkBlip = new Texture2D(10, 10) { name = "landmarkBlip" };
				code.landingPadBlip = new Texture2D(10, 10) { name = "landingPadBlip" };
				code.speedZoneBlip = new Texture2D(10, 10) { name = "speedZoneBlip" };
				code.crashZoneBlip = new Texture2D(10, 10) { name = "crashZoneBlip" };
			});
			// The small elements at the top level, each in its own place (the tree gives the top level the whole screen).
			string[] small = { "help", "close", "statusText", "videoBonus", "gpsIconPreSale" };
			for (int i = 0; i < small.Length; i++)
				GameObject.Find(small[i]).GetComponent<iGUIElement>().positionAndSize = new Rect(4 + i * 95, 270, 90, 40);
			// The pause menu's buttons side by side.
			var menu = GameObject.Find("buttonList").GetComponent<iGUIListBox>();
			menu.direction = iGUIListDirection.LeftToRight;
			foreach (Transform b in menu.transform) b.GetComponent<iGUIElement>().positionAndSize = new Rect(0, 0, 90, 40);
		}
	}
}
