// The stealth level, reached as a player does: main menu, Spring, a level.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class StealthTests
{
	/// <summary>Spring's level n from the main menu (progress saved up to it, cash when given), through its intro.</summary>
	internal static Session Play(int n, bool intro = true, int cash = -1, int progress = 0)
	{
		Session s = new Session().ToMainMenu();
		// Level n is playable once LevelComp is above n, so n + 1 is the least that opens it. A
		// larger progress makes n an older level.
		PlayerPrefs.SetInt("SpringSniper_LevelComp", Math.Max(n + 1, progress));
		if (cash >= 0) PlayerPrefs.SetInt("total_cash", cash);
		s.Run("press SeasonSelection selectSeason spring", "press Level_" + n + " onClick", "wait 1");
		// Only levels up to 3 start with an intro, which StartGameplay ends. Passing intro as
		// false leaves it running.
		if (intro && n <= 3) s.Run("press Intro StartGameplay");
		s.Run("wait 1");
		return s;
	}

	internal static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	internal static bool Shown(string name) { return GameObject.Find(name) != null; }
	internal static Enemy_Behaviour[] Guards { get { return Object.FindObjectsOfType<Enemy_Behaviour>(); } }
	internal static Player_BehaviourController Player { get { return Object.FindObjectOfType<Player_BehaviourController>(); } }

	/// <summary>Steers the stick toward a point at strength until the player is within reach of it.</summary>
	internal static void Approach(Session s, Func<Vector3> to, float reach, float strength = 1f)
	{
		// The loop takes at most 500 steps, so a point the player can't reach ends it instead of
		// hanging. Each step ignores height and holds the stick at the given strength for two
		// frames.
		for (int i = 0; i < 500; i++)
		{
			Vector3 d = to() - Player.transform.position;
			d.y = 0f;
			if (d.magnitude <= reach) break;
			d = d.normalized * strength;
			s.Run("axis " + d.x + " " + d.z, "frames 2");
		}
		// Releasing the stick stops the player where the loop left it.
		s.Run("axis 0 0", "frames 2");
	}

	[Fact]
	public void LevelStartPlacesTheDesign()
	{
		using (Session s = Play(4))
		{
			// Level 4's design has 2 enemies and 198 seconds. One is a walking pistol guard with
			// two destinations, the other an idle knife guard at (-10, 0, 12).
			Assert.Equal("4", Text("Level"));
			Assert.Equal("2", Text("T_E"));
			Assert.Equal("198 Secs", Text("Timer"));
			Enemy_Behaviour[] g = Guards;
			Assert.Contains(g, e => e.EnemyType == EnemyCommonBehaviour.State.Pistol && e.StartState == Enemy_Behaviour.Enemy_StartState.Walk2D
				&& e.Enemy_Destinations.Length == 2 && e.Pistol.activeSelf);
			Assert.Contains(g, e => e.EnemyType == EnemyCommonBehaviour.State.Knife_Or_Rod && e.StartState == Enemy_Behaviour.Enemy_StartState.Idle
				&& e.Knife_Bat.activeSelf && e.transform.position == new Vector3(-10f, 0f, 12f));
			Assert.Equal(new Vector3(-6f, -3.5f, 6f), GameObject.Find("Passcode").transform.position);
			Assert.True(Shown("Tip4") && Shown("Heli") && !Shown("Lasers") && !Shown("CCTV"));
			Assert.Equal("Distance : 14 M", Text("Dis_Txt"));
			Assert.Equal(new Vector3(10f, 0f, 10f), Indicator.Instance.Target.transform.position);
			Assert.False(GameObject.Find("Door (1)").GetComponent<Animator>().enabled);
			// No end, pause, alert or pickup panel is up at the start.
			Assert.DoesNotContain(new[] { "Lvl_Completed", "Lvl_Paused", "WindowsAlert", "Continue_Panel", "GC_Anim", "Cash_Msg", "Pk_Msg", "MSG" }, Shown);
			// A guard that is gone is passed over: the one left is pointed at.
			Object.Destroy(Indicator.Instance.Target);
			// Half a second lets the indicator pick a new target. The distance text follows it: 14
			// M to the first guard, 15 M to the one left.
			s.Run("wait 0.5");
			Assert.Equal(Guards.Single().gameObject, Indicator.Instance.Target);
			Assert.Equal("Distance : 15 M", Text("Dis_Txt"));
		}
	}

	[Theory]
	[InlineData(17, "Door (3)", "Door (1)")]
	[InlineData(18, "Door (1)", "Door (3)")]
	public void ListedDoorsOpenOnTheirLevelOnly(int level, string opens, string staysShut)
	{
		// Each listed door animates only on its own level: Door (3) on 17, Door (1) on 18.
		using (Session s = Play(level))
		{
			Assert.True(GameObject.Find(opens).GetComponent<Animator>().enabled);
			Assert.False(GameObject.Find(staysShut).GetComponent<Animator>().enabled);
		}
	}

	[Fact]
	public void TimerAlarmsThenRunsOut()
	{
		using (Session s = Play(4))
		{
			// 178 seconds bring the 198-second timer to 20, and no guard is alerted yet. One
			// second later every guard is alerted and the alarm sound and timer animation start.
			// 21 more seconds run the time out into a game over, and 4 after that the game is in
			// scene 1.
			s.Run("wait 178");
			Assert.Equal("20 Secs", Text("Timer"));
			Assert.DoesNotContain(Guards, e => e.Alert_Chk);
			s.Run("wait 1");
			Assert.All(Guards, e => Assert.True(e.Alert_Chk));
			Assert.True(s.Get<AudioSource>("Game_Controller").enabled && s.Get<Animator>("Timer").enabled);
			s.Run("wait 21");
			Assert.Equal("YOU CAN'T ESCAPE NOW,THEIR BACKUP IS HERE.", Text("GO_Msg"));
			Assert.Equal("GameOver", PlayerPrefs.GetString("GameStatus"));
			s.Run("wait 4");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Theory]
	[InlineData(3, "enter Player CCTV/Move/EnemyEyes_(1)/FarCollision", "THEIR SECURITY CAMERAS DETECTED YOU!,YOU CAN'T HIDE NOW.")]
	[InlineData(2, "enter Player Enemy(Clone)/EnemyEyes/FarCollision", "BRUTAL GUARDS ATTACKS MADE YOU PASS OUT.")]
	[InlineData(5, "enter Player Laser0", "YOU TOUCHED LASERS,USE LASER DETECTION GADGET TO FIND THEM.")]
	[InlineData(5, "press Game_Controller Level_GameOver WINDOW", "A GUARD SAW YOU FROM WINDOW AND CALLED FOR BACKUP.")]
	public void EachFailureShowsItsMessage(int level, string caught, string message)
	{
		using (Session s = Play(level))
		{
			// Each kind of catch shows its own game-over message within six seconds and logs the
			// failure with the level number. Eight seconds later the game is in scene 1.
			s.Run(caught, "wait 6");
			Assert.Equal(message, Text("GO_Msg"));
			Assert.Contains("Level Status / Failed / Level_" + level, string.Join("\n", s.Log));
			s.Run("wait 8");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Fact]
	public void JoystickWalksRunsAndStances()
	{
		using (Session s = Play(4))
		{
			Player_BehaviourController p = Player;
			// A stick at 0.4 walks, state 0.75, moving about 1.2 units in a second. A full stick
			// runs, state 1. Releasing it idles at 0.5, and moving while crouched is 0.
			s.Run("axis 0 0.4", "wait 1");
			Assert.Equal(0.75f, p.PlayerCurrentState_Var);
			Assert.InRange(p.transform.position.z, 1.1f, 1.3f);
			s.Run("axis 0 1", "wait 1");
			Assert.Equal(1f, p.PlayerCurrentState_Var);
			s.Run("axis 0 0", "frames 1");
			Assert.Equal(0.5f, p.PlayerCurrentState_Var);
			s.Run("press Player PlayerBehaviour_OnBtn Crouch", "axis 0 0.4", "frames 2");
			Assert.Equal(0f, p.PlayerCurrentState_Var);
			s.Run("axis 0 0", "frames 1");
			p.PlayerBehaviour_OnBtn("Prone_Down"); // the prone button (the host reads '_' in an argument as a space)
			Assert.True(p.Crawl_Check && p.Player_Anim.GetBool("Crouch_Prone"));
			s.Run("axis 0 0.4", "frames 2");
			Assert.True(p.Player_Anim.GetBool("Crawl"));
			s.Run("axis 0 0", "frames 1");
			// Stealth mode hides the weapon change and attack buttons until it is turned off.
			s.Run("press Player Player_StealthMode");
			Assert.True(p.StealthMode_check);
			Assert.False(Shown("WC_Btn"));
			Assert.False(Shown("Attack_Btn"));
			s.Run("press Player Turn_off_stealthMode");
			Assert.True(!p.StealthMode_check && Shown("Attack_Btn"));
		}
	}

	[Fact]
	public void StealthKillsEndTheFirstLevel()
	{
		using (Session s = Play(1))
		{
			Player_BehaviourController p = Player;
			// Level 1 starts in stealth mode. Each pass walks to the guard the indicator points at
			// until the stealth button shows, then plays out the kill. After it the player is no
			// longer parented to anything.
			Assert.True(p.StealthMode_check);
			foreach (int kill in new[] { 1, 2 })
			{
				Enemy_Behaviour target = Indicator.Instance.Target.GetComponent<Enemy_Behaviour>();
				Approach(s, () => target.transform.position, 2.5f);
				Assert.True(p.Stealth_Btn.activeSelf);
				s.Run("press Player Stealth_Attack", "wait 1.5", "press Player ReachEnemy", "wait 3.6");
				Assert.Equal(kill.ToString(), Text("Kills"));
				Assert.Null(p.transform.parent);
				s.Run("wait 1.5");
			}
			// Two kills win the level: GameUp is stored, LevelComp becomes 3 and the daily task
			// counts two chiefs.
			s.Run("wait 2");
			Assert.Equal("GameUp", PlayerPrefs.GetString("GameStatus"));
			Assert.Equal(3, PlayerPrefs.GetInt("SpringSniper_LevelComp"));
			Assert.Equal(2, GameConstants.getDailyChiefs());
			s.Run("wait 2");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Theory]
	[InlineData(1f, true)]
	[InlineData(0.4f, false)]
	public void AGuardHearsARunningPlayerButNotAWalkingOne(float stick, bool heard)
	{
		using (Session s = Play(4))
		{
			// The idle guard hears a running player (stick 1) coming within 2.2 units, but not a
			// walking one (0.4).
			Enemy_Behaviour idle = Guards.Single(e => e.StartState == Enemy_Behaviour.Enemy_StartState.Idle);
			Approach(s, () => idle.transform.position, 2.2f, stick);
			Assert.Equal(heard, idle.Alert_Chk);
		}
	}

	[Fact]
	public void APistolKillCounts()
	{
		using (Session s = Play(4))
		{
			// The pistol's damage comes from this key, so 50 takes the first guard's 100 health to
			// 0 in two hits.
			PlayerPrefs.SetFloat("Handgun Pistol", 50f);
			// Picking up the bar and the pistol, then changing weapon twice, leaves the pistol in
			// hand.
			s.Run("touch Player Bar(Clone)", "touch Player Pistol(Clone)", "press Player WeaponChange_Btn", "press Player WeaponChange_Btn");
			Assert.Equal(Player_BehaviourController.State.Pistol, Player.PlayerState);
			Enemy_Behaviour first = Guards[0];
			s.Run("press Player PlayerBehaviour_OnBtn Attack");
			for (int i = 0; i < 2; i++) s.Run("press Player StartFlash", "touch BulletPistol Enemy(Clone)");
			Assert.Equal(0f, first.EnemyHealth);
			Assert.Equal("1", Text("Kills"));
			// The kill adds 25 bonus, 50 score and one chief for the daily task. 1.6 seconds later
			// the body is gone and one guard remains.
			Assert.Equal(new[] { 25, 50, 1 }, new[] { PlayerPrefs.GetInt("LevelBonus"), PlayerPrefs.GetInt("PlayerGameScore"), GameConstants.getDailyChiefs() });
			s.Run("wait 1.6");
			Assert.Single(Guards);
		}
	}

	[Theory]
	[InlineData("", "mixamorig:RightHand", 5f)]
	[InlineData("Bar", "Bar", 30f)]
	[InlineData("Bar Pistol", "BulletPistol", 45f)]
	[InlineData("Bar Pistol Rifle", "BulletRifle", 60f)]
	[InlineData("Taser", "TaserInHand", 20f)]
	public void EachWeaponDealsTheChosenItemsDamage(string owned, string hitter, float damage)
	{
		using (Session s = new Session().ToMainMenu())
		{
			// Each weapon's damage comes from these keys. Bare hands deal 5, and the taser deals
			// 20 from its inventory entry. Every weapon touched is then selected, so the last one
			// picked is in hand. Bullet weapons need StartFlash to fire before their bullet
			// touches the guard.
			foreach (string[] k in new[] { new[] { "BaseBall Bat", "30" }, new[] { "Handgun Pistol", "45" }, new[] { "Assault Rifle", "60" }, new[] { "Taser", "20" } })
				PlayerPrefs.SetFloat(k[0], float.Parse(k[1]));
			if (owned == "Taser") s.Any<InventorySystem>().AddInventroy("Basic Taser", "Taser", 0, true, 20f);
			PlayerPrefs.SetInt("SpringSniper_LevelComp", 5);
			s.Run("press SeasonSelection selectSeason spring", "press Level_4 onClick", "wait 2");
			string[] picks = owned == "Taser" ? new string[0] : owned.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string w in picks) s.Run("touch Player " + w + "(Clone)", "press Player WeaponChange_Btn");
			s.Run("press Player PlayerBehaviour_OnBtn Attack");
			if (hitter.StartsWith("Bullet")) s.Run("press Player StartFlash");
			s.Run("touch " + hitter + " Enemy(Clone)");
			Assert.Equal(100f - damage, Guards[0].EnemyHealth);
		}
	}

	[Fact]
	public void GuardsPatrolSeeChaseAndAttack()
	{
		using (Session s = Play(4))
		{
			// The walking guard patrols along x from 10 out toward 16 and back. Once the player
			// enters its far view it runs three seconds later and attacks four seconds after that.
			Enemy_Behaviour walker = Guards.Single(e => e.StartState == Enemy_Behaviour.Enemy_StartState.Walk2D);
			Assert.Equal(new Vector3(10f, 0f, 10f), walker.transform.position);
			s.Run("wait 4");
			Assert.InRange(walker.transform.position.x, 11f, 12f);
			s.Run("wait 6");
			Assert.InRange(walker.transform.position.x, 15.8f, 16f);
			s.Run("wait 4");
			Assert.InRange(walker.transform.position.x, 14f, 15.5f);
			s.Run("enter Player Enemy(Clone)/EnemyEyes/FarCollision", "wait 3");
			Assert.Equal(EnemyCommonBehaviour.Enemy_Behavior.Running, walker.Enemy_CurrentState);
			s.Run("wait 4");
			Assert.Equal(EnemyCommonBehaviour.Enemy_Behavior.Attacking, walker.Enemy_CurrentState);
			for (int i = 0; i < 100 && !Shown("EnemyBullet"); i++) s.Run("frames 1");
			// Each enemy bullet takes 6.5 health, so 100 drops to 93.5%.
			s.Run("touch EnemyBullet Player");
			Assert.Equal("93.5%", Text("Health"));
			// The bullet that leaves no health kills: 2.5 left and a 6.5 hit.
			string before = "";
			// The loop takes at most 40 bullets, waiting at most 100 frames for each, until the
			// game is over. before keeps the health text from just ahead of the last hit.
			for (int i = 0; i < 40 && PlayerPrefs.GetString("GameStatus") != "GameOver"; i++)
			{
				for (int f = 0; f < 100 && !Shown("EnemyBullet"); f++) s.Run("frames 1");
				before = Text("Health");
				s.Run("touch EnemyBullet Player", "wait 0.3");
			}
			Assert.Equal("2.5%", before);
			Assert.Equal("0%", Text("Health"));
			Assert.Equal("BRUTAL GUARDS ATTACKS MADE YOU PASS OUT.", Text("GO_Msg"));
			Assert.True(Player.Player_Anim.GetBool("Death"));
		}
	}

	[Fact]
	public void EitherHandOfAGuardHurtsOnEveryPunch()
	{
		using (Session s = Play(1))
		{
			// Each hand hurts by 3 on its own touch. The left takes 100 to 97; after Weapon_Active
			// and leaving the left, the right takes it to 94.
			s.Run("frames 1", "touch Enemy(Clone)/mixamorig:LeftHand Player");
			Assert.Equal("97%", Text("Health"));
			s.Run("press Enemy(Clone) Weapon_Active", "leave Enemy(Clone)/mixamorig:LeftHand Player", "touch Enemy(Clone)/mixamorig:RightHand Player");
			Assert.Equal("94%", Text("Health"));
		}
	}

	[Fact]
	public void PickupsArmPayHealAndTheKeyEndsTheLevel()
	{
		using (Session s = Play(1))
		{
			// The bar pickup shows its message and the weapon change button and arms the knife or
			// rod. The pistol and rifle then make three weapons.
			s.Run("touch Player Bar(Clone)");
			Assert.True(Shown("Pk_Msg") && Shown("WC_Btn") && Player.KnifeORROD_Check);
			s.Run("touch Player Pistol(Clone)", "touch Player Rifle(Clone)");
			Assert.True(Player.Pistol_Check && Player.Rifle_Check);
			Assert.Equal(3, PlayerPrefs.GetInt("Weapon"));
			// Money raises total_cash to 150 and is gone once taken. A health box after a punch
			// restores 100%, and the key ends the level as won.
			s.Run("touch Player Money(Clone)");
			Assert.Equal(150, PlayerPrefs.GetInt("total_cash"));
			Assert.True(Shown("Cash_Msg"));
			s.Run("frames 1", "touch Enemy(Clone)/mixamorig:RightHand Player", "touch Player HealthBox(Clone)");
			Assert.Equal("100%", Text("Health"));
			Assert.False(Shown("Money(Clone)"));
			s.Run("touch Player Key(Clone)");
			Assert.Equal("GameUp", PlayerPrefs.GetString("GameStatus"));
		}
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(5, 5)]
	public void CompletingOnlyTheNewestLevelOpensTheNext(int saved, int after)
	{
		// Winning level 1 raises LevelComp to 3 only when level 1 was the newest open level; a
		// saved 5 stays 5.
		using (Session s = Play(1, progress: saved))
		{
			s.Run("touch Player Key(Clone)");
			Assert.Equal(after, PlayerPrefs.GetInt("SpringSniper_LevelComp"));
		}
	}

	[Theory]
	[InlineData(3, "enter Player CCTV/Move/EnemyEyes_(1)/FarCollision", 600, true)]
	[InlineData(3, "enter Player CCTV/Move/EnemyEyes_(1)/FarCollision", 50, false)]
	[InlineData(5, "enter Player Laser0", 600, true)]
	public void ContinueAfterACatchAndFailAgain(int level, string caught, int cash, bool paid)
	{
		using (Session s = Play(level, cash: cash))
		{
			// A paid continue takes 500 of 600. With 50 there is not enough, so the video continue
			// is used instead. Continue closes the failed panel and brings the player back. Eight
			// seconds on, the level is still running, and being caught again fails it again.
			s.Run(caught, "frames 1", "press Game_Controller Cash_Continue_Btn");
			Assert.Equal(paid ? "PRESS CONTINUE BUTTON TO RETURN TO GAME" : "SORRY,NOT ENOUGH CASH!", Text("Msg_Txt"));
			Assert.Equal(paid ? 100 : 50, PlayerPrefs.GetInt("total_cash"));
			if (!paid) s.Run("press Game_Controller Vid_Continue_Btn");
			s.Run("press Game_Controller Continue");
			Assert.False(Shown("Lvl_Failed"));
			Assert.True(Player.GetComponent<CapsuleCollider>().enabled && Player.Player_Anim.GetBool("Return"));
			Assert.DoesNotContain("ReturnMode has no receiver", string.Join("\n", s.Log));
			s.Run("wait 8");
			Assert.Equal("GamePlayZalrotro", Application.loadedLevelName);
			s.Run(caught, "frames 1");
			Assert.True(Shown("Lvl_Failed"));
		}
	}

	[Fact]
	public void PauseResumeRestartAndMenu()
	{
		using (Session s = Play(4))
		{
			// Pause stops time with timeScale 0 and Resume sets it back to 1. Restart reloads the
			// level with its 198-second timer, and MenuBtn goes to scene 1.
			s.Run("press Game_Controller Level_Paused");
			Assert.True(Shown("Lvl_Paused") && Time.timeScale == 0f);
			s.Run("press Game_Controller ResumeBtn");
			Assert.True(!Shown("Lvl_Paused") && Time.timeScale == 1f);
			s.Run("press Game_Controller RestartBtn", "wait 1");
			Assert.Equal("198 Secs", Text("Timer"));
			s.Run("press Game_Controller MenuBtn", "wait 2");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Fact]
	public void FirstIntroEventsThenTheCameraFollows()
	{
		using (Session s = Play(1, intro: false))
		{
			// Without StartGameplay the first level's intro scene is up and the gameplay UI is
			// hidden. The log is the failure message.
			Assert.True(Shown("1stLevel_Scene"), string.Join("\n", s.Log));
			Assert.False(Shown("Gameplay_UI"));
			// The intro events are pressed one by one in the order the intro plays them. The fade
			// leaves the fader fully opaque.
			s.Run("press Intro Walkin 0", "wait 1");
			Assert.NotEqual(Vector3.zero, GameObject.Find("Enemy").transform.position);
			s.Run("press Intro StopWalk 0", "press Intro Kick 0", "press Intro MoveBack 0", "press Intro StopMove 0",
				"press Intro PlayerStand 0", "press Intro OpenDoor 0", "press Intro PlaySound 1", "press Intro Fade 0", "wait 1.1");
			Assert.True(s.Get<Animator>("Captured_Player").GetBool("Kick_Hit") && s.Get<Animator>("Intro_Door").GetBool("OpenDoor"));
			Assert.Equal(1f, s.Get<Image>("Fader").color.a);
			// After StartGameplay the camera follower stays within 0.1 of the camera while the
			// player moves. Touching Door_(1) draws the player camera to Close_Pos, and leaving it
			// sends the camera back to Far_Pos.
			s.Run("press Intro StartGameplay", "axis 1 0", "wait 1", "axis 0 0", "wait 1");
			Assert.False(Shown("1stLevel_Scene"));
			Vector3 follow = GameObject.Find("CamFollower").transform.position;
			Assert.True(Vector3.Distance(follow, GameObject.Find("Cam").transform.position) < 0.1f);
			Transform view = GameObject.Find("PlayerCamera").transform;
			s.Run("touch PlayerCamera Door_(1)", "wait 1");
			Assert.True(Vector3.Distance(view.position, GameObject.Find("Close_Pos").transform.position) < 0.1f);
			s.Run("leave PlayerCamera Door_(1)", "wait 3");
			Assert.True(Vector3.Distance(view.position, GameObject.Find("Far_Pos").transform.position) < 0.1f);
		}
	}

	[Fact]
	public void LevelIntrosPlayOnceThenTheRegularOne()
	{
		using (Session s = Play(2, intro: false))
		{
			Assert.True(Shown("2ndLevel_SceneA"));
			// LevelComp 5 opens levels 1 to 4 for the visits that follow.
			PlayerPrefs.SetInt("SpringSniper_LevelComp", 5);
			s.Run("press Intro Move", "press Intro OpenDoor", "press Intro Fade 0", "press Intro StartGameplay", "wait 1");
			Assert.True(Shown("Gameplay_UI") && !Shown("2ndLevel_SceneA"));
			// Each visit goes back to the menu and plays a level again. Level 2's second visit
			// shows its scene B. Level 3 shows scene A with FirstTime 1, then its regular intro
			// with FirstTime 2. Level 4 goes straight to the gameplay UI.
			foreach (string[] visit in new[] { new[] { "2", "2ndLevel_SceneB" }, new[] { "3", "3rdLevel_SceneA" }, new[] { "3", "3rdLevel_Scene" }, new[] { "4", "Gameplay_UI" } })
			{
				s.Run("press Game_Controller MenuBtn", "wait 2", "press SeasonSelection selectSeason spring", "press Level_" + visit[0] + " onClick", "wait 1");
				Assert.True(Shown(visit[1]));
				if (visit[0] == "3") Assert.Equal(visit[1] == "3rdLevel_Scene" ? 2 : 1, PlayerPrefs.GetInt("FirstTime"));
				if (visit[1] != "Gameplay_UI") s.Run("press Intro StartGameplay", "wait 1");
			}
		}
	}
}
