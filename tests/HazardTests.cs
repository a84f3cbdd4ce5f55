// The stealth level's locks and hazards: passcode door, laptop hack, lock pick, lasers,
// cameras, helicopter, dog; reached as StealthTests.Play does, from the main menu.
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static StealthTests;

/// <summary>
/// Drives the stealth levels through scripted commands and checks what screens, prefs and objects
/// show after each lock or hazard. Each test opens a level with Play, and then sends touch, enter,
/// leave, press, axis, wait and frames commands through Session.Run. Some tests first fix the
/// random seed with Random.InitState so that codes, columns and lights repeat from run to run.
/// Results are read back by object name through Text and Shown, or through components fetched with
/// Session.Get and Session.Any.
/// </summary>
public class HazardTests
{
	/// <summary>
	/// Presses the CodePanel button once per character, passing that character as its argument, so
	/// "12345" makes five presses.
	/// </summary>
	static void Keys(Session s, string digits) { foreach (char d in digits) s.Run("press CodePanel Btn_Press " + d); }
	/// <summary>
	/// The passcode as the game controller holds it, as decimal text, so that Keys can type it
	/// digit by digit.
	/// </summary>
	static string Code { get { return Game_Controller.Instance.PassCode.ToString(); } }
	/// <summary>
	/// The far detection object of a camera; the tests expect it hidden while the cameras are
	/// hacked and shown again once they come back on.
	/// </summary>
	const string CamEye = "CCTV/Move/EnemyEyes (1)/FarCollision";
	/// <summary>
	/// A door counts as opened once its Animator is enabled.
	/// </summary>
	static bool DoorOpen(string door) { return GameObject.Find(door).GetComponent<Animator>().enabled; }

	/// <summary>
	/// Waits at most 300 frames for the column's T&lt;c&gt;_2 text to equal its T&lt;c&gt;_C text,
	/// then presses the column's button; if the wait runs out, the press still happens and the stop
	/// is a miss.
	/// </summary>
	static void StopColumn(Session s, int c)
	{
		for (int i = 0; i < 300 && Text("T" + c + "_2") != Text("T" + c + "_C"); i++) s.Run("frames 1");
		s.Run("press HackScreen Btn" + c + "_Click");
	}

	[Fact]
	public void TheCardsCodeOpensThePassDoor()
	{
		using (Session s = Play(2))
		{
			// The card has to be touched before the door for the code panel to open, and the 1.6
			// second wait comes before any panel is read.
			s.Run("touch Player CodeCard", "touch Player Passcode", "wait 1.6");
			Assert.True(Shown("Passcode_img0") && Shown("Passcode_img2"));
			// The code may be on any of the three Passcode texts.
			Assert.Contains(Code, Enumerable.Range(0, 3).Select(i => Text("Passcode" + i)));
			Keys(s, Code);
			s.Run("press CodePanel Enter_Pressed", "wait 0.6");
			Assert.Equal("Access Granted", Text("Screen_Txt"));
			s.Run("wait 1");
			Assert.True(DoorOpen("Door (2)") && Shown("Continue_Panel") && !Shown("CodePanel"));
			// Opening the pass door in the level started by Play(2) marks Levels[1] complete.
			Assert.True(Game_Controller.Instance.Levels[1].GameComplete_Chk);
		}
	}

	[Fact]
	public void KeypadTakesFourDigitsBackErasesAndAWrongCodeRetries()
	{
		using (Session s = Play(2))
		{
			s.Run("touch Player CodeCard", "touch Player Passcode", "wait 1.6");
			// The fifth digit is dropped, because the screen keeps only the first four.
			Keys(s, "12345");
			Assert.Equal("1234", Text("Screen_Txt"));
			// Each Back press removes the last digit, so 1234 becomes 12.
			s.Run("press CodePanel Back_Pressed", "press CodePanel Back_Pressed");
			Assert.Equal("12", Text("Screen_Txt"));
			// A second tap while the entry is checked costs nothing more.
			s.Run("press CodePanel Enter_Pressed", "press CodePanel Enter_Pressed", "wait 0.6");
			Assert.Equal("Access Denied", Text("Screen_Txt"));
			Assert.Equal("TRY : 2", Text("Chance_Txt"));
			// While Access Denied shows, a digit press does not replace the message; a second
			// later the screen is empty and takes a fresh entry.
			Keys(s, "9");
			Assert.Equal("Access Denied", Text("Screen_Txt"));
			s.Run("wait 1");
			Assert.Equal("", Text("Screen_Txt"));
			Keys(s, Code);
			s.Run("press CodePanel Enter_Pressed", "wait 1.6");
			Assert.True(DoorOpen("Door (2)"));
		}
	}

	[Fact]
	public void TheThirdWrongCodeEndsTheLevel()
	{
		using (Session s = Play(4))
		{
			// Seed 4 makes the passcode repeat between runs, and none of the three entries below
			// matches it; the short entry 1 still uses up a try.
			Random.InitState(4);
			s.Run("touch Player CodeCard", "touch Player Passcode", "wait 1.6");
			foreach (string code in new[] { "0000", "1", "2222" })
			{
				Keys(s, code);
				s.Run("press CodePanel Enter_Pressed", "wait 1.6");
			}
			Assert.False(Shown("CodePanel") || DoorOpen("Door (2)"));
			Assert.Equal("YOU CAN'T ESCAPE NOW,THEIR BACKUP IS HERE.", Text("GO_Msg"));
			// Failing at the door also stores GameOver in the GameStatus pref.
			Assert.Equal("GameOver", PlayerPrefs.GetString("GameStatus"));
		}
	}

	[Fact]
	public void APassDoorTouchedBeforeTheCardOnlyTellsSo()
	{
		using (Session s = Play(2))
		{
			// Without the card only MSG shows, and no panel opens. The message is gone after 4
			// seconds, and after that the card makes the door work.
			s.Run("touch Player Passcode", "wait 1.6");
			Assert.True(Shown("MSG") && Shown("Passcode") && !Shown("CodePanel"));
			s.Run("wait 4");
			Assert.False(Shown("MSG"));
			s.Run("touch Player CodeCard", "touch Player Passcode", "wait 1.6");
			Assert.True(Shown("CodePanel"));
		}
	}

	/// <summary>
	/// Each row gives the level, the step needed before the puzzle can open (none for the laptop,
	/// night vision for the lasers), the step that opens it, and the puzzle's screen.
	/// </summary>
	[Theory]
	[InlineData(2, "touch Player CodeCard", "touch Player Passcode", "CodePanel")]
	[InlineData(5, "", "touch Player Laptop", "HackScreen")]
	[InlineData(5, "press Player NightVisionActive_Btn", "enter Player Diffuser", "LaserHackScreen")]
	public void APuzzleIsSkippedFor500Cash(int level, string before, string open, string screen)
	{
		// With 50 cash the skip is refused. At 600 it costs 500, leaving the 100 checked below,
		// and it closes the screen with Continue_Panel shown.
		using (Session s = Play(level, cash: 50))
		{
			s.Run(before, open, "wait 1.6", "press " + screen + " EnoughCash");
			Assert.Equal("NOT ENOUGH COINS!", Text("Msg"));
			PlayerPrefs.SetInt("total_cash", 600);
			s.Run("press " + screen + " EnoughCash", "wait 7");
			Assert.Equal(100, PlayerPrefs.GetInt("total_cash"));
			Assert.True(!Shown(screen) && Shown("Continue_Panel"));
		}
	}

	[Fact]
	public void FiveColumnsOnTargetHackTheCameras()
	{
		using (Session s = Play(3))
		{
			// Seed 33 makes the columns repeat; stopping all five on target, in order, closes
			// HackScreen and turns off the camera eye.
			Random.InitState(33);
			s.Run("touch Player Laptop", "wait 1.6");
			for (int c = 1; c <= 5; c++) StopColumn(s, c);
			Assert.False(Shown("HackScreen") || Shown(CamEye));
			Assert.True(Shown("Passcode") && Shown("Continue_Panel"));
		}
	}

	[Fact]
	public void AColumnStoppedOffItsTargetWaitsForARestart()
	{
		using (Session s = Play(5))
		{
			Random.InitState(5);
			s.Run("touch Player Laptop", "wait 1.6");
			while (Text("T1_2") == Text("T1_C")) s.Run("frames 1");
			// Column 1 is read while it is off its target, so the press below is a miss. The
			// button then reads START and the column stays frozen until pressed again, when it
			// reads STOP and moves.
			string frozen = Text("T1_2");
			s.Run("press HackScreen Btn1_Click", "wait 1");
			Assert.Equal("START", Text("Btn1_T"));
			Assert.Equal(frozen, Text("T1_2"));
			s.Run("press HackScreen Btn1_Click", "wait 0.6");
			Assert.Equal("STOP", Text("Btn1_T"));
			Assert.NotEqual(frozen, Text("T1_2"));
			// A miss restarted at once scrolls at the one pace, a step each half second.
			while (Text("T1_2") == Text("T1_C")) s.Run("frames 1");
			s.Run("press HackScreen Btn1_Click", "press HackScreen Btn1_Click");
			int steps = 0;
			// Counts how many of the 100 frames change the column's text.
			for (int f = 0; f < 100; f++) { string was = Text("T1_2"); s.Run("frames 1"); if (Text("T1_2") != was) steps++; }
			Assert.InRange(steps, 3, 4);
			StopColumn(s, 1);
			// A column stopped on target reads HACKED.
			Assert.Equal("HACKED", Text("Btn1_T"));
		}
	}

	[Fact]
	public void ThePinOnTargetPicksTheLock()
	{
		using (Session s = Play(1))
		{
			// The first Stop_Pin press comes wherever the pin happens to be, and it leaves the
			// lock up; the loop below then waits up to 200 frames for the pin's local x to come
			// within 10 of 60 before pressing again.
			s.Run("touch Player LockPickUp", "wait 1.6", "press Pin Stop_Pin", "wait 0.2");
			Assert.True(Shown("Lock"));
			Transform pin = GameObject.Find("Pin").transform;
			for (int i = 0; i < 200 && Mathf.Abs(pin.localPosition.x - 60f) > 10f; i++) s.Run("frames 1");
			s.Run("press Pin Stop_Pin", "wait 1.1");
			Assert.True(DoorOpen("Door (1)") && !Shown("Lock") && Shown("Continue_Panel"));
		}
	}

	[Fact]
	public void TheLockTimeRunningOutEndsTheLevel()
	{
		using (Session s = Play(1))
		{
			// The lock is still up 41.6 seconds after it is touched and gone 1.5 seconds later,
			// which ends the level with the backup message.
			s.Run("touch Player LockPickUp", "wait 1.6", "wait 40");
			Assert.True(Shown("Lock"));
			s.Run("wait 1.5");
			Assert.False(Shown("Lock") || DoorOpen("Door (1)"));
			Assert.Equal("YOU CAN'T ESCAPE NOW,THEIR BACKUP IS HERE.", Text("GO_Msg"));
		}
	}

	/// <summary>
	/// Returns the first of the five light pairs where both the upper and the lower light show, or
	/// -1 when none do.
	/// </summary>
	static int LightsMeet()
	{
		return Enumerable.Range(0, 5).FirstOrDefault(i => Shown("AboveLight" + i) && Shown("BottomLight" + i), -1);
	}

	/// <summary>
	/// With lastForgiven, only four cuts wait for a meeting pair. The fifth goes to the first uncut
	/// wire whatever the lights show, and the lasers still turn off.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void NightVisionShowsLasersAndFiveCutsDisarmThem(bool lastForgiven)
	{
		using (Session s = Play(5))
		{
			Random.InitState(35);
			// Before night vision is on, the Diffuser does not open the laser screen.
			s.Run("enter Player Diffuser", "wait 1.6", "leave Player Diffuser");
			Assert.False(Shown("LaserHackScreen"));
			s.Run("press Player NightVisionActive_Btn");
			// Night vision turns on the camera overlay, the laser lines, the arrow and the
			// Diffuser's collider.
			Assert.True(s.Get<ScreenOverlay>("PlayerCamera").enabled && s.Get<LineRenderer>("Laser1").enabled);
			Assert.True(s.Get<MeshRenderer>("arrow1").enabled && s.Get<CapsuleCollider>("Diffuser").enabled);
			s.Run("enter Player Diffuser", "wait 1.6");
			for (int cut = 0; cut < 5; cut++)
			{
				if (cut == 4 && lastForgiven) break;
				// Waits up to 500 frames for a pair to meet, then cuts that pair's wire.
				for (int i = 0; i < 500 && LightsMeet() < 0; i++) s.Run("frames 1");
				s.Run("press LaserHackScreen Wire_Cut " + LightsMeet());
			}
			if (lastForgiven) s.Run("press LaserHackScreen Wire_Cut " + Enumerable.Range(0, 5).First(i => !Shown("CutWire" + i)));
			s.Run("wait 7");
			Assert.False(Shown("Lasers") || Shown("LaserHackScreen"));
			Assert.True(Shown("Continue_Panel"));
		}
	}

	[Fact]
	public void AWrongWireIsForgivenTwiceThenFatal()
	{
		using (Session s = Play(5))
		{
			Random.InitState(7);
			s.Run("press Player NightVisionActive_Btn", "enter Player Diffuser", "wait 2.6");
			foreach (string left in new[] { "1", "0", "0" })
			{
				// Each wrong wire is the first uncut one whose upper light is hidden.
				int wrong = Enumerable.Range(0, 5).First(i => !Shown("AboveLight" + i) && !Shown("CutWire" + i));
				s.Run("press LaserHackScreen Wire_Cut " + wrong, "wait 0.7");
				// The chances left after each wrong cut are 1, then 0, then 0 again, and the third
				// cut is fatal.
				Assert.Equal(left, Text("Chance"));
			}
			Assert.Equal("You cut the wrong wire,Next Mistake can be Fatal.", Text("Warning"));
			// Six and a half seconds after the third wrong cut, the screen closes, the alarm
			// message shows and the lasers stay on.
			s.Run("wait 6.5");
			Assert.False(Shown("LaserHackScreen"));
			Assert.Equal("YOU FAILED TO HACK LASERS AND INSTEAD TRIGGERED AN ALARM.", Text("GO_Msg"));
			Assert.True(Shown("Lasers"));
		}
	}

	[Fact]
	public void CamerasSweepAndAHackedOneComesBackOnLater()
	{
		using (Session s = Play(3))
		{
			// Compares the y component of the sweeping part's local rotation quaternion, not an
			// angle.
			Transform cam = GameObject.Find("Move").transform;
			float at = cam.localRotation.y;
			s.Run("wait 2");
			Assert.NotEqual(at, cam.localRotation.y);
			// WatchVideo hacks the cameras from the laptop screen. They then hold still with the
			// eye off for at least 100 seconds, and by 121 seconds they sweep and see again.
			s.Run("touch Player Laptop", "wait 1.6", "press HackScreen WatchVideo");
			at = cam.localRotation.y;
			s.Run("wait 100");
			Assert.Equal(at, cam.localRotation.y);
			Assert.False(Shown(CamEye));
			s.Run("wait 21");
			Assert.True(Shown(CamEye) && cam.localRotation.y != at);
			s.Run("enter Player CCTV/Move/EnemyEyes_(1)/FarCollision", "frames 1");
			Assert.True(Shown("Lvl_Failed"));
			Assert.Equal("THEIR SECURITY CAMERAS DETECTED YOU!,YOU CAN'T HIDE NOW.", Text("GO_Msg"));
		}
	}

	[Fact]
	public void TheHelicopterCirclesASpottedPlayerUntilTheNearestCar()
	{
		using (Session s = Play(4))
		{
			Heli_Behaviour heli = s.Any<Heli_Behaviour>();
			Heli_detection spot = s.Any<Heli_detection>();
			s.Run("touch Player Heli_detection");
			// NearCar is whichever of Car0 and Car1 is nearer to the detection area.
			Vector3 car = spot.NearCar.transform.position, at = heli.transform.position;
			Assert.Equal(car, Enumerable.Range(0, 2).Select(i => GameObject.Find("Car" + i).transform.position)
				.OrderBy(p => Vector3.Distance(p, spot.transform.position)).First());
			s.Run("frames 1");
			// This is the distance one frame after the spot. Two seconds later the helicopter has
			// moved but kept this distance to two decimal places, with its light's second line
			// point on the player and its hoMove off.
			float far = Vector3.Distance(at, Player.transform.position);
			s.Run("wait 2");
			Assert.NotEqual(at, heli.transform.position);
			Assert.Equal(far, Vector3.Distance(heli.transform.position, Player.transform.position), 2);
			Assert.Equal(Player.transform.position, heli.Heli_light.GetComponent<LineRenderer>().positions[1]);
			Assert.False(heli.GetComponent<hoMove>().enabled);
			// Reaching the car ends both alerts and turns hoMove back on; 1.6 seconds later the
			// detection collider is enabled again.
			Approach(s, () => car, 4.5f, 0.4f);
			Assert.False(heli.Alert_Heli || spot.Alert);
			Assert.True(heli.GetComponent<hoMove>().enabled);
			s.Run("wait 1.6");
			Assert.True(spot.GetComponent<SphereCollider>().enabled);
		}
	}

	[Fact]
	public void TheDogPatrolsChasesAndBites()
	{
		using (Session s = Play(6))
		{
			DogBehaviour dog = s.Any<DogBehaviour>();
			Animation anim = dog.GetComponent<Animation>();
			s.Run("wait 5");
			// After 5 seconds the dog has walked past x 13. Coming within range makes it run, and
			// within 200 frames it bites.
			Assert.True(dog.transform.position.x > 13f && anim.playing == "walk");
			Approach(s, () => dog.transform.position, 5.5f, 0.4f);
			Assert.Equal("run", anim.playing);
			for (int i = 0; i < 200 && anim.playing != "standBite"; i++) s.Run("frames 1");
			Assert.Equal("standBite", anim.playing);
			// One bite takes 4 points of health, shown as 96%.
			s.Run("touch STANDARD_WOLF__Head Player");
			Assert.Equal("96%", Text("Health"));
		}
	}

	/// <summary>
	/// Holds the movement axis along the x and z parts of the direction from the dog to the player,
	/// so the player moves away from the dog, then releases the axis.
	/// </summary>
	static void RunFrom(Session s, DogBehaviour dog, float seconds)
	{
		Vector3 d = (Player.transform.position - dog.transform.position).normalized;
		s.Run("axis " + d.x + " " + d.z, "wait " + seconds, "axis 0 0");
	}

	[Fact]
	public void AStaggeredDogChasesAPlayerWhoSlipsAway()
	{
		using (Session s = Play(6))
		{
			DogBehaviour dog = s.Any<DogBehaviour>();
			Animation anim = dog.GetComponent<Animation>();
			Approach(s, () => dog.transform.position, 5.5f, 0.4f);
			for (int i = 0; i < 200 && anim.playing != "standBite"; i++) s.Run("frames 1");
			// An attack that lands while the dog bites staggers it, and a player who then moves
			// away for 1.5 seconds is chased.
			s.Run("press Player PlayerBehaviour_OnBtn Attack", "touch Player/mixamorig:RightHand Dog");
			Assert.Equal("getHit", anim.playing);
			RunFrom(s, dog, 1.5f);
			Assert.Equal("run", anim.playing);
		}
	}

	[Fact]
	public void ADogAlertedWhilePausingAtAWaypointKeepsRunning()
	{
		using (Session s = Play(6))
		{
			DogBehaviour dog = s.Any<DogBehaviour>();
			Animation anim = dog.GetComponent<Animation>();
			// Waits near x 20 until the dog pauses there looking around, then alerts it and moves
			// away for 3 seconds; the dog keeps running, at NavMeshAgent speed 3.
			Approach(s, () => new Vector3(20f, 0f, -1f), 0.3f);
			for (int i = 0; i < 500 && !(anim.playing == "idleLookAround" && dog.transform.position.x > 19f); i++) s.Run("frames 1");
			Approach(s, () => dog.transform.position, 5.5f);
			RunFrom(s, dog, 3f);
			Assert.Equal("run", anim.playing);
			Assert.Equal(3f, dog.GetComponent<NavMeshAgent>().speed);
		}
	}

	/// <summary>
	/// Punches take 5 hits and pistol bullets take 4. Each earlier hit plays getHit, the last plays
	/// death, and the dog is hidden 2 seconds later.
	/// </summary>
	[Theory]
	[InlineData("Player/mixamorig:RightHand", 5)]
	[InlineData("BulletPistol", 4)]
	public void TheDogDiesOnTheHitAfterItsHealthRunsOut(string hitter, int hits)
	{
		using (Session s = Play(6))
		{
			// Sets the Handgun Pistol pref to 50. In the pistol row the player then picks up
			// Bar(Clone) and the pistol and presses WeaponChange_Btn twice before attacking.
			PlayerPrefs.SetFloat("Handgun Pistol", 50f);
			if (hitter == "BulletPistol")
				s.Run("touch Player Bar(Clone)", "touch Player Pistol(Clone)", "press Player WeaponChange_Btn", "press Player WeaponChange_Btn", "press Player PlayerBehaviour_OnBtn Attack");
			Animation anim = s.Any<DogBehaviour>().GetComponent<Animation>();
			for (int i = 1; i <= hits; i++)
			{
				s.Run(hitter == "BulletPistol" ? "press Player StartFlash" : "press Player PlayerBehaviour_OnBtn Attack");
				s.Run("touch " + hitter + " Dog");
				Assert.Equal(i == hits ? "death" : "getHit", anim.playing);
				s.Run("wait 0.8");
			}
			s.Run("wait 2");
			Assert.False(Shown("Dog"));
		}
	}
}
