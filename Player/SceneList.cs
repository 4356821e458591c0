// The player's scene list, in build order (Title first), each built in code from what its scripts need.
using System;
using System.Linq;
using iGUI;
using UnityEngine;

namespace Player
{
	public static partial class SceneList
	{
		public static void Register()
		{
			EngineHost.AddScene(Scenes.Title, Title);
			RegisterFlight();
			RegisterSoccer();
			RegisterGestures();
			RegisterIGUIExample();
		}
		// Each part's scenes, in a file of their own (FlightScenes.cs, SoccerScenes.cs, ...).
		static partial void RegisterFlight();
		static partial void RegisterSoccer();
		static partial void RegisterGestures();
		static partial void RegisterIGUIExample();

		public const string TitleTree = @"
			titleContainer(title play options airplane upgrade achievements more facebook twitter appODay buttonListLeft buttonListRight)
			playContainer(freeFlight collectMode backPlay)
			-levelContainer(swipeToSelect playCityIsland playSkullIsland skullIslandCost skullIslandAccount playAuroraIsland auroraIslandCost auroraIslandAccount levelBack)
			optionsContainer(soundCheckbox resetAchievements credits back creditsContainer(creditsBG creditsList(creditsText) closeCredits))
			airplaneContainer(lastPlane selectAirplane nextPlane airplaneAccount airplaneCost)
			upgradeContainer(getUpgrade upgradeCost upgradeAccount backUpgrade)
			achievementsContainer(goals leaders backAchievements)
			-goalsContainer(cityIslandGoals skullIslandGoals auroraIslandGoals backGoals)
			-cityIslandGoalsContainer(cityIslandGoalsList cityIslandGoalDescription backCityIslandGoals)
			-skullIslandGoalsContainer(skullIslandGoalsList skullIslandGoalDescription backSkullIslandGoals)
			-auroraIslandGoalsContainer(auroraIslandGoalsList auroraIslandGoalDescription backAuroraIslandGoals)
			moreContainer(moreGames makeGames backMore)
			-bankWindow(get100_000 get400_000 get1_000_000 get3_000_000 offerWall videoBonus closeBank)
			debug";

		public static readonly int[] AirplanePrices = { 0, 25000, 75000, 150000 };

		// Each island's goals, as "<Level>Goals/<group>/<goal>" objects: the kind, its achievement and its description.
		// A landmark's key is its achievement alone, so each island has its own; the others are keyed with the level.
		public static string[][] Goals(string level) => new[] {
			new[] { "Landmark", level == Scenes.CityIsland ? "Clock Tower" : level == Scenes.SkullIsland ? "Skull Rock" : "Ice Arch", "The island's landmark" },
			new[] { "LandingPad", "Landing Pad 1", "Land on the harbour pad" },
			new[] { "LandingPad", "Landing Pad 2", "Land on the roof pad" },
			new[] { "SpeedZone", "Speed Zone 1", "Fly through the bridge fast" },
			new[] { "CrashZone", "Crash Zone 1", "Crash into the old mill" },
		};

		public static GameObject PlaceGoals(string level)
		{
			var goals = new GameObject(level + "Goals");
			foreach (string[] g in Goals(level))
			{
				Transform group = goals.transform.Find(g[0] + "s") ?? new GameObject(g[0] + "s").transform;
				group.parent = goals.transform;
				var goal = new GameObject(g[1]);
				goal.transform.parent = group;
				var c = (LevelGoal)goal.AddComponent(g[0]);
				c.achievement = g[1];
				c.description = g[2];
			}
			return goals;
		}

		static void Title()
		{
			foreach (string island in new[] { Scenes.CityIsland, Scenes.SkullIsland, Scenes.AuroraIsland }) PlaceGoals(island);
			GameObject[] planes = AirplanePrices.Select((p, i) => new GameObject("Airplane" + i)).ToArray();
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			Screens.Build<iGUICode_Title>("TitleGUI", TitleTree, Skin("Low"), code =>
			{
				code.airplanes = planes;
				code.airplanePrices = AirplanePrices;
				code.upgradePrices = new[] { 30000 };
				code.levelPrices = new[] { 0, 40000, 60000 };
				code.guiSkinLow = Skin("Low");
				code.guiSkinRetina = Skin("Retina");
			});
			var sound = GameObject.Find("soundCheckbox").GetComponent<iGUICheckboxGroup>();
			sound.options = new[] { "Music", "Sound FX" };
			sound.values = new bool[2];
			// more's onClick action, as the screen's designer set it: the more screen on, the title off.
			var more = GameObject.Find("more").AddComponent<iGUIEnableDisableAction>();
			more.enableThese = new iGUIElement[] { GameObject.Find("moreContainer").GetComponent<iGUIContainer>() };
			more.disableThese = new iGUIElement[] { GameObject.Find("titleContainer").GetComponent<iGUIContainer>() };
			more.GetComponent<iGUIButton>().onClick = new iGUIAction[] { more };
			AddPromo();
		}

		// A skin with a style for each button type, as the game's skins have (blank art).
		public static GUISkin Skin(string name)
		{
			var s = ScriptableObject.CreateInstance<GUISkin>();
			s.name = name;
			s.customStyles = Enum.GetNames(typeof(iGUIButtonType)).Select(n => new GUIStyle { name = n, alignment = TextAnchor.MiddleCenter }).ToArray();
			s.horizontalSlider.fixedHeight = 12; // the engine's default skin's
			return s;
		}
	}
}
