// Scene 4 GamePlayZalrotro: the stealth level. Game_Controller (six level designs, one per level the
// menu picks), the Player and the level's points, pickups and doors stand from the start.
// Level_AnimController plays the chosen level's intro, whose StartGameplay (or, past level 3, the
// controller itself) turns on Gameplay: the screens and the camera. Hazards (lasers, CCTV,
// helicopter, dog) wait inactive until a design's ExtraObjs turns them on. Guards and bullets are prefabs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using static SceneKit;
using LD = Game_Controller.Level_Design;

public static partial class Scenes
{
	/// <summary>
	/// Builds an array by calling f with each index from 0 to n-1 in order, so objects made inside
	/// f are created in index order. For example, N(3, i =&gt; Obj("Rifle" + i, g)) gives Rifle0,
	/// Rifle1, Rifle2, and n of 0 gives an empty array.
	/// </summary>
	static T[] N<T>(int n, Func<int, T> f) { return Enumerable.Range(0, n).Select(f).ToArray(); }
	/// <summary>
	/// The clips are empty AudioClip objects that differ only by name, clip0 to clip(n-1).
	/// </summary>
	static AudioClip[] Clips(int n) { return N(n, i => new AudioClip { name = "clip" + i }); }
	/// <summary>
	/// Sets the world position, not a position relative to parent, and y is always 0.
	/// </summary>
	static GameObject At(string name, GameObject parent, float x, float z, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.transform.position = new Vector3(x, 0f, z);
		return g;
	}
	/// <summary>
	/// Returns the GameObject rather than the new component so calls can be nested, as in
	/// With&lt;gameplay_Fade&gt;(With&lt;Image&gt;(...)).
	/// </summary>
	static GameObject With<T>(GameObject g) where T : Component { g.AddComponent<T>(); return g; }
	/// <summary>
	/// Fx and Hit below are the same pattern, giving an object with a ParticleSystem or a
	/// BoxCollider.
	/// </summary>
	static GameObject Fx(string name, GameObject parent, bool active = true) { return With<ParticleSystem>(Obj(name, parent, active)); }
	static GameObject Hit(string name, GameObject parent, bool active = true) { return With<BoxCollider>(Obj(name, parent, active)); }

	/// <summary>Far and close sight triggers under eyes: the Player entering one alerts the guard, or, tagged Cam, trips the camera.</summary>
	static void Sight(GameObject eyes, string tag, GameObject parent)
	{
		// Index 0 is the far trigger and index 1 is the close one, and both are children of eyes.
		Enemy_FrontView[] v = N(2, i => Obj<Enemy_FrontView>(i == 0 ? "FarCollision" : "CloseCollision", eyes));
		foreach (Enemy_FrontView f in v)
		{
			// The reference check pairs the two, so the far trigger's Other_Eye is the close one
			// and the close trigger's Other_Eye is the far one. Parent is the object that reacts,
			// either the guard or the CCTV's Move.
			f.tag = tag; f.Parent = parent; f.Other_Eye = v[0] == f ? v[1].gameObject : v[0].gameObject;
			With<BoxCollider>(f.gameObject); With<SpriteRenderer>(f.gameObject);
			// The loop runs twice, so each trigger gets its own inactive AlertEye under eyes.
			f.AlertEye = Obj("AlertEye", eyes, false);
		}
	}

	/// <summary>An intro of levels 2 and 3: its events (Intro) walk the guard, open the door, fade and start gameplay.</summary>
	static GameObject Intro(string name, GameObject gameplay, GameObject cam)
	{
		// The root starts inactive, so nothing in the intro runs until something activates it.
		GameObject root = Obj(name, null, false);
		Scnd_lvl_EnemyMover m = Obj<Scnd_lvl_EnemyMover>("Intro", root);
		m.Enemy = With<Animator>(Obj("Enemy", root));
		// The guard has a single waypoint, 5 units along z.
		m.Enemy.AddComponent<hoMove>().waypoints = new[] { At("IntroPoint", root, 0f, 5f).transform };
		m.Player = With<Animator>(Obj("Captured_Player", root));
		m.Door = Obj("Intro_Door", root);
		// The door's Animator starts disabled, so the door stays still until the intro's code
		// enables it.
		m.Door.AddComponent<Animator>().enabled = false;
		m.Fader = With<gameplay_Fade>(With<Image>(Obj("Fader", root, false)));
		// Every intro receives the same Gameplay object and camera that are passed in.
		m.Gameplay = gameplay; m.GameplayCam = cam; m.Parent = root;
		m.Sounds = Clips(3);
		m.gameObject.AddComponent<AudioSource>();
		return root;
	}

	public static void GamePlayZalrotro()
	{
		GameObject bullet = Prefab("Bullet", g => { With<Bullet_Move>(g); With<SphereCollider>(g); });
		GameObject loading = Prefab("Loading", g => g.AddComponent<Loading>().bar = Obj<Image>("bar", g));
		// The lambda only shapes the Enemy template that Game_Controller receives as gc.Enemy.
		GameObject enemy = Prefab("Enemy", g =>
		{
			g.tag = "Enemy";
			Enemy_Behaviour e = g.AddComponent<Enemy_Behaviour>();
			With<Animator>(g); With<NavMeshAgent>(g); With<AudioSource>(g); With<CapsuleCollider>(g); With<MapMarker>(g);
			e.Enemys_Distance = 1.5f;
			e.Enemy_E = With<Enemy_Eyes>(Obj("EnemyEyes", g));
			Sight(e.Enemy_E, "Untagged", g);
			e.Hand1 = Hit("mixamorig:RightHand", g); e.Hand2 = Hit("mixamorig:LeftHand", g);
			// The guard's weapons and muzzle effects all start inactive, while the two hands start
			// active.
			e.Knife_Bat = Hit("Bar", g, false); e.Pistol = Obj("Pistol", g, false);
			e.Rifle = N(3, i => Obj("Rifle" + i, g, false));
			e.Pistol_Muzzle = Fx("Pistol_Muzzle", g, false);
			e.Muzzles = N(3, i => Fx("Muzzle" + i, g, false));
			e.Bullet = bullet; e.EnemySounds = Clips(6);
		});

		// Player, controller and the level's fixtures stand from the start; Gameplay (screens, camera) waits for the intro.
		GameObject gp = Obj("Gameplay_UI", null, false), canvas = With<Canvas>(Obj("Canvas", gp)), level = Obj("Fixtures");

		// The player and the camera that follows it.
		GameObject player = Obj("Player");
		// The Player tag is what the sight triggers react to.
		player.tag = "Player";
		Player_BehaviourController pb = player.AddComponent<Player_BehaviourController>();
		With<Player_Controller>(player); With<Animator>(player); With<NavMeshAgent>(player); With<CapsuleCollider>(player); With<AudioSource>(player);
		pb.Hand1 = Hit("mixamorig:RightHand", player); pb.Hand2 = Hit("mixamorig:LeftHand", player);
		pb.Knife = Hit("Bar", player); pb.Pistol = Obj("Pistol", player);
		pb.Taser = With<MeshRenderer>(Hit("TaserInHand", player));
		pb.Weapons = N(3, i => Obj("Rifle" + i, player));
		pb.Pistol_Muzzle = Fx("Pistol_Muzzle", player, false); pb.Muzzles = N(3, i => Fx("Muzzle" + i, player, false));
		pb.BloodEffect = Fx("BloodEffect", player);
		pb.Bullet = bullet; pb.PlayerSounds = Clips(8);
		// Each weapon kind gets four empty Texture placeholders.
		pb.Bat_Textures = N(4, i => new Texture()); pb.Pistol_Textures = N(4, i => new Texture());
		pb.Rifle_Textures = N(4, i => new Texture()); pb.Taser_Textures = N(4, i => new Texture());
		// The camera rig lives under Gameplay_UI, so it stays off until the intro turns Gameplay
		// on.
		GameObject cam = Obj("Cam", gp), view = With<Camera>(Obj("PlayerCamera", cam));
		view.tag = "MainCamera";
		view.AddComponent<ScreenOverlay>().enabled = false;
		Camera_Follow follow = cam.AddComponent<Camera_Follow>();
		follow.Follower = Obj("CamFollower", player);
		// The follow point sits 2 units above and 3 units behind the player, in the player's local
		// space.
		follow.Follower.transform.localPosition = new Vector3(0f, 2f, -3f);
		follow.Follower_Window = At("Window_View", level, 8f, -6f); follow.Follower_Pos = At("Window_Point", level, 8f, -3f);
		With<MouseLooking_TC>(cam);
		Cam_Collison_Checker far = view.AddComponent<Cam_Collison_Checker>();
		far.Cam = view; far.Far_Pos = Obj("Far_Pos", cam);
		Cam_Dis close = view.AddComponent<Cam_Dis>();
		close.Col = view.transform; close.Close_Pos = Obj("Close_Pos", cam).transform;
		// Close_Pos is 0.5 up and 2 forward of the rig, while Far_Pos keeps the rig's origin.
		close.Close_Pos.localPosition = new Vector3(0f, 0.5f, 2f);
		pb.PlayerCam = view;

		// The controller, its screens and the locks.
		GameObject gco = Obj("Game_Controller");
		// The controller's AudioSource starts disabled.
		gco.AddComponent<AudioSource>().enabled = false;
		Game_Controller gc = gco.AddComponent<Game_Controller>();
		gc.Enemy = enemy; gc.Cam = cam; gc.LoadingPrefab = loading; gc.MainCanvas = canvas;
		// The index order is fixed: 0 is Kills, 1 is Level, 2 is Health and 3 is Timer. Only Timer
		// gets a disabled Animator on the next line.
		gc.GameUI_Texts = N(4, i => Obj<Text>(new[] { "Kills", "Level", "Health", "Timer" }[i], canvas));
		gc.GameUI_Texts[3].gameObject.AddComponent<Animator>().enabled = false;
		gc.Passcode_imgs = N(3, i => Obj("Passcode_img" + i, canvas, false));
		// The six texts are spread with i % 3, so images 0, 1 and 2 hold texts 0 and 3, 1 and 4,
		// and 2 and 5.
		gc.Passcode_Texts = N(6, i => Obj<Text>("Passcode" + i, gc.Passcode_imgs[i % 3]));
		gc.Lvl_Failed = Obj("Lvl_Failed", canvas, false);
		With<Animator>(gc.Lvl_Failed).AddComponent<CaptureByCamera>();
		gc.Msg_Txt = Obj<Text>("Msg_Txt", gc.Lvl_Failed); gc.Cash_Txt = Obj<Text>("Cash_Txt", gc.Lvl_Failed);
		// Video_Btn and Cash_Btn start active because i < 2, while Continue_Btn starts hidden.
		gc.ContinueBtns = N(3, i => Obj(new[] { "Video_Btn", "Cash_Btn", "Continue_Btn" }[i], gc.Lvl_Failed, i < 2));
		gc.GCA_Part = N(3, i => Obj("GCA_Part" + i, canvas, false));
		gc.indicat = With<Indicator>(Obj("Indicator", player));
		MainTutorial tutorial = Obj<MainTutorial>("Tutorial_Panel", canvas, false);
		tutorial.Panels = N(3, i => Obj("Panel" + i, tutorial.gameObject));
		gc.Tutorial_Panel = tutorial.gameObject;

		GameObject pick = Obj("Lock", canvas, false);
		Moving_Pin pin = Obj<Moving_Pin>("Pin", pick);
		pin.Lock = pick; pin.Target = Obj("Target", pick);
		// The pin's target is 60 units to the right inside the lock screen.
		pin.Target.transform.localPosition = new Vector3(60f, 0f, 0f);
		gc.F_Lock = pin.gameObject;
		CodePanel code = Obj<CodePanel>("CodePanel", canvas, false);
		With<AudioSource>(code.gameObject);
		code.OtherObjs = N(1, i => Obj("Keypad", code.gameObject));
		code.Panel_Sounds = Clips(6);
		ComputerHack hack = Obj<ComputerHack>("HackScreen", canvas, false);
		With<AudioSource>(hack.gameObject);
		// Calling column(c) makes five Text objects named T{c}_0 to T{c}_4, so the hack screen
		// gets a five-by-five grid.
		Func<int, Text[]> column = c => N(5, i => Obj<Text>("T" + c + "_" + i, hack.gameObject));
		hack.T1 = column(1); hack.T2 = column(2); hack.T3 = column(3); hack.T4 = column(4); hack.T5 = column(5);
		// Because With returns the GameObject, AddComponent here yields the Button itself, giving
		// Btn1 to Btn5.
		hack.Btn = N(5, i => With<Image>(Obj("Btn" + (i + 1), hack.gameObject)).AddComponent<Button>());
		hack.Sounds = Clips(3);
		Laser_Hack wires = Obj<Laser_Hack>("LaserHackScreen", canvas, false);
		With<AudioSource>(wires.gameObject);
		// The five wires start whole and visible; the cut wires and both rows of lights start
		// hidden.
		wires.Normal_Wire = N(5, i => Obj("Wire" + i, wires.gameObject));
		wires.Cut_Wire = N(5, i => Obj("CutWire" + i, wires.gameObject, false));
		wires.Above_Light = N(5, i => With<Image>(Obj("AboveLight" + i, wires.gameObject, false)));
		wires.Bottom_Light = N(5, i => With<Image>(Obj("BottomLight" + i, wires.gameObject, false)));
		wires.Sounds = Clips(3);
		// The lock changer holds all three lock screens: the lock pick, the code panel and the
		// laptop.
		Lock_Changer locks = Obj<Lock_Changer>("Lock_Scene_Changer", null, false);
		With<CapsuleCollider>(locks.gameObject);
		locks.Lock = pick; locks.CodePanel = code.gameObject; locks.Laptop = hack.gameObject;
		gc.Lock_Scene_Changer = locks.gameObject;
		With<BoxCollider>(Obj("CodeCard", level)).AddComponent<Lock_Cards>();

		// Pickups (touched by the Player) and doors (opened by the locks, or by DoorController for its listed levels).
		foreach (string p in new[] { "Bar", "Pistol", "Rifle", "Money", "HealthBox", "Key" })
			Obj(p + "(Clone)", level).tag = "DO";
		// Only the first two doors feed every design, as Door_forPickuP and Doorfor_Pass.
		GameObject[] doors = new[] { "Door (1)", "Door (2)", "Door (3)", "Door (4)", "Door (5)", "Door (7)", "Door (8)", "Door (9)", "Door", "Door123" }
			.Select(name => With<DoorController>(Obj(name, level))).ToArray();
		foreach (GameObject d in doors)
		{
			// Each door's Animator starts disabled, and each door gets its own child
			// NavMeshObstacle.
			d.AddComponent<Animator>().enabled = false;
			With<NavMeshObstacle>(Obj("Obstacle", d));
		}

		// Hazards, turned on by the designs' ExtraObjs.
		GameObject lasers = At("Lasers", null, 0f, 20f, false);
		GameObject lswitch = Obj("LaserSwitch", lasers);
		lswitch.tag = "LaserSwitch";
		// With returns the GameObject, so GetComponent is needed to reach the renderer and hide
		// it.
		With<MeshRenderer>(lswitch).GetComponent<MeshRenderer>().enabled = false;
		Laser_Diffuse diffuser = Obj<Laser_Diffuse>("Diffuser", lswitch);
		diffuser.Laser_HackScreen = wires.gameObject;
		diffuser.gameObject.AddComponent<CapsuleCollider>().enabled = false;
		diffuser.gameObject.AddComponent<MeshRenderer>().enabled = false;
		With<MeshRenderer>(Obj("arrow1", lasers)).GetComponent<MeshRenderer>().enabled = false;
		// There are two beams, Laser0 and Laser1. Each beam's ends lie 4 apart along x, at world z
		// 20 and 21.
		for (int i = 0; i < 2; i++)
		{
			GameObject beam = Hit("Laser" + i, lasers);
			beam.tag = "Laser";
			beam.AddComponent<LineRenderer>().enabled = false;
			beam.AddComponent<Laser_Controller>().positions = N(2, k => At("LaserEnd", beam, k * 4f, 20f + i).transform);
			With<Laser_Detector>(beam);
		}

		GameObject cctv = Obj("CCTV", null, false), move = Obj("Move", cctv);
		move.tag = "Cam";
		CCTV_CAM camera = move.AddComponent<CCTV_CAM>();
		With<AudioSource>(move); With<MapMarker>(move);
		camera.C_Icon = N(2, i => new Sprite { name = "C_Icon" + i });
		// The CCTV head is turned 40 degrees about y.
		move.transform.localRotation = Quaternion.Euler(0f, 40f, 0f);
		Sight(Obj("EnemyEyes (1)", move), "Cam", move);

		GameObject heli = At("Heli", null, 0f, 30f, false);
		Heli_Behaviour hb = heli.AddComponent<Heli_Behaviour>();
		With<MapMarker>(heli);
		hb.Heli_light = With<LineRenderer>(Obj("Heli_light", heli));
		hb.H_Icon = N(2, i => new Sprite { name = "H_Icon" + i });
		hoMove route = heli.AddComponent<hoMove>();
		// The helicopter's route starts by itself and repeats.
		route.onStart = route.loop = true;
		GameObject area = Obj("HeliArea", null, false);
		// The waypoints are HeliPoint0 at (0,20), HeliPoint1 at (20,20), HeliPoint2 at (0,40) and
		// HeliPoint3 at (20,40), taking x from i % 2 * 20 and z from i / 2 * 20 + 20.
		route.waypoints = N(4, i => At("HeliPoint" + i, area, i % 2 * 20f, i / 2 * 20f + 20f).transform);
		Heli_detection spot = Obj<Heli_detection>("Heli_detection", heli);
		spot.Heli = heli; spot.Sounds = Clips(5);
		With<SphereCollider>(spot.gameObject); With<AudioSource>(spot.gameObject);
		Obj("PointLight_Pos", heli);
		// Car0 is at x -10 and Car1 at x 20, both at z -5. Each car's CC trigger is an
		// Enemy_FrontView on a BoxCollider.
		for (int i = 0; i < 2; i++)
			With<Enemy_FrontView>(Hit("CC", Obj("CarDetector", At("Car" + i, area, i * 30f - 10f, -5f))));

		GameObject dog = At("Dog", null, 12f, -8f, false);
		dog.tag = "Dog";
		DogBehaviour db = dog.AddComponent<DogBehaviour>();
		With<Animation>(dog); With<NavMeshAgent>(dog); With<AudioSource>(dog); With<BoxCollider>(dog);
		db.SB = DogBehaviour.StartBehviour.Walking;
		db.Jaw = Obj<BoxCollider>("STANDARD_WOLF_ Head", dog);
		// The dog's points are at (12,-8) and (20,-8), at the scene root.
		db.Des = N(2, i => At("DogPoint" + i, null, 12f + i * 8f, -8f));
		db.DogSounds = Clips(4);
		db.BloodEffect = Fx("BloodEffect", dog);

		// The level designs: locks, timer, guards (x, z, walks, weapon) and what the level turns on.
		LD.Lock_Term none = LD.Lock_Term.None, laptop = LD.Lock_Term.Laptop, passcode = LD.Lock_Term.Passcode, lockpick = LD.Lock_Term.LockPickUp;
		// Every design shares the same start point and the same three lock positions.
		GameObject start = Obj("PlayerStart", level);
		GameObject laptopAt = At("Laptop_Access", level, 6f, 6f), passAt = At("Passcode_Door", level, -6f, 6f), pickAt = At("LockPickUp_Door", level, 0f, 12f);
		// The guards argument is a flat list with four entries per guard: x, z, walks and weapon.
		Func<int, float, LD.Lock_Term[], bool, GameObject[], object[], LD> design = (n, timer, l, complete, extra, guards) =>
		{
			LD d = new LD
			{
				Level_name = "Level " + n, Timer = timer, Door_LockPick_Time = 40f, GameComplete_Chk = complete,
				First_Lock = l[0], Sec_Lock = l[1], Third_Lock = l[2], ExtraObjs = extra, Btns_ToTurnOff = new GameObject[0],
				PlayerStartPosition = start, Laptop_Access = laptopAt, Passcode_Door = passAt, LockPickUp_Door = pickAt,
				Door_forPickuP = doors[0], Doorfor_Pass = doors[1], Tip = Obj("Tip" + n, canvas, false),
				E_NotAlert = n == 3 ? 1 : 0,
			};
			// The guards array length must be a multiple of 4. A leftover entry would make
			// guards[i + 1] to guards[i + 3] run past the end. For example, 8 entries give 2
			// guards.
			d.EnemyPostions = new GameObject[guards.Length / 4];
			d.E_Pos = new Game_Controller.Enemy_Move_Points[guards.Length / 4];
			for (int i = 0; i < guards.Length; i += 4)
			{
				// The coordinates are unboxed as int before widening to float. The lists must
				// therefore hold int literals, because a float such as 10f would throw
				// InvalidCastException.
				float x = (int)guards[i], z = (int)guards[i + 1];
				GameObject post = At("Guard" + n + "_" + i / 4, level, x, z);
				d.EnemyPostions[i / 4] = post;
				// Each guard patrols between its post and a point 6 units further along x.
				d.E_Pos[i / 4] = new Game_Controller.Enemy_Move_Points
				{
					Walk = (bool)guards[i + 2], AttackType = (string)guards[i + 3],
					Move_Pos = new[] { post, At("Patrol" + n + "_" + i / 4, level, x + 6f, z) },
				};
			}
			return d;
		};
		// Each sixth level repeats a design, so every level of a season (25) has one.
		Func<int, LD> pattern = n => new Func<LD>[]
		{
			() => design(n, 120f, new[] { lockpick, none, none }, true, new GameObject[0],
				new object[] { 10, 10, true, "Unarmed", -10, 12, false, "Unarmed" }),
			() => design(n, 150f, new[] { passcode, none, none }, false, new GameObject[0],
				new object[] { 10, 10, true, "Knife", -10, 12, false, "Unarmed" }),
			() => design(n, 180f, new[] { laptop, passcode, none }, false, new[] { cctv },
				new object[] { 7, 5, false, "Unarmed", 12, 14, true, "Knife", -12, 10, false, "Knife" }),
			() => design(n, 200f, new[] { passcode, lockpick, none }, false, new[] { heli, area },
				new object[] { 10, 10, true, "Pistol", -10, 12, false, "Knife" }),
			() => design(n, 220f, new[] { laptop, lockpick, none }, false, new[] { lasers },
				new object[] { 10, 10, true, "Rifle", -10, 14, false, "Pistol" }),
			() => design(n, 240f, new[] { lockpick, passcode, laptop }, false, new[] { cctv, dog, lasers },
				new object[] { 10, 10, true, "Rifle", -10, 14, false, "Pistol", 14, -14, true, "Knife", -14, -12, false, "Unarmed" }),
		}[(n - 1) % 6]();
		// pattern indexes an array of lambdas, so only the chosen design runs and builds its Tip
		// and guard posts. The index is (n - 1) % 6: level 1 uses the first design, level 6 the
		// sixth, and level 25 gets index 0, so it uses the first again.
		gc.Levels = N(25, i => pattern(i + 1));

		// The intros that Level_AnimController picks; each one's StartGameplay turns Gameplay on.
		Level_AnimController anims = Obj<Level_AnimController>("Level_AnimController");
		// The first intro is built inline because it uses Level1_EnemyAnimCon, not the
		// Scnd_lvl_EnemyMover that Intro uses.
		GameObject first = Obj("1stLevel_Scene", null, false);
		Level1_EnemyAnimCon one = Obj<Level1_EnemyAnimCon>("Intro", first);
		With<AudioSource>(one.gameObject);
		GameObject guard = With<Animator>(Obj("Enemy", first));
		guard.AddComponent<hoMove>().waypoints = new[] { At("IntroPoint", first, 0f, 4f).transform };
		With<Animator>(Obj("Captured_Player", first));
		At("Return_Point", first, 0f, 8f);
		one.Door = With<Animator>(Obj("Intro_Door", first));
		one.Fader = With<gameplay_Fade>(With<Image>(Obj("Fader", first, false)));
		// Gameplay here is an array holding gp, and UItoOff is empty.
		one.Gameplay = new[] { gp }; one.UItoOff = new GameObject[0]; one.Parent = first; one.Sounds = Clips(3);
		// The slots are 0 for the first intro, 1 for 2ndLevel_SceneB and 2 for 3rdLevel_Scene. The
		// A variants go in their own fields.
		anims.LevelAnimations = new[] { first, Intro("2ndLevel_SceneB", gp, cam), Intro("3rdLevel_Scene", gp, cam) };
		anims.Second_Level_Anim = Intro("2ndLevel_SceneA", gp, cam);
		anims.Third_Lvl_StartAnim = Intro("3rdLevel_SceneA", gp, cam);
		anims.Gameplay = gp;

		foreach (GameObject root in new[] { gp, player, gco, level, locks.gameObject, lasers, cctv, heli, area, dog, anims.gameObject, first, anims.LevelAnimations[1],
			anims.LevelAnimations[2], anims.Second_Level_Anim, anims.Third_Lvl_StartAnim })
			Fill(root);
		// What the game opens with SetActive(true) starts closed, as the Unity scene holds it.
		foreach (GameObject g in new[] { gc.Lvl_Completed, gc.Lvl_Paused, gc.WindowsAlert, gc.Continue_Panel, gc.GC_Anim, gc.Cash_Msg, gc.Pk_Msg,
			gc.PC_Msg, gc.Mission_Des, gc.TipText, gc.Locator, gc.Animations, locks.MSG, locks.PlayerIndicator, hack.Laptop_MSg, hack.G, hack.O,
			pb.StealthModeoff_Btn })
			g.SetActive(false);
		// The chained assignment sets the Indicator's Target to null and then stores that same
		// null in Stealth_Aim.
		pb.Stealth_Aim = gc.indicat.GetComponent<Indicator>().Target = null;
	}
}
