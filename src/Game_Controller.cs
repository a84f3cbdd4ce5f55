/*
 * Runs one mission scene. Start reads the current level number from PlayerPrefs and picks that
 * entry of Levels. It places the player, turns on the level's props, spawns and sets up one enemy
 * per spawn point, and places the first lock trigger. Update counts down the level timer, and also
 * a lock timer while an object named "Lock" exists. Under 20 seconds it raises the alarm, and at
 * zero it calls Level_GameOver("TIME") once. Locks advance through Call_LockPoint and
 * Call_LockAgain, which share LockCount. Enemy_Count and Call_LockAgain both lead to
 * Level_Complete, while every failure goes through Level_GameOver, guarded by GO_Chk until
 * Continue clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Game_Controller : MonoBehaviour
{
    /// <summary>
    /// Per-spawn enemy settings, read by Start at the same index as the level's EnemyPostions
    /// entry.
    /// </summary>
    [System.Serializable]
    public class Enemy_Move_Points
    {
        public GameObject[] Move_Pos;
        public bool Walk;

        public enum AT { Unarmed = 0, Knife = 1, Pistol = 2, Rifle = 3 };
        /// <summary>
        /// Matched in Start as the exact, case-sensitive strings "Unarmed", "Knife", "Pistol" or
        /// "Rifle"; any other value, including empty, leaves the spawned enemy's EnemyType at its
        /// prefab default.
        /// </summary>
        public string AttackType;
    }

    //Level Design Class
    [System.Serializable]
    public class Level_Design
    {
        /// <summary>
        /// One Levels entry describes everything Start and the lock methods need for a single
        /// level; the entry is picked by LevelNo.
        /// </summary>
        public string Level_name;

        /// <summary>
        /// Spawn indexes below this value get First_Enemy set in Start; e.g. 2 marks the enemies at
        /// indexes 0 and 1, and 0 marks none.
        /// </summary>
        public int E_NotAlert;//Declare How many enemies should not alert and hold incomplete paths
        public GameObject Tip;
        public GameObject Prisoners;
        public GameObject[] PlayerInJail_Pos;//Jail Position
        public GameObject PlayerStartPosition;//Start Position
        public GameObject LockPickUp_Door;
        public GameObject Passcode_Door;
        public GameObject Laptop_Access;
        public GameObject Door_forPickuP;
        public GameObject Doorfor_Pass;
        /// <summary>
        /// Locks are placed in order First, Sec, Third; a None in Sec_Lock or Third_Lock ends the
        /// chain in Call_LockAgain and marks the level completable.
        /// </summary>
        public Lock_Term First_Lock;
        public Lock_Term Sec_Lock;
        public Lock_Term Third_Lock;
        /// <summary>
        /// Its length sets how many enemies spawn, the total shown in T_E and the last-kill
        /// threshold in Enemy_Count; E_Pos is read at the same indexes, so it needs at least as
        /// many entries.
        /// </summary>
        public GameObject[] EnemyPostions;//Destination Points for the Enemies
        public GameObject[] ExtraObjs;//Some additional objects 
        public GameObject[] Btns_ToTurnOff;
        public Enemy_Move_Points[] E_Pos;
        public int Passcode_Provider;//Declare Passcode Provider
        /// <summary>
        /// Starting seconds for TotalTime; Call_Lvl_Cpanel also subtracts the remaining time from
        /// it to show the time taken.
        /// </summary>
        public float Timer;//Declare Time for the Level
        /// <summary>
        /// Starting value of LockTime. Start loads it only once, so a single budget covers every
        /// lock in the level.
        /// </summary>
        public float Door_LockPick_Time;
        /// <summary>
        /// Level_Complete does nothing while this is false; Call_LockAgain sets it to true when the
        /// lock chain ends.
        /// </summary>
        public bool GameComplete_Chk = true;
        public enum Lock_Term { None = 0, Laptop = 1, Passcode = 2, LockPickUp = 3 };
    }
    /// <summary>
    /// Zero-based index into Levels: the stored one-based level number minus one.
    /// </summary>
    public int LevelNo; //Level number for Current Level
    /// <summary>
    /// Set only in Start and only when empty, so the first controller to start keeps it.
    /// </summary>
    public static Game_Controller Instance;
    [HideInInspector]
    public GameObject Player;//Player Gameobject
    public Level_Design[] Levels;
    public GameObject[] Drop_Objs;
    public GameObject[] P_Cruiser;
    public GameObject[] ContinueBtns;
    public GameObject[] Passcode_imgs;
    public GameObject[] Stealth_TImages;

    public Text[] GameUI_Texts; // Array for Different Ingame Text Objects
    public Text[] Passcode_Texts;
    public Text Acc;
    public Text T;
    public Text GO_Msg;
    public Text T_E;
    public Text Cash_Txt;
    public Text Msg_Txt;
    public Text Lock_Txt;
    float TotalTime; //For Level Time
    float LockTime;//For Locks Time
    /// <summary>
    /// Shared by both countdowns in Update, so whichever timer reaches zero first triggers the time
    /// game over only once.
    /// </summary>
    bool Time_Chk;//To Stop Recursion for Time    
    /// <summary>
    /// Shared by both countdowns: the first one to drop under 20 seconds sets it, which skips the
    /// other timer's alarm branch. Only the level timer's branch sends Alert to enemies.
    /// </summary>
    public bool Alarm_Chk;//For alarming if Game level is finishing    
    public bool Lock_Chk;//For if Lock time is not finished       
    /// <summary>
    /// Set by Level_GameOver to block repeat failures and cleared by Continue; GameOverPointWindow
    /// checks it before loading the menu.
    /// </summary>
    public bool GO_Chk;//To Stop Recursion for GO
    public bool FoundCode_Chk;//To Stop Recursion for Passcode
    public bool Enemies_Killed;// Declares whether all enemies had been killed or not
    public GameObject Enemy;
    public GameObject Lvl_Completed;//Declare Gameobject for level complete
    public GameObject WindowsAlert;//Declare Gameobject when player is on windows
    public GameObject Lvl_Failed;//Declare Gameobject for level failed
    public GameObject Lvl_Paused;
    public GameObject Gameplay_Panel;
    public GameObject Cam;
    public GameObject Pk_Msg;
    public GameObject Medkit;
    public GameObject indicat;
    public GameObject INV_Btn;
    public GameObject WC_Btn;
    public GameObject Attack_Btn;
    public GameObject Cash_Msg;
    public GameObject Lock_Scene_Changer;
    public GameObject Tutorial_Panel;
    public GameObject TipText;
    public GameObject Fade_C;
    public GameObject GC_Anim;
    public GameObject Mission_Des; //Different panel called for description
    public GameObject Cam_HackMsg;
    public GameObject PC_Msg;
	/// <summary>
	/// Number of kills counted by Enemy_Count; compared against the spawn count to detect the last
	/// enemy.
	/// </summary>
	int EnemyKilled;//Count for Enemy Killed
    int Code;//Passcode Variable
    public GameObject[] All_Enemies;
    public GameObject[] GCA_Part;//Game Complete Animation child pahses
    public GameObject[] GO_Img;//Array for GO image for Fader change
    public Image Xp_Img;
    /// <summary>
    /// The one code among those shown by Get_Codes that is the real passcode.
    /// </summary>
    public int PassCode;
    /// <summary>
    /// Incremented by every Call_LockPoint call, including calls for None; Call_LockAgain switches
    /// on it to choose the next lock.
    /// </summary>
    public int LockCount;
    public GameObject Gameplay;
    public GameObject Animations;
    public GameObject F_Lock;
    public GameObject C_Lock;
    public GameObject Fader;
    public GameObject Continue_Panel;
    public GameObject JoyPad;
    public GameObject Locator;
    public GameObject Stealth_Btn;
    public GameObject Gadget;
	public AudioClip GamePlayMusic;//Gameplay Music
    public AudioClip Alarm;
    public Material[] EnemyFace;//Different faces for the Enemy
    public Material[] PrisonerFace;
    public GameObject CrouchBtnIndicator;
    public GameObject BtnIndicator_Right;
    public GameObject BtnIndicator_Left;
    public AudioSource GPMusic;
    public GameObject MainCanvas;
    public GameObject LoadingPrefab;
    public int Menu_Num;
    int MT;

    /// <summary>
    /// Shows or hides the weapon-change and attack buttons together.
    /// </summary>
    public void TurnOffAction(bool b)
    {
        WC_Btn.SetActive(b);
        Attack_Btn.SetActive(b);
    }
    public void forIndicator(bool active)
    {
        CrouchBtnIndicator.SetActive(active);
    }
    public void forRightIndicator(bool active)
    {
        BtnIndicator_Right.SetActive(active);
    }
    public void forLeftIndicator(bool active)
    {
        BtnIndicator_Left.SetActive(active);
    }
    /// <summary>
    /// Sets up the level before the first Update. The order matters, because LevelNo must be known
    /// before any Levels entry is read.
    /// </summary>
    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // The integration service may be absent in the scene, so the banner call is skipped when
        // there is no instance.
        if(IntegrationManager.Instance)
        {
          IntegrationManager.Instance.HideBanner();
        }
        // Found by the exact object name "Player" and used right away below, so the scene needs an
        // object with that name.
        Player = GameObject.Find("Player");
        // The key joins the stored season and series strings with "_Level"; e.g. a stored 3 gives
        // LevelNo 2. The stored value must be at least 1 for the index into Levels to be valid.
        LevelNo = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") - 1;
        // While the tutorial flag reads "NotDone", the one-based level being played is recorded
        // under its own key.
        if(PlayerPrefs.GetString("ZalrotroTutorial")=="NotDone")
        {
            PlayerPrefs.SetInt("ZalrotroTutorialLevelPlayed",LevelNo + 1);
        }
        GameUI_Texts[1].text = (LevelNo + 1).ToString();
        if (Levels[LevelNo].ExtraObjs.Length != 0)
        {
            for (int i = 0; i <= Levels[LevelNo].ExtraObjs.Length - 1; i++)
            {
                Levels[LevelNo].ExtraObjs[i].SetActive(true);
            }
        }
        print(Levels[LevelNo].Btns_ToTurnOff.Length);
        if (Levels[LevelNo].Btns_ToTurnOff.Length != 0)
        {
            for (int i = 0; i <= Levels[LevelNo].Btns_ToTurnOff.Length - 1; i++)
            {
                Levels[LevelNo].Btns_ToTurnOff[i].SetActive(false);
            }
        }
        // Moves the player onto the level's start marker, matching both position and rotation.
        Player.transform.position = Levels[LevelNo].PlayerStartPosition.transform.position;
        Player.transform.rotation = Levels[LevelNo].PlayerStartPosition.transform.rotation;
        // Placing the first lock raises LockCount to 1 even when First_Lock is None, so
        // Call_LockAgain's case 1 looks at Sec_Lock next.
        if (Lock_Scene_Changer != null)
        {
            Call_LockPoint(Levels[LevelNo].First_Lock);
        }
        // Both countdowns start from the level's values; Update decrements them.
        TotalTime = Levels[LevelNo].Timer;
        LockTime = Levels[LevelNo].Door_LockPick_Time;
        T_E.text = Levels[LevelNo].EnemyPostions.Length.ToString();
        // Spawns one Enemy prefab per spawn point, copying the marker's position and then its
        // rotation.
        for (int i = 0; i <= Levels[LevelNo].EnemyPostions.Length - 1; i++)
        {
            var en = Instantiate(Enemy, Levels[LevelNo].EnemyPostions[i].transform.position, Quaternion.identity);
            en.transform.rotation = Levels[LevelNo].EnemyPostions[i].transform.rotation;
            en.GetComponent<Enemy_Behaviour>().Enemy_E.SetActive(true);
            // Enemy_E is turned on for every spawned enemy except the first one on the third level
            // (LevelNo 2).
            if (LevelNo == 2 && i == 0)
            {
                en.GetComponent<Enemy_Behaviour>().Enemy_E.SetActive(false);
            }
            switch (Levels[LevelNo].E_Pos[i].AttackType)
            {
                case "Unarmed":
                    en.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Unarmed;
                    break;
                case "Knife":
                    en.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Knife_Or_Rod;
                    break;
                case "Pistol":
                    en.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Pistol;
                    break;
                case "Rifle":
                    en.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Rifle;
                    break;
            }
            bool w = Levels[LevelNo].E_Pos[i].Walk;
            // Non-walking enemies start idle. Walking ones start in Walk2D with their own
            // destinations array, sized to Move_Pos and filled with the same marker objects in
            // order.
            if (!w)
            {
                en.GetComponent<Enemy_Behaviour>().StartState = Enemy_Behaviour.Enemy_StartState.Idle;
            }
            else if (w == true)
            {
                en.GetComponent<Enemy_Behaviour>().StartState = Enemy_Behaviour.Enemy_StartState.Walk2D;
                en.GetComponent<Enemy_Behaviour>().Enemy_Destinations = new GameObject[Levels[LevelNo].E_Pos[i].Move_Pos.Length];
                for (int m = 0; m <= Levels[LevelNo].E_Pos[i].Move_Pos.Length - 1; m++)
                {
                    en.GetComponent<Enemy_Behaviour>().Enemy_Destinations[m] = Levels[LevelNo].E_Pos[i].Move_Pos[m];
                }
            }
            if (i < Levels[LevelNo].E_NotAlert)
            {
                en.GetComponent<Enemy_Behaviour>().First_Enemy = true;
            }
        }
        if (Levels[LevelNo].Prisoners != null)
        {
            Levels[LevelNo].Prisoners.SetActive(true);
        }
        // Tip must be assigned for every level, since it is activated without a null check, unlike
        // Prisoners.
        Levels[LevelNo].Tip.SetActive(true);
        // The gadget is hidden on the first level only; the stealth button stays hidden for
        // LevelNo 0 to 3.
        if (LevelNo == 0)
        {
            Gadget.SetActive(false);
        }
        if (LevelNo < 4)
        {
            Stealth_Btn.SetActive(false);
        }
        // Both calls are delayed; checkForWeapons waits 2 seconds, so the player's weapon list can
        // be filled before it is read.
        Invoke("Mission_Description", 0.5f);
        Invoke("checkForWeapons", 2f);
    }
    public void Mission_Description()
    {
        Mission_Des.SetActive(true);
    }
    /// <summary>
    /// From LevelNo 3 onward, shows the inventory button, and shows weapon change only when the
    /// player's weapon list has more than one entry. Below LevelNo 3 the inventory button is hidden
    /// and WC_Btn is left as it is.
    /// </summary>
    void checkForWeapons()
    {
        if (LevelNo > 2)
        {
            Player_BehaviourController player = FindObjectOfType<Player_BehaviourController>();
            if (player)
            {
                if (player.myWeaponCheck.Count > 1)
                {
                    WC_Btn.SetActive(true);
                    print("weapons change button activated");
                }
                else
                {
                    WC_Btn.SetActive(false);
                    print("weapons change button deactivated");
                }
            }
            INV_Btn.SetActive(true);

        }
        else
        {
            INV_Btn.SetActive(false);
        }
    }
    /// <summary>
    /// Called after a lock is finished. LockCount tells which lock was placed last. Example: with
    /// First Laptop, Sec Passcode and Third None, Start places the laptop (count 1). The first call
    /// places the passcode door (count 2), and the second call finds Third None, marks the level
    /// completable and completes it if all enemies are dead.
    /// </summary>
    public void Call_LockAgain()
    {
        switch (LockCount)
        {
            case 1:
                if (Levels[LevelNo].Sec_Lock != Level_Design.Lock_Term.None)
                {
                    Call_LockPoint(Levels[LevelNo].Sec_Lock);
                    Locator.SetActive(true);
                }
                else
                {
                    Levels[LevelNo].GameComplete_Chk = true;
                    if (Enemies_Killed)
                    {
                        Level_Complete();
                    }
                }
                break;
            case 2:
                if (Levels[LevelNo].Third_Lock != Level_Design.Lock_Term.None)
                {
                    Call_LockPoint(Levels[LevelNo].Third_Lock);
                    Locator.SetActive(true);
                }
                else
                {
                    Levels[LevelNo].GameComplete_Chk = true;
                    if (Enemies_Killed)
                    {
                        Level_Complete();
                    }
                }
                break;
            case 3:
                Levels[LevelNo].GameComplete_Chk = true;
                if (Enemies_Killed)
                {
                    Level_Complete();
                }
                break;
        }
        // Whatever branch ran, the player is set idle and the continue panel opens; a LockCount
        // outside 1 to 3 skips the switch but still does this.
        Player.GetComponent<Player_BehaviourController>().Player_Idle();
        Open_ContinuePanel();
    }
    /// <summary>
    /// One Lock_Scene_Changer object serves every lock. It is moved to the chosen lock's object,
    /// renamed to that lock kind and activated. For None it is left where it is, but LockCount
    /// still rises.
    /// </summary>
    void Call_LockPoint(Level_Design.Lock_Term LOCK)
    {
        switch (LOCK)
        {
            case Level_Design.Lock_Term.Laptop:
                Lock_Scene_Changer.transform.position = Levels[LevelNo].Laptop_Access.transform.position;
                // The final position keeps the lock object's x and z but forces the height to
                // -3.5.
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Laptop_Access.transform.position.x, -3.5f, Levels[LevelNo].Laptop_Access.transform.position.z);
                Lock_Scene_Changer.name = "Laptop";
                Lock_Scene_Changer.SetActive(true);
                break;
            case Level_Design.Lock_Term.Passcode:
                Lock_Scene_Changer.transform.position = Levels[LevelNo].Passcode_Door.transform.position;
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Passcode_Door.transform.position.x, -3.5f, Levels[LevelNo].Passcode_Door.transform.position.z);
                Lock_Scene_Changer.name = "Passcode";
                Lock_Scene_Changer.SetActive(true);
                break;
            case Level_Design.Lock_Term.LockPickUp:
                Lock_Scene_Changer.transform.position = Levels[LevelNo].LockPickUp_Door.transform.position;
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].LockPickUp_Door.transform.position.x, -3.5f, Levels[LevelNo].LockPickUp_Door.transform.position.z);
                Lock_Scene_Changer.name = "LockPickUp";
                Lock_Scene_Changer.SetActive(true);
                break;
        }
        // For LevelNo 12 and 15, Upper_Level moves the trigger again to the lock object's full
        // position, including its y.
        if (LevelNo == 12 || LevelNo == 15)
        {
            Upper_Level(LOCK);
        }
        LockCount++;
    }
    void Upper_Level(Level_Design.Lock_Term L)
    {
        switch (L)
        {
            case Level_Design.Lock_Term.Laptop:
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Laptop_Access.transform.position.x, Levels[LevelNo].Laptop_Access.transform.position.y, Levels[LevelNo].Laptop_Access.transform.position.z);
                break;
            case Level_Design.Lock_Term.Passcode:
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Passcode_Door.transform.position.x, Levels[LevelNo].Passcode_Door.transform.position.y, Levels[LevelNo].Passcode_Door.transform.position.z);
                break;
            case Level_Design.Lock_Term.LockPickUp:
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].LockPickUp_Door.transform.position.x, Levels[LevelNo].LockPickUp_Door.transform.position.y, Levels[LevelNo].LockPickUp_Door.transform.position.z);
                break;
        }

    }
    /// <summary>
    /// "L", "P" and "LP" turn the player to face the laptop, passcode door or lock-pick door. Any
    /// other string leaves the rotation unchanged, but enemies are still frozen.
    /// </summary>
    public void Player_Lock_Rot(string S)
    {
        switch (S)
        {
            case "L":
                Player.transform.rotation = Levels[LevelNo].Laptop_Access.transform.rotation;
                break;
            case "P":
                Player.transform.rotation = Levels[LevelNo].Passcode_Door.transform.rotation;
                break;
            case "LP":
                Player.transform.rotation = Levels[LevelNo].LockPickUp_Door.transform.rotation;
                break;
        }
        Stop_EnemiesOnLock();
    }
    /// <summary>
    /// Freezes enemies by disabling the Animator on every active object tagged "Enemy";
    /// Active_EnemiesOnLock turns them back on and is called from Close_ContinuePanel.
    /// </summary>
    public void Stop_EnemiesOnLock()
    {
        var G = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (var X in G)
        {
            X.GetComponent<Animator>().enabled = false;
        }
    }
    public void Active_EnemiesOnLock()
    {
        var G = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (var X in G)
        {
            X.GetComponent<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// Shows every stealth tip image and starts an 8-second timer that hides them again.
    /// </summary>
    public void StealthTip()
    {
        foreach(var I in Stealth_TImages)
        {
            I.SetActive(true);
        }
        StartCoroutine(Stop_StealthTips());
    }
    IEnumerator Stop_StealthTips()
    {
        yield return new WaitForSeconds(8f);
        foreach (var I in Stealth_TImages)
        {
            I.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the tip text at most once across sessions, because the "Tip" PlayerPrefs flag is set
    /// to 1 the first time and never cleared here. It hides again after 7.5 seconds.
    /// </summary>
    public void Show_Tip()
    {
        print("I am GOGO");
        if (PlayerPrefs.GetInt("Tip", 0) == 0)
        {
            TipText.SetActive(true);
            PlayerPrefs.SetInt("Tip", 1);
            StartCoroutine(Stop_Tip());
        }



    }
    IEnumerator Stop_Tip()
    {
        yield return new WaitForSeconds(7.5f);
        TipText.SetActive(false);
    }
    /// <summary>
    /// Calls Kill_Colliders on the Enemy_FrontView of every cruiser in P_Cruiser.
    /// </summary>
    public void Alert_AllCrusiers()
    {
        for (var i = 0; i <= P_Cruiser.Length - 1; i++)
        {
            P_Cruiser[i].GetComponent<Enemy_FrontView>().Kill_Colliders();
        }
    }
    /// <summary>
    /// Counts a kill, takes the enemy off the indicator's list and destroys it after 1.5 seconds.
    /// Example with 4 spawn points: the first three calls see EnemyKilled 0, 1, 2, which are below
    /// 3. The fourth sees 3, sets Enemies_Killed and invokes Level_Complete after 3 seconds.
    /// </summary>
    public void Enemy_Count(GameObject E)
    {
        Enemy_Behaviour En = E.GetComponent<Enemy_Behaviour>();
        if (Levels[LevelNo].EnemyPostions.Length - 1 > EnemyKilled)
        {
            EnemyKilled++;
            indicat.GetComponent<Indicator>().Enemies.Remove(E);
            StartCoroutine(Destroy_E(E));
        }
        else
        {
            EnemyKilled++;
            StartCoroutine(Destroy_E(E));
            indicat.GetComponent<Indicator>().Enemies.Remove(E);
            Enemies_Killed = true;
            Invoke("Level_Complete", 3f);
        }
        //Scoring 
        GameConstants.setDailyChiefs(1);
        GameConstants.setGameChiefs();
        PlayerPrefs.SetInt("LevelBonus", PlayerPrefs.GetInt("LevelBonus") + 25);
        PlayerPrefs.SetInt("PlayerGameScore", PlayerPrefs.GetInt("PlayerGameScore") + 50);
        print("This is called bro Inner");
        Count_EnemyKilled();
    }


    /// <summary>
    /// Writes a fresh random code to each passcode image. Random.Range with ints excludes its
    /// maximum, so codes run from 1111 to 9998 and Rand picks index 0, 1 or 2. Example: with three
    /// images and Rand 1, the second code becomes PassCode. Each code goes to text i and to text i
    /// + 3, so Passcode_Texts needs three more entries than Passcode_imgs.
    /// </summary>
    public void Get_Codes()
    {
        PC_Msg.SetActive(true);
        var Rand = Random.Range(0, 3);
        for (var i = 0; i <= Passcode_imgs.Length - 1; i++)
        {
            Passcode_imgs[i].SetActive(true);
            Code = Random.Range(1111, 9999);
            Passcode_Texts[i].text = Code.ToString();
            Passcode_Texts[i + 3].text = Code.ToString();
            if (Rand == i)
            {

                PassCode = Code;
            }

        }
        FoundCode_Chk = true;
        StartCoroutine(Close_PCMsg());
    }

    /// <summary>
    /// Hides the passcode message 3 seconds after Get_Codes shows it.
    /// </summary>
    IEnumerator Close_PCMsg()
    {
        yield return new WaitForSeconds(3f);
        PC_Msg.SetActive(false);
        StopCoroutine(Close_PCMsg());
    }
    /// <summary>
    /// After 3 seconds, moves the tutorial panel on to its third panel.
    /// </summary>
    IEnumerator Tutorial()
    {
        yield return new WaitForSeconds(3f);
        Tutorial_Panel.GetComponent<MainTutorial>().Active_Panel3();
    }
    IEnumerator Destroy_E(GameObject En)
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(En);
    }

    /// <summary>
    /// Both countdowns use Time.deltaTime, which is scaled, so they stop while Time.timeScale is 0
    /// in the pause and completion panels.
    /// </summary>
    void Update()
    {
        TotalTime -= Time.deltaTime;
        // The cast truncates toward zero. TotalTime -0.4 still reads 0 and shows "0 Secs", so the
        // time game over fires only once TotalTime falls to -1 or lower.
        if ((int)TotalTime >= 0)
        {
            GameUI_Texts[3].text = ((int)TotalTime).ToString() + " Secs";
            // The first frame the display drops under 20 sends Alert to every active enemy, starts
            // the timer text's Animator and, if sound is on, enables the alarm AudioSource.
            if ((int)TotalTime < 20 && Alarm_Chk == false)
            {
                if (GameObject.FindGameObjectWithTag("Enemy") != null)
                {
                    All_Enemies = GameObject.FindGameObjectsWithTag("Enemy");
                    for (int i = 0; i <= All_Enemies.Length - 1; i++)
                    {
                        All_Enemies[i].SendMessage("Alert");
                    }
                }
                var A = GameUI_Texts[3].GetComponent<Animator>();
                A.enabled = true;
                if (Constants.isSoundOn())
                {
                    GetComponent<AudioSource>().enabled = true;
                }
                Alarm_Chk = true;
            }
        }
        else
        {
            if (Time_Chk == false)
            {
                Level_GameOver("TIME");
                Time_Chk = true;

            }
        }
        // The lock countdown runs only while an active object named "Lock" exists. It is never
        // reset, so time spent in several locks adds up against one budget.
        if (GameObject.Find("Lock"))
        {
            GameObject LOCK = GameObject.Find("Lock");
            if (LOCK)
            {
                LockTime -= Time.deltaTime;
                if ((int)LockTime >= 0)
                {
                    Lock_Txt.text = "Remaining Time : "+((int)LockTime).ToString();
                    if ((int)LockTime < 20 && Alarm_Chk == false)
                    {
                        if (Constants.isSoundOn())
                        {
                            GetComponent<AudioSource>().enabled = true;
                        }
                        Alarm_Chk = true;
                    }
                }
                else
                {
                    // A lock timeout marks Lock_Chk, flags F_Lock's Moving_Pin as False_Lock and
                    // fails the level with "TIME". It shares Time_Chk with the level timer.
                    if (Time_Chk == false)
                    {
                        Lock_Chk = true;
                        F_Lock.GetComponent<Moving_Pin>().False_Lock = true;
                        Level_GameOver("TIME");
                        Time_Chk = true;
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// Maps a failure key to its message; an unknown key leaves the previous message in GO_Msg.
    /// </summary>
    public void Level_GameOver_Text(string Msg)
    {
        switch (Msg)
        {
            case "CAM":
                GO_Msg.text = "THEIR SECURITY CAMERAS DETECTED YOU!,YOU CAN'T HIDE NOW.";
                break;
            case "ENEMY":
                GO_Msg.text = "BRUTAL GUARDS ATTACKS MADE YOU PASS OUT.";
                break;
            case "WINDOW":
                GO_Msg.text = "A GUARD SAW YOU FROM WINDOW AND CALLED FOR BACKUP.";
                break;
            case "TIME":
                GO_Msg.text = "YOU CAN'T ESCAPE NOW,THEIR BACKUP IS HERE.";
                break;
            case "LASER":
                GO_Msg.text = "YOU TOUCHED LASERS,USE LASER DETECTION GADGET TO FIND THEM.";
                break;
            case "FAILEDTOHACK":
                GO_Msg.text = "YOU FAILED TO HACK LASERS AND INSTEAD TRIGGERED AN ALARM.";
                break;
        }
    }
    public void Count_EnemyKilled()
    {
        GameUI_Texts[0].text = EnemyKilled.ToString();
    }
    public void Count_Health(float Life)
    {
        GameUI_Texts[2].text = Life.ToString() + "%";
    }
    /// <summary>
    /// Runs only while the level's GameComplete_Chk is true. It stops the alarm, releases player
    /// input, records progress and analytics, and hands off to the loading prefab for the main menu
    /// scene.
    /// </summary>
    public void Level_Complete()
    {
        if (Levels[LevelNo].GameComplete_Chk == true)
        {
            Gameplay_Panel.SetActive(false);
            GC_Anim.SetActive(true);
            Player.GetComponent<Player_BehaviourController>().PlayerBehaviour_OnBtnReleased();
            GetComponent<AudioSource>().enabled = false;
            // Finishing LevelNo 14 sets "unlockedMissions" to "2_1" only the first time, guarded
            // by the "Once" flag.
            if (LevelNo == 14 && PlayerPrefs.GetInt("Once", 0) == 0)
            {
                PlayerPrefs.SetString("unlockedMissions", "2_1");
                PlayerPrefs.SetInt("Once", 1);
            }
            if (Constants.isSoundOn())
            {

                GetComponent<AudioSource>().enabled = false;
            }
            PlayerPrefs.SetString("GameStatus", "GameUp");
            // Progress moves only when the completed count is exactly one above the played level
            // number. Example: Level 5 with LevelComp 6 raises LevelComp to 7, while replaying
            // Level 3 with LevelComp 7 leaves it alone. The result is capped at 26.
            if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+ "_LevelComp") - PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+ "_Level") == 1)
            {
                PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries")+ "_LevelComp") + 1);
                if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") >= 26)
                {
                    PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", 26);
                }
            }
            string eventID = "Level_" + PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level").ToString();
            IntegrationManager.Instance.UpdateAnalytics("Level Status", "Completed", eventID, 1);
            // Adds this scene's play time to a running "Timer" total kept across levels.
            PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
			GameObject loading = Instantiate (LoadingPrefab);
			loading.GetComponent<Loading>().levelName ("MainMenuZalrotro");
			loading.gameObject.transform.SetParent (MainCanvas.transform, false);

        }
    }
    /// <summary>
    /// After 2 seconds, hides the player and shows one of the first three GCA_Part entries at
    /// random. After 5 more seconds it opens the completion panel.
    /// </summary>
    IEnumerator Game_Complete_Anim()
    {
        yield return new WaitForSeconds(2f);
        Player.SetActive(false);
        int N = Random.Range(0, 3);
        GCA_Part[N].SetActive(true);
        yield return new WaitForSeconds(5f);
        StartCoroutine(Call_Lvl_Cpanel());
    }
    /// <summary>
    /// Fills the completion panel. Time taken is Timer minus what is left, truncated; e.g. Timer
    /// 300 with 212.6 left shows "87 Secs". The accuracy text is random, from 70 to 89. The game is
    /// then frozen with timeScale 0.
    /// </summary>
    IEnumerator Call_Lvl_Cpanel()
    {
        yield return new WaitForSeconds(1f);
        GC_Anim.SetActive(false);
        T.text = ((int)(Levels[LevelNo].Timer - TotalTime)).ToString() + " Secs";
        Acc.text = Random.Range(70, 90) + "%";
        Lvl_Completed.SetActive(true);
        if (LevelNo == 14)
        {
            PlayerPrefs.SetString("unlockedMissions", "2_1");
        }
        Time.timeScale = 0f;
        Menu_Num++;
    }

    /// <summary>
    /// Pausing sets timeScale to 0, which also halts both countdowns and any WaitForSeconds
    /// coroutines until ResumeBtn sets it back to 1.
    /// </summary>
    public void Level_Paused()
    {
        Gameplay_Panel.SetActive(false);
        Lvl_Paused.SetActive(true);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Starts the fader and spawns the loading prefab at once, without waiting.
    /// </summary>
    public void GameOvrWithAction()
    {
        StartCoroutine(GO_Fader());
	
		GameObject loading = Instantiate (LoadingPrefab);
		loading.GetComponent<Loading>().levelName ("MainMenuZalrotro");
		loading.gameObject.transform.SetParent (MainCanvas.transform, false);
    }

    /// <summary>
    /// Loads the main menu 3 scaled seconds after the fader starts. GO_Chk is not checked here.
    /// </summary>
    IEnumerator GameOverPoint()
    {
        StartCoroutine(GO_Fader());		
        yield return new WaitForSeconds(3f);
		
        GameObject loading = Instantiate (LoadingPrefab);
        loading.GetComponent<Loading>().levelName ("MainMenuZalrotro");
        loading.gameObject.transform.SetParent (MainCanvas.transform, false);
    }
    /// <summary>
    /// Waits 6 seconds and then loads the main menu, unless Continue has cleared GO_Chk in the
    /// meantime, in which case play resumes.
    /// </summary>
    IEnumerator GameOverPointWindow()
    {
        StartCoroutine(GO_Fader());
        yield return new WaitForSeconds(6f);
        if (GO_Chk == false) yield break;
        GameObject loading = Instantiate (LoadingPrefab);
        loading.GetComponent<Loading>().levelName ("MainMenuZalrotro");
        loading.gameObject.transform.SetParent (MainCanvas.transform, false);
    }
    public void Joypad_open()
    {
        JoyPad.SetActive(true);
    }
    public void Joypad_close()
    {
        JoyPad.SetActive(false);
    }
    /// <summary>
    /// The guarded block runs once until Continue clears GO_Chk. "CAM" shows the failed panel with
    /// no menu load, "WINDOW" turns the camera to the window and loads after 6 seconds, "LASER"
    /// shows the panel and also uses the 6-second path, and any other key loads after 3 seconds.
    /// </summary>
    public void Level_GameOver(string GO_MSGT)
    {
        if (GO_Chk == false)
        {
            GO_Chk = true;
            Level_GameOver_Text(GO_MSGT);
            Gameplay_Panel.SetActive(false);
            Player.GetComponent<Player_BehaviourController>().PlayerBehaviour_OnBtnReleased();
            PlayerPrefs.SetString("GameStatus", "GameOver");
            if (GO_MSGT.Equals("CAM"))
            {
                Lvl_Failed.SetActive(true);
            }
            else if (GO_MSGT.Equals("WINDOW"))
            {
                Camera_Follow cf = FindObjectOfType<Camera_Follow>();
                MouseLooking_TC mlt = FindObjectOfType<MouseLooking_TC>();
                mlt.Ristict();
                cf.LookAtWindow();
                WindowsAlert.SetActive(true);
                StartCoroutine(GameOverPointWindow());

            }
            else if (GO_MSGT.Equals("LASER"))
            {
                Lvl_Failed.SetActive(true);
                StartCoroutine(GameOverPointWindow());
            }
            else StartCoroutine(GameOverPoint());
            if (Constants.isSoundOn())
            {
                GetComponent<AudioSource>().enabled = false;
            }
            if (Constants.isSoundOn())
            {
                GetComponent<AudioSource>().enabled = false;
            }
            // The analytics event names the one-based level and the reason, e.g. "Level_7 due to
            // TIME".
            string eventID = "Level_" + PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level").ToString() + " due to " + GO_MSGT;
            IntegrationManager.Instance.UpdateAnalytics("Level Status", "Failed", eventID, 1);
        }
        // These lines run on every call, repeats included: the game-over images are shown and,
        // when sound is on, the AudioSource ends up enabled.
        foreach (var x in GO_Img)
        {
            x.SetActive(true);
        }
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }
    /// <summary>
    /// Shows GC_Anim 0.75 seconds after a failure path starts.
    /// </summary>
    IEnumerator GO_Fader()
    {
        yield return new WaitForSeconds(0.75f);
        GC_Anim.SetActive(true);
    }
    /// <summary>
    /// After 2 seconds, shows the failure images and panel and turns off the alarm. If a lock timed
    /// out, the active "Lock" object is also hidden.
    /// </summary>
    IEnumerator Call_Lvl_Gpanel()
    {
        yield return new WaitForSeconds(2f);
        foreach (var x in GO_Img)
        {
            x.SetActive(true);
        }
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().enabled = false;
        }
        Gameplay_Panel.SetActive(false);
        Lvl_Failed.SetActive(true);
        if (Lock_Chk == true)
        {
            GameObject.Find("Lock").SetActive(false);
        }
    }
    public void ResumeBtn()
    {
        Gameplay_Panel.SetActive(true);
        Lvl_Paused.SetActive(false);
        Time.timeScale = 1f;
    }
    /// <summary>
    /// timeScale is reset first because it carries over into the reloaded scene, where 0 would
    /// leave it frozen.
    /// </summary>
    public void RestartBtn()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Loads build index 0 after restoring normal time.
    /// </summary>
    public void MenuBtn()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }


    /// <summary>
    /// Removes the video option and offers the continue button; no other check is done here.
    /// </summary>
    public void Vid_Continue_Btn()
    {
        ContinueBtns[0].SetActive(false);
        Active_Continue_btn();
    }

    /// <summary>
    /// The cash option costs 500; e.g. 750 becomes 250. The option is hidden even when cash is
    /// short, and then only the message changes.
    /// </summary>
    public void Cash_Continue_Btn()
    {
        ContinueBtns[1].SetActive(false);
        if (PlayerPrefs.GetInt("total_cash") >= 500)
        {
            PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash") - 500);
            Cash_Txt.text = PlayerPrefs.GetInt("total_cash").ToString();
            Active_Continue_btn();
        }
        else
        {
            Msg_Txt.text = "SORRY,NOT ENOUGH CASH!";
        }
    }

    public void Active_Continue_btn()
    {
        ContinueBtns[2].SetActive(true);
        Msg_Txt.text = "PRESS CONTINUE BUTTON TO RETURN TO GAME";
    }

    /// <summary>
    /// Revives the player. Clearing GO_Chk lets later failures run and stops a pending
    /// GameOverPointWindow from loading the menu. Remaining time is raised to at least 100 seconds;
    /// e.g. 0 becomes 100, while 140 stays 140.
    /// </summary>
    public void Continue()
    {
        ContinueBtns[2].SetActive(false);
        GO_Chk = false;
        Player.GetComponent<Player_BehaviourController>().Return_Back_toLife();
        Cam.SendMessage("ReturnMode");
        Gameplay_Panel.SetActive(true);
        Lvl_Failed.SetActive(false);
        var A = GameUI_Texts[3].GetComponent<Animator>();
        A.enabled = false;
        GC_Anim.SetActive(false);
        Time.timeScale = 1f;
        if (TotalTime <= 100f)
        {
            TotalTime = 100f;
        }
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().enabled = false;
        }
        Fader.SetActive(false);
    }

    /// <summary>
    /// Shows the cash-picked message for 1.5 seconds.
    /// </summary>
    public void Cash_Picked()
    {
        Cash_Msg.SetActive(true);
        StartCoroutine(Stop_CashMsg());
    }

    IEnumerator Stop_CashMsg()
    {
        yield return new WaitForSeconds(1.5f);
        Cash_Msg.SetActive(false);
    }

    /// <summary>
    /// After 2 seconds, swaps the gameplay root for the animations root.
    /// </summary>
    public void Call_Animation()
    {
        StartCoroutine(Call_Animations());
    }
    public IEnumerator Call_Animations()
    {

        yield return new WaitForSeconds(2f);
        Animations.SetActive(true);
        Gameplay.SetActive(false);
    }
    /// <summary>
    /// Enabling the door's Animator plays its opening; levels without this door leave the field
    /// empty and nothing happens.
    /// </summary>
    public void Open_PickUPDoor()
    {
        if (Levels[LevelNo].Door_forPickuP != null)
        {
            Levels[LevelNo].Door_forPickuP.GetComponent<Animator>().enabled = true;
        }
    }
    public void Open_PassDoor()
    {
        if (Levels[LevelNo].Doorfor_Pass != null)
        {
            Levels[LevelNo].Doorfor_Pass.GetComponent<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// Opened by Call_LockAgain. Close_ContinuePanel brings back the joypad and gameplay panel and
    /// restarts the enemy Animators frozen by Player_Lock_Rot.
    /// </summary>
    public void Open_ContinuePanel()
    {
        JoyPad.SetActive(false);
        Continue_Panel.SetActive(true);
    }
    public void Close_ContinuePanel()
    {
        JoyPad.SetActive(true);
        MT++;
        Active_EnemiesOnLock();
        Gameplay_Panel.SetActive(true);
        Continue_Panel.SetActive(false);
    }
}
