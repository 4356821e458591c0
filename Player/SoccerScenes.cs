// The soccer game's TimeAttack scene (part 001), built in code: the pitch, the goal, the ball and its kicker,
// two defenders and the keeper rigged as PlayerMovementController needs, the user's head (TennisControl, the
// header stiffness) with its touch sphere, the crowd, rain, the camera, the controllers and the two screens.
// HitBall is an animation event: `send Kicker HitBall`.
using System;
using System.Collections.Generic;
using MobileInputRuntime;
using UnityEngine;

namespace Player
{
	public static partial class SceneList
	{
		static partial void RegisterSoccer() { EngineHost.AddScene("TimeAttack", TimeAttack); }

		public const string TimeAttackTree = "score countdown -gameOver(scoreLabel bestScoreLabel newHighScoreLabel)";

		// The MainSkinData asset: the players' skin colours.
		public static readonly Color[] SkinColors = { new Color(1f, 0.87f, 0.77f), new Color(0.87f, 0.67f, 0.5f), new Color(0.55f, 0.38f, 0.26f) };

		static readonly List<GameObject> roots = new List<GameObject>();

		// An object under parent, or a new root kept inactive until the whole scene is set.
		static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
		{
			var g = new GameObject(name);
			if (parent == null) { g.SetActive(false); roots.Add(g); }
			else g.transform.parent = parent;
			g.transform.position = position;
			foreach (Type t in components) g.AddComponent(t);
			return g;
		}

		static void TimeAttack()
		{
			var skins = ScriptableObject.CreateInstance<SkinData>();
			skins.skinColors.AddRange(SkinColors);
			Resources.assets["MainSkinData"] = skins;
			roots.Clear();

			Make("Pitch", null, new Vector3(0, -2.5f, 0), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(60, 5, 60);
			var goal = Make("Goal", null, new Vector3(0, 1.22f, 10.5f), typeof(BoxCollider), typeof(GoalDetector)).GetComponent<BoxCollider>();
			goal.size = new Vector3(7.32f, 2.44f, 1);
			goal.isTrigger = true;

			var ball = Make("Ball", null, new Vector3(0, 0.5f, 0), typeof(SphereCollider), typeof(Ball)).GetComponent<Ball>();
			ball.GetComponent<SphereCollider>().radius = 0.11f;
			ball.gravityScale = 0; // at rest until the kick, which sends it into the goal in about 0.85 s
			var kicker = Make("Kicker", null, new Vector3(0, 0, -1), typeof(RealPlayer)).GetComponent<RealPlayer>();
			kicker.ball = ball;
			kicker.velocity = new Vector3(0, 10, 12);
			kicker.angularVelocity = new Vector3(8, 0, 0);

			// The user's head: TennisControl pulls it to where a touch meets the touch sphere (layer 8) around it, and
			// its material softens with the stiffness. It floats above the kick's path.
			var headerMaterial = new PhysicMaterial { name = "Header" };
			var racquet = Make("Racquet", null, new Vector3(0, 1.2f, 8), typeof(SphereCollider), typeof(Rigidbody), typeof(ShootStiffnessControl), typeof(ShootStiffnessAwareCollider), typeof(TennisControl));
			racquet.GetComponent<SphereCollider>().radius = 0.15f;
			racquet.GetComponent<SphereCollider>().material = headerMaterial;
			racquet.rigidbody.useGravity = false;
			racquet.GetComponent<ShootStiffnessControl>().materials = new[] { headerMaterial };
			racquet.GetComponent<TennisControl>().racquet = racquet.rigidbody;
			racquet.GetComponent<TennisControl>().touchSphereLayer = 1 << 8;
			var sphere = Make("TouchSphere", null, racquet.transform.position, typeof(SphereCollider));
			sphere.layer = 8;
			sphere.GetComponent<SphereCollider>().radius = 2;
			sphere.GetComponent<SphereCollider>().isTrigger = true;
			Make("MobileInput", null, Vector3.zero, typeof(MobileInput)).GetComponent<MobileInput>().mouseSimulateTouch = false;

			var defenders = Make("Defenders", null, Vector3.zero, typeof(TeamController));
			var team = defenders.GetComponent<TeamController>();
			team.players = defenders;
			team.team = new Team();
			GameObject d1 = Footballer("Defender", defenders.transform, new Vector3(-2, 0, 6)), d2 = Footballer("Defender2", defenders.transform, new Vector3(2, 0, 6));
			d2.AddComponent<PlayerMovementTest>();
			foreach (GameObject d in new[] { d1, d2 }) d.AddComponent<PlayerLookAtManager>();
			var keeper = Footballer("GoalKeeper", null, new Vector3(0, 0, 10.2f));
			keeper.AddComponent<KeeperAI>();
			var look = keeper.AddComponent<GoalkeeperLookAtController>();
			look.keeper = keeper.transform;
			look.ball = ball.transform;

			var controllers = Make("TimeAttack", null, Vector3.zero, typeof(TimeAttackController), typeof(DifficultyController), typeof(ParseController), typeof(EveryplayController), typeof(LevelDataLoader));
			controllers.GetComponent<LevelDataLoader>().defenders = new[] { d1, d2 };
			Make("SoundManager", null, Vector3.zero, typeof(SoundManager)).GetComponent<SoundManager>().audioItems =
				new[] { new AudioItem { clipName = "kick", variations = 2, minVolume = 0.8f } };

			var crowd = Make("Crowd", null, new Vector3(0, 2, 14));
			// SupporterJump sways and hops its local position about (0, 0, 0), so each supporter stands on a seat of its own.
			for (int i = 0; i < 4; i++)
				Make("Supporter" + i, Make("Seat" + i, crowd.transform, new Vector3(i * 1.5f - 2.25f, 2, 14)).transform, new Vector3(i * 1.5f - 2.25f, 2, 14), typeof(SupporterJump));
			Make("Rain", null, new Vector3(0, 10, 0), typeof(RainController));
			var anchor = Make("CameraAnchor", null, new Vector3(0, 2.5f, -6));
			var cam = Make("Main Camera", null, new Vector3(0, 5, -12), typeof(Camera), typeof(SmoothMimicTransform));
			cam.tag = "MainCamera";
			cam.GetComponent<SmoothMimicTransform>().targetTransform = anchor.transform;

			Screens.Build<iGUICode_TimeAttack>("TimeAttackGUI", TimeAttackTree, Skin("Low"));
			Screens.Build<iGUICode_InGame>("InGameGUI", "pauseButton", Skin("Low"));
			foreach (var p in new[] { ("score", new Rect(10, 4, 120, 30)), ("countdown", new Rect(350, 4, 120, 30)), ("gameOver", new Rect(0, 60, 480, 200)), ("pauseButton", new Rect(430, 270, 40, 40)) })
				GameObject.Find(p.Item1).GetComponent<iGUI.iGUIElement>().positionAndSize = p.Item2;
			GameObject.Find("newHighScoreLabel").GetComponent<iGUI.iGUIElement>().label.text = "New best!";
			foreach (GameObject g in roots) g.SetActive(true);
		}

		// A player rigged as PlayerMovementController reads it: head (neck joint) to body (ankle joint) to the
		// handle, whose parent is the player. The hop lifts the handle and the body on it; the head is the
		// player's direct child, as the power-ups find it. The jersey keeps its own material.
		static GameObject Footballer(string name, Transform parent, Vector3 at)
		{
			var root = Make(name, parent, at, typeof(PlayerMovementController), typeof(Skin));
			var handle = Make("Handle", root.transform, at, typeof(Rigidbody));
			var body = Make("Body", handle.transform, at + Vector3.up, typeof(Rigidbody), typeof(ConfigurableJoint), typeof(MeshRenderer));
			Make("Jersey", body.transform, at + Vector3.up, typeof(MeshRenderer));
			var head = Make("Head", root.transform, at + Vector3.up * 1.7f, typeof(SphereCollider), typeof(Rigidbody), typeof(ConfigurableJoint), typeof(MeshRenderer));
			head.GetComponent<SphereCollider>().radius = 0.15f;
			handle.rigidbody.isKinematic = true;
			body.rigidbody.useGravity = head.rigidbody.useGravity = false;
			body.GetComponent<ConfigurableJoint>().connectedBody = handle.rigidbody;
			head.GetComponent<ConfigurableJoint>().connectedBody = body.rigidbody;
			root.GetComponent<PlayerMovementController>().head = head.rigidbody;
			return root;
		}
	}
}
