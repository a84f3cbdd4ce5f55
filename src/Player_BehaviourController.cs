/*
 * Controls the player character: it turns the inventory into a cycle of weapon slots, swaps the
 * visible weapon model and Animator "Blend" value, and handles UI buttons for crouch, prone,
 * attack, night vision and stealth mode. Each physics step moves the locomotion blend toward a
 * target value that the movement methods set. When an indicator supplies a stealth target, the
 * same step steers the player into a close-range takedown. Attacks alert enemies within a radius
 * that depends on the weapon, and animation-driven methods toggle hitboxes, muzzle flashes and
 * bullets. Collisions apply damage or collect pickups, with state shared through the static
 * Instance, Game_Controller.Instance and PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class Player_BehaviourController : MonoBehaviour
    {

    /// <summary>
    /// Ordered slot names that ChangeWeaponsBy_Zalrotro steps through. After RefreshWeaponChecks,
    /// index 0 is "Unarmed", followed by each known inventory category at most once, in the order
    /// it first appears.
    /// </summary>
    public List<string> myWeaponCheck = new List<string>();

	/// <summary>
	/// Assigned in Start only while still null, so the first player to start keeps it and later
	/// ones do not replace it.
	/// </summary>
	public static Player_BehaviourController Instance;

    /// <summary>
    /// Each state pairs with the "Blend" value written when it is chosen: Unarmed 0, Knife_Or_Rod
    /// 0.25, Pistol 0.5, Rifle 0.75, Taser 0.
    /// </summary>
    [HideInInspector]
    public enum State
    {
        Unarmed,
        Knife_Or_Rod,
        Pistol,
        Rifle,
        Taser
    }
	public State PlayerState;

    /// <summary>
    /// The movement methods branch only on Idle and Crouch to pick the locomotion blend target.
    /// </summary>
    [HideInInspector]
    public enum Behaviour
    {
        Idle,
        Crouch,
        Walk,
        Run,
        CrouchRun
    }
    [HideInInspector]
    public Behaviour PlayerBehaviour;


		/// <summary>
		/// Availability flags for each weapon kind. RefreshWeaponChecks rebuilds them from the
		/// inventory, and pickups or Weapon_Picked set them true. A weapon whose flag is false is
		/// never shown when cycling.
		/// </summary>
		public bool Taser_Check;
        public bool KnifeORROD_Check;
        public bool Pistol_Check;
        public bool Rifle_Check;
        public bool Crawl_Check;
        public bool Crouch_Check;
        /// <summary>
        /// Set true after any button except Crouch and by Hit. Cleared on button release and when
        /// hit recovery finishes.
        /// </summary>
        public bool Btn_PressedChk;
        /// <summary>
        /// Gate for attack and release handling. Every release clears it, and AllowBtn_Press
        /// restores it 0.025 s later; Remove_HitEffects also restores it.
        /// </summary>
        public bool Allow_BtnPress;
        /// <summary>
        /// Must be true for enemy hand, bar or wolf-head contacts to deal damage in
        /// OnCollisionEnter.
        /// </summary>
        public bool Col_Check;
    //

    public Animator Player_Anim;
        /// <summary>
        /// The weapon "Blend" value saved after each weapon change. Prone_Up and button release
        /// write it back after stealth or prone have forced Blend to 1.
        /// </summary>
        float BlendValue;
        /// <summary>
        /// Smoothed locomotion value. FixedUpdate lerps it toward PlayerCurrentState_Var and feeds
        /// it to every blend tree.
        /// </summary>
        float PlayerLastState_Var;
        /// <summary>
        /// Player health on a 0–100 scale. It starts at 100, a health box resets it to 100, and a
        /// revive sets it to 50.
        /// </summary>
        float HealthValue;
        /// <summary>
        /// Locomotion target: 0 for crouched walk or run, 0.25 for crouch idle, 0.5 for standing
        /// idle, 0.75 for walk and 1 for run.
        /// </summary>
        [HideInInspector]
        public float PlayerCurrentState_Var;
        /// <summary>
        /// Index into Weapons and Muzzles for the rifle-slot model. Values 0–2 also pick the
        /// Animator speed and the bullet type.
        /// </summary>
        public int WeaponNo;
        /// <summary>
        /// True while a stealth takedown is running, from Stealth_Attack until StopStealth_Attack.
        /// </summary>
        public bool Stealth_Chk;
    //

    //GameObjects
    public GameObject PlayerCam;

    public GameObject Hand1;
        public GameObject Hand2;
        public GameObject Knife;
        public GameObject Taser;
        public GameObject Pistol;
        public GameObject Rifle;
    //Effects
        public GameObject Pistol_Muzzle;

    //Others
    public GameObject Bullet;
        public GameObject BloodEffect;
        public GameObject Controller_UI;
    public GameObject Aim;
    public GameObject Bullet_FirePos;
    //

    //Camera Buttons & Stealth
    public GameObject Stealth_Btn;
    public GameObject Stealth_Aim;
    public GameObject StealthMode_Btn;
    public GameObject StealthModeoff_Btn;
    public GameObject[] Weapons;
    public GameObject[] Muzzles;
    public GameObject[] CCTVS;
    public GameObject[] Stealth_Btns;
    /// <summary>
    /// Objects tagged "Buttons" that ReachEnemy hid and StopStealth_Attack shows again. It starts
    /// empty, so StopStealth_Attack's loop does nothing before ReachEnemy has run.
    /// </summary>
    private GameObject[] Cam_Btns = new GameObject[0];
    /// <summary>
    /// Arms the single kill trigger of a takedown. FixedUpdate clears it after firing so the kill
    /// does not repeat on every physics step.
    /// </summary>
    public bool Once;
    /// <summary>
    /// Lets FixedUpdate call StopStealth_Attack only once after the target becomes alerted
    /// mid-approach. Stealth_Attack clears it.
    /// </summary>
    public bool Alert_StealthChk;
    /// <summary>
    /// Stealth mode on/off. The stealth button can only appear while this is true.
    /// </summary>
    public bool StealthMode_check;
    public bool Canvas_Btn_chk;
    //

    //Do Objs
    GameObject B;
    GameObject Laser_switch;
    /// <summary>
    /// Indexes used here: 0 death, 1 hurt, 2 melee swing, 3 punch, 4 pistol shot, 5 rifle shot, 6
    /// pickup, 7 reaching the stealth target. The array needs at least 8 clips.
    /// </summary>
    public AudioClip[] PlayerSounds;
    [HideInInspector]
    public Collider[] Cols;
    //

    [HideInInspector]
    public float Move_val;

    
    /// <summary>
    /// Each texture array below is indexed 0–3 by changingMaterials, so each needs at least four
    /// entries.
    /// </summary>
    public Material Bat_Mat;
    public Texture[] Bat_Textures;
    public Material Pistol_Mat;
    public Texture[] Pistol_Textures;
    public Material Rifle_Mat;
    public Texture[] Rifle_Textures;
    public Material Taser_Mat;
    public Texture[] Taser_Textures;
    /// <summary>
    /// Located in Start with FindObjectOfType when one exists; its ListOfPlayerInventory drives
    /// weapon slots and textures.
    /// </summary>
    public InventorySystem Inventory;
    /// <summary>
    /// Current position in myWeaponCheck. RefreshWeaponChecks resets it to 0 and the cycle then
    /// advances it to 1, so the first owned weapon is equipped. With only "Unarmed" listed, it
    /// wraps back to 0.
    /// </summary>
    public int myWeaponIndex;

    /// <summary>
    /// Night-vision toggle: 0 off, 1 on.
    /// </summary>
    int NVA_chk;
    /// <summary>
    /// Holds the "arrow1" object found when lasers are shown on level 4, so hiding can reuse it
    /// without another search.
    /// </summary>
    GameObject A;
    /// <summary>
    /// Radius of the most recent Alert_Enemy call, which Alerting_Enemy uses to filter by distance.
    /// </summary>
    int Dis_PVE;
    /// <summary>
    /// For every inventory item, matches its name against four known names per weapon family and
    /// sets that family's Material texture to index 0–3. Families are checked independently, and
    /// later items overwrite earlier ones, so the last matching item of a family decides its
    /// texture. An unmatched name leaves the material as it was. Changing a Material's mainTexture
    /// affects every renderer that uses that Material.
    /// </summary>
    public void changingMaterials()
    {
        string weaponName = string.Empty;
        for (int i=0;i< Inventory.ListOfPlayerInventory.Count;i++)
        {
            weaponName = Inventory.ListOfPlayerInventory[i].getName();
            //Bat
            if (weaponName == "Steel Rod")
            {
                Bat_Mat.mainTexture = Bat_Textures[0];
            }
            else if (weaponName == "Wooden Bat")
            {
                Bat_Mat.mainTexture = Bat_Textures[1];
            }
            else if (weaponName == "Golden Bat")
            {
                Bat_Mat.mainTexture = Bat_Textures[2];
            }
            else if (weaponName == "Bloody Bat")
            {
                Bat_Mat.mainTexture = Bat_Textures[3];
            }

            //Pistol
            if (weaponName == "Metalic Beretta")
            {
                Pistol_Mat.mainTexture = Pistol_Textures[0];
            }
            else if(weaponName =="Silver Beretta")
            {
                Pistol_Mat.mainTexture = Pistol_Textures[1];
            }
            else if(weaponName =="Golden Beretta")
            {
                Pistol_Mat.mainTexture = Pistol_Textures[2];
            }
            else if(weaponName =="Powerfull Beretta")
            {
                Pistol_Mat.mainTexture = Pistol_Textures[3];
            }

            //Rifle
            if (weaponName=="M 14")
            {
                Rifle_Mat.mainTexture = Rifle_Textures[0];
            }
            else if(weaponName =="Millitary M14")
            {
                Rifle_Mat.mainTexture = Rifle_Textures[1];
            }
            else if (weaponName == "M 14 Poison" || weaponName == string.Empty)
            {
                Rifle_Mat.mainTexture = Rifle_Textures[2];
            }
            else if (weaponName == "Defencive M 14" || weaponName == string.Empty)
            {
                Rifle_Mat.mainTexture = Rifle_Textures[3];
            }

            //Taser
            if(weaponName =="Basic Taser")
            {
                Taser_Mat.mainTexture = Taser_Textures[0];
            }
            else if(weaponName =="Super Taser")
            {
                Taser_Mat.mainTexture = Taser_Textures[1];
            }
            else if(weaponName=="Leather Taser")
            {
                Taser_Mat.mainTexture = Taser_Textures[2];
            }
            else if (weaponName =="Alpha Taser")
            {
                Taser_Mat.mainTexture = Taser_Textures[3];
            }
        }
    }

    /// <summary>
    /// Rebuilds the slot list as "Unarmed" followed by the four known categories in order of first
    /// appearance. Each availability flag takes getStatus() of the last item of its category, so a
    /// later item with false status turns the flag off. Example: items Taser, Handgun Pistol, Taser
    /// give [Unarmed, Taser, Handgun Pistol], and the final cycle moves the index from 0 to 1,
    /// equipping the Taser if Taser_Check is true.
    /// </summary>
    void RefreshWeaponChecks()
    {
        myWeaponCheck.Clear();
        myWeaponCheck.Add("Unarmed");
        myWeaponIndex = 0;
        if (Inventory.ListOfPlayerInventory.Count > 0)
        {
            // Flags are cleared first so categories missing from the inventory read as
            // unavailable.
            KnifeORROD_Check = false;
            Pistol_Check = false;
            Rifle_Check = false;
            Taser_Check = false;

            for (int k = 0;k< Inventory.ListOfPlayerInventory.Count;k++)
            {
                if (Inventory.ListOfPlayerInventory[k].getCatName()=="BaseBall Bat")
                {
                    
                    KnifeORROD_Check = Inventory.ListOfPlayerInventory[k].getStatus();
                    // Keeps each category name in the list once, however many items share it.
                    if (!myWeaponCheck.Contains(Inventory.ListOfPlayerInventory[k].getCatName()))
                    {
                        myWeaponCheck.Add(Inventory.ListOfPlayerInventory[k].getCatName());
                    }
                }
                if (Inventory.ListOfPlayerInventory[k].getCatName() == "Handgun Pistol")
                {
                    Pistol_Check = Inventory.ListOfPlayerInventory[k].getStatus();
                    if (!myWeaponCheck.Contains(Inventory.ListOfPlayerInventory[k].getCatName()))
                    {
                        myWeaponCheck.Add(Inventory.ListOfPlayerInventory[k].getCatName());
                    }
                }
                if (Inventory.ListOfPlayerInventory[k].getCatName() == "Assault Rifle")
                {
                    Rifle_Check = Inventory.ListOfPlayerInventory[k].getStatus();
                    if (!myWeaponCheck.Contains(Inventory.ListOfPlayerInventory[k].getCatName()))
                    {
                        myWeaponCheck.Add(Inventory.ListOfPlayerInventory[k].getCatName());
                    }
                }
                if (Inventory.ListOfPlayerInventory[k].getCatName() == "Taser")
                {
                    Taser_Check = Inventory.ListOfPlayerInventory[k].getStatus();
                    if (!myWeaponCheck.Contains(Inventory.ListOfPlayerInventory[k].getCatName()))
                    {
                        myWeaponCheck.Add(Inventory.ListOfPlayerInventory[k].getCatName());
                    }
                }
            }
        }
        else
        {
            KnifeORROD_Check = false;
            Pistol_Check = false;
            Rifle_Check = false;
            Taser_Check =false;
        }
        // myWeaponIndex is 0 here, so this cycle equips slot 1, or wraps back to Unarmed when the
        // list holds only "Unarmed".
        ChangeWeaponsBy_Zalrotro();
    }

    /// <summary>
    /// Advances to the next slot, wrapping to 0 at the end, after hiding every weapon model. It
    /// then shows the slot's model and sets PlayerState and Blend only when that weapon's flag is
    /// true; otherwise nothing is shown and PlayerState keeps its old value. Example: 3 slots at
    /// index 2 → 3 ≥ 3 → 0, Unarmed. The resulting Blend is copied into BlendValue for later
    /// restores.
    /// </summary>
    public void ChangeWeaponsBy_Zalrotro()
    {
        // The weapon-change button appears once something besides "Unarmed" is listed. The
        // Instance test lets this run when no Game_Controller exists yet.
        if(Game_Controller.Instance && myWeaponCheck.Count > 1)
        {
            Game_Controller.Instance.WC_Btn.SetActive(true);
        }
        TurnOff_Weapon();
        myWeaponIndex++;
        if(myWeaponIndex >= myWeaponCheck.Count)
        {
            myWeaponIndex = 0;
        }
        if (myWeaponCheck[myWeaponIndex] == "Unarmed")
        {
            PlayerState = State.Unarmed;
            Player_Anim.SetFloat("Blend", 0);
        }
        else if(myWeaponCheck[myWeaponIndex] == "BaseBall Bat")
        {
            if (KnifeORROD_Check)
            {
                PlayerState = State.Knife_Or_Rod;
                Player_Anim.SetFloat("Blend", 0.25f);
                Knife.SetActive(true);
            }
        }
        else if(myWeaponCheck[myWeaponIndex]=="Handgun Pistol")
        {
            if (Pistol_Check)
            {
                PlayerState = State.Pistol;
                Player_Anim.SetFloat("Blend", 0.5f);
                Pistol.SetActive(true);
            }
        }
        else if(myWeaponCheck[myWeaponIndex]=="Assault Rifle")
        {
            if (Rifle_Check)
            {
                PlayerState = State.Rifle;
                Player_Anim.SetFloat("Blend", 0.75f);
                Weapons[WeaponNo].SetActive(true);
            }
        }
        else if(myWeaponCheck[myWeaponIndex]=="Taser")
        {
            if (Taser_Check)
            {
                PlayerState = State.Taser;
                Player_Anim.SetFloat("Blend", 0);
                // The taser is shown by its MeshRenderer rather than SetActive, so its GameObject
                // stays active and StartTaser/EndTaser can toggle its collider.
                Taser.GetComponent<MeshRenderer>().enabled = true;
            }
        }
        // Reads back whatever Blend ended up as, including an unchanged value when the weapon was
        // unavailable.
        BlendValue = Player_Anim.GetFloat("Blend");

    }
        //

        // Use this for initialization
        void Start()
        {
            // Only the first player to start claims the static Instance.
            if (Instance == null)
            {
                Instance = this;
            }
            Allow_BtnPress = true;

            // The Animator is fetched before TurnOff_Weapon and RefreshWeaponChecks, which write
            // Blend through it.
            Player_Anim = gameObject.GetComponent<Animator>();
            PlayerState = State.Unarmed;

            // Starts the locomotion target at standing idle (0.5).
            PlayerCurrentState_Var = 0.5f;
             
            TurnOff_Weapon();
            HealthValue = 100;
            // The inventory is optional. Without one, the weapon flags keep their Inspector values
            // and no refresh or cycle happens here.
            if (FindObjectOfType<InventorySystem>())
            {
                Inventory = FindObjectOfType<InventorySystem>();
                RefreshWeaponChecks();
            }
            Col_Check = true;
            Stealth_Chk = false;
            changingMaterials();

            // The NavMeshAgent is switched on half a second after Start by Active_NAgent.
            StartCoroutine(Active_NAgent());
        }
        /// <summary>
        /// Waits 0.5 s, enables the NavMeshAgent, and on LevelNo 0 enters stealth mode
        /// automatically. It needs Game_Controller.Instance to exist by then.
        /// </summary>
        IEnumerator Active_NAgent()
        {
            yield return new WaitForSeconds(0.5f);
            gameObject.GetComponent<NavMeshAgent>().enabled = true;
            if (Game_Controller.Instance.LevelNo == 0)
            {
                Player_StealthMode();
            }
        }
        //
        

        void FixedUpdate()
        {
            //Blend Anims
            PlayerLastState_Var = Mathf.Lerp(PlayerLastState_Var, PlayerCurrentState_Var, (7.5f * Time.fixedDeltaTime));
            // The lerp above uses a factor of 7.5 × fixedDeltaTime: with a 0.02 s step that is
            // 0.15, so going from 0.5 toward 1 gives 0.575 on the first step. The smoothed value
            // is then pushed to all blend trees.
            AllBlendTrees_ValueChanger(PlayerLastState_Var);
        // The stealth target is taken from the Indicator on every step, replacing any earlier one.
        if (Indicator.Instance != null)
        {
            Stealth_Aim = Indicator.Instance.Target;
        }
        //
        if (Stealth_Aim!=null)
        {
            // D is the straight-line distance to the target, used both for showing the stealth
            // button and for the approach.
            float D = Vector3.Distance(gameObject.transform.position, Stealth_Aim.transform.position);
            // The stealth button shows only within 3 units of a target that is not alerted and not
            // already a Victim, while stealth mode is on.
            if(D<3 && !Stealth_Aim.GetComponent<Enemy_Behaviour>().Alert_Chk && StealthMode_check && !Stealth_Aim.GetComponent<Enemy_Behaviour>().Victim)
            {
                Stealth_Btn.SetActive(true);
            }
            else
            {
                Stealth_Btn.SetActive(false);
            }
            // During a takedown, while farther than 0.75 units the player faces the target and
            // moves forward 2.5 units per second. Time.deltaTime inside FixedUpdate equals the
            // fixed step. The target is marked as Victim throughout.
            if (Stealth_Chk && !Stealth_Aim.GetComponent<Enemy_Behaviour>().Alert_Chk)
            {
                if (D>0.75f)
                {
                    transform.LookAt(Stealth_Aim.transform.position);
                    transform.Translate(Vector3.forward * 1 * 2.5f * Time.deltaTime);
                    Player_Walk();
                    Stealth_Aim.GetComponent<Enemy_Behaviour>().Victim = true;  
                }
                else
                {
                    // Once makes the kill trigger, the enemy's assassination call and the agent
                    // shutdown happen a single time per takedown.
                    if (Once)
                    {
                        Player_Anim.SetTrigger("StealthKill");
                        Stealth_Aim.GetComponent<EnemyCommonBehaviour>().Stealth_Assasinaiton();
                        Stealth_Aim.GetComponent<EnemyCommonBehaviour>().StopAllCoroutines();
                        // The agent stays off until StopStealth_Attack enables it again.
                        gameObject.GetComponent<NavMeshAgent>().enabled = false;

                        Once = false;
                    }
                }
            }
            else if (!Alert_StealthChk && Stealth_Chk)
            {
                // The target became alerted mid-takedown. Alert_StealthChk stops the abort from
                // repeating each step until the next Stealth_Attack.
                Alert_StealthChk = true;
                StopStealth_Attack();
            }
        }
        }

    /// <summary>
    /// Moves the player onto the target's Stealth_Pos and parents it to that object's parent, so
    /// the player follows it. It also hides UI buttons, the enemy's Canvas and Enemy_E, and
    /// disables the player's capsule collider. Stealth_Aim must be set.
    /// </summary>
    public void ReachEnemy()
    {
        Play_Sound(PlayerSounds[7]);
        // FindGameObjectsWithTag returns only active objects, so the saved list holds exactly the
        // buttons hidden here, which StopStealth_Attack shows again.
        Cam_Btns = GameObject.FindGameObjectsWithTag("Buttons");
        for(int i=0;i<=Cam_Btns.Length-1;i++)
        {
            Cam_Btns[i].SetActive(false);
        }
        Stealth_Aim.GetComponent<Enemy_Behaviour>().Canvas.SetActive(false);
        Stealth_Aim.GetComponent<Enemy_Behaviour>().Enemy_E.SetActive(false);
        gameObject.transform.parent = Stealth_Aim.GetComponent<EnemyCommonBehaviour>().Stealth_Pos.transform.parent;
        gameObject.transform.position = Stealth_Aim.GetComponent<EnemyCommonBehaviour>().Stealth_Pos.transform.position;
        gameObject.transform.rotation = Stealth_Aim.GetComponent<EnemyCommonBehaviour>().Stealth_Pos.transform.rotation;
        gameObject.GetComponent<CapsuleCollider>().enabled = false;
    }
    /// <summary>
    /// Steps through a fixed order: Unarmed → Knife_Or_Rod → Pistol → Rifle → Unarmed. Each step
    /// falls back to Unarmed when the next weapon is unavailable. From Unarmed without the knife it
    /// stays Unarmed, even if a pistol or rifle is available.
    /// </summary>
    public void WeaponChange_Btn()
        {
            TurnOff_Weapon();
            
            switch (PlayerState)
            {
                case State.Unarmed:
                    if (KnifeORROD_Check)
                    {
                        PlayerState = State.Knife_Or_Rod;
                        Player_Anim.SetFloat("Blend", 0.25f);
                        Knife.SetActive(true);
                    }
                    
                    break;
                case State.Knife_Or_Rod:
                    if (Pistol_Check)
                    {
                        PlayerState = State.Pistol;
                        Player_Anim.SetFloat("Blend", 0.5f);
                        Pistol.SetActive(true);
                    }
                    else
                    {
                        PlayerState = State.Unarmed;
                        Player_Anim.SetFloat("Blend", 0);
                    }
                    break;
                case State.Pistol:
                    if (Rifle_Check)
                    {
                        PlayerState = State.Rifle;
                        Player_Anim.SetFloat("Blend", 0.75f);
                        Weapons[WeaponNo].SetActive(true);
                    }
                    else
                    {
                        PlayerState = State.Unarmed;
                        Player_Anim.SetFloat("Blend", 0);
                    }
                    break;
                case State.Rifle:
                    PlayerState = State.Unarmed;
                    Player_Anim.SetFloat("Blend", 0);
                    break;
            }

            // The chosen Blend is stored in BlendValue so release and Prone_Up restore it.
            BlendValue = Player_Anim.GetFloat("Blend");
        }

        /// <summary>
        /// Hides the knife, pistol and the rifle model at the current WeaponNo, hides the taser
        /// mesh, and disables the taser collider through EndTaser.
        /// </summary>
        void TurnOff_Weapon()
        {
            Knife.SetActive(false);
            Pistol.SetActive(false);
            // Only the model at the current WeaponNo is hidden, so WeaponNo should match the model
            // that was shown.
            Weapons[WeaponNo].SetActive(false);

            Taser.GetComponent<MeshRenderer>().enabled = false;
            EndTaser();
        }

        /// <summary>
        /// Switches the on/off buttons, sets StealthMode_check, hides every stealth-tagged button
        /// and weapon model, and sets Blend to 1. PlayerState and BlendValue are left as they were.
        /// </summary>
        public void Player_StealthMode()
        {
            StealthMode_Btn.SetActive(false);
            StealthModeoff_Btn.SetActive(true);
            StealthMode_check = true;
            //
            Game_Controller.Instance.forLeftIndicator(false);
            // If already crouched, marks the "IndicatorPoint" key "Done" and hides the indicator.
            // PlayerBehaviour_OnBtn takes the same step when crouching in stealth mode, so it
            // happens whichever comes first.
            if (Crouch_Check)
            {
                if (PlayerPrefs.GetString("IndicatorPoint")!="Done")
                {
                    PlayerPrefs.SetString("IndicatorPoint","Done");
                }
                Game_Controller.Instance.forIndicator(false);
            }
            //

            Player_Anim.SetFloat("Blend", 1);
            foreach (GameObject G in Stealth_Btns)
            {
                G.SetActive(false);
            }
            TurnOff_Weapon();
            Game_Controller.Instance.TurnOffAction(false);
            //

        }
        /// <summary>
        /// Undoes Player_StealthMode: restores the buttons, clears StealthMode_check, sets Unarmed
        /// with Blend 0, and tells Game_Controller to turn actions back on.
        /// </summary>
        public void Turn_off_stealthMode()
        {
            StealthMode_Btn.SetActive(true);
            StealthModeoff_Btn.SetActive(false);
            StealthMode_check = false;
            //

            PlayerState = State.Unarmed;
            Player_Anim.SetFloat("Blend", 0);
            foreach (GameObject G in Stealth_Btns)
            {
                G.SetActive(true);
            }
            Game_Controller.Instance.TurnOffAction(true);
        }

        /// <summary>
        /// Handles UI buttons by name. Crouch toggles between Crouch (target 0.25) and Idle (0.5).
        /// Prone_Down and Prone_Up flip the two prone Animator bools. Attack, gated by
        /// Allow_BtnPress, enables a hitbox or aims, sets the matching shoot bool and alerts nearby
        /// enemies. An unknown name matches no case but still sets Btn_PressedChk.
        /// </summary>
        public void PlayerBehaviour_OnBtn(string Btn)
        {
            switch (Btn)
            {
                //Movement
                case "Crouch":
                    if (!Crouch_Check)
                    {
                        PlayerBehaviour = Behaviour.Crouch;
                        PlayerCurrentState_Var = 0.25f;
                        Crouch_Check = true;
                        // The right-side indicator is hidden on the first crouch whether or not
                        // stealth mode is on.
                        Game_Controller.Instance.forRightIndicator(false);
                        if (StealthMode_check)
                        {
                            //

                            if (PlayerPrefs.GetString("IndicatorPoint") != "Done")
                            {
                                PlayerPrefs.SetString("IndicatorPoint", "Done");
                            }
                            Game_Controller.Instance.forIndicator(false);
                        //

                    }
                    }
                    else
                    {
                        PlayerBehaviour = Behaviour.Idle;
                        PlayerCurrentState_Var = 0.5f;
                        Crouch_Check = false;
                    }

                    break;

                case "Prone_Down":
                    Crawl_Check = true;
                    Player_Anim.SetBool("Prone_Crouch", false);
                    Player_Anim.SetBool("Crouch_Prone", true);
                    Player_Anim.SetFloat("Blend", 1);
                    break;

                case "Prone_Up":
                    Crawl_Check = false;
                    Player_Anim.SetBool("Crouch_Prone", false);
                    Player_Anim.SetBool("Prone_Crouch", true);
                    // Standing up from prone restores the weapon Blend saved at the last weapon
                    // change.
                    Player_Anim.SetFloat("Blend", BlendValue);
                    break;
                //

                //Attack
                case "Attack":
                    if (Allow_BtnPress)
                    {
                        switch (PlayerState)
                        {
                            case State.Unarmed:
                                Hand1.GetComponent<BoxCollider>().enabled = true;
                                Player_Anim.SetBool("Punch", true);
                                // Alert radii grow with weapon noise: punch 6, melee 7, pistol 8,
                                // rifle 9. The taser alerts no one.
                                Alert_Enemy(6);
                                break;
                            case State.Knife_Or_Rod:
                                Knife.GetComponent<BoxCollider>().enabled = true;
                                Player_Anim.SetBool("Rod_Knife_Attack", true);
                                Alert_Enemy(7);
                                break;
                            case State.Taser:
                                Taser.GetComponent<BoxCollider>().enabled = true;
                            Player_Anim.SetBool("TaserShoot", true);
                                Aim_Target();
                                break;
                            case State.Pistol:
                                Player_Anim.SetBool("PistolShoot", true);
                                Aim_Target();
                                Alert_Enemy(8);
                                break;
                            case State.Rifle:
                                // Turns toward the nearest enemy or dog before the rifle animation
                                // starts.
                                Aim_Target();
                                // A faster Animator speed gives a faster fire rate: WeaponNo 0 →
                                // 2, 1 → 6, 2 → 7. Release resets the speed to 1.
                                switch (WeaponNo)
                                {
                                    case 0:
                                        Player_Anim.speed = 2;
                                        break;
                                    case 1:
                                        Player_Anim.speed = 6;
                                        break;
                                    case 2:
                                        Player_Anim.speed = 7;
                                        break;
                                }
                                Player_Anim.SetBool("RifleShoot", true);
                                Alert_Enemy(9);
                                break;
                        }
                        Player_Anim.SetTrigger("Attack");
                    // Attack clears the flag here, but the check after the switch sets it true
                    // again, so it ends true.
                    Btn_PressedChk = false;
                    }
                    break;
                //
                case "Kick":
                    break;
            }
            // Crouch is the only button that leaves Btn_PressedChk unchanged.
            if (Btn != "Crouch")
            {
                Btn_PressedChk = true;
            }
        }
        //

        public void NightVisionActive_Btn()
        {
            Laser_switch = GameObject.FindGameObjectWithTag("LaserSwitch");
            
            if (NVA_chk == 0)
            {
                NVA_chk = 1;
                PlayerCam.GetComponent<ScreenOverlay>().enabled = true;
            }
            else
            {
                NVA_chk = 0;
                PlayerCam.GetComponent<ScreenOverlay>().enabled = false;
            }

            if(Laser_switch)
            {
                ActiveLasers();
            }
        }

        /// <summary>
        /// Shows lasers while night vision is on and hides them when it is off. This covers the
        /// switch's child renderers and capsule collider, the LineRenderer on each "Laser"-tagged
        /// object and, on level 4, the "arrow1" renderer. Laser_switch needs a child
        /// CapsuleCollider, and each laser object needs a LineRenderer.
        /// </summary>
        void ActiveLasers()
        {
            CapsuleCollider C;
            MeshRenderer[] M = Laser_switch.GetComponentsInChildren<MeshRenderer>();
            C = Laser_switch.GetComponentInChildren<CapsuleCollider>();
            GameObject[] Ls = GameObject.FindGameObjectsWithTag("Laser");

            if (NVA_chk == 1)
            {
                C.enabled = true;
            foreach (MeshRenderer R in M)
                {
                R.enabled = true;
                }
            foreach (GameObject G in Ls)
                {
                    G.GetComponent<LineRenderer>().enabled = true;
                }
            if(Game_Controller.Instance.LevelNo == 4)
            {
                A = GameObject.Find("arrow1");
                A.GetComponent<MeshRenderer>().enabled = true;
            }
            }
            else
            {
            C.GetComponent<CapsuleCollider>().enabled = false;
            C.enabled = false;
            foreach (MeshRenderer R in M)
                {
                R.enabled = false;
                }
            foreach (GameObject G in Ls)
                {
                    G.GetComponent<LineRenderer>().enabled = false;
                }
            if (Game_Controller.Instance.LevelNo == 4)
            {
                // Uses the arrow found when the lasers were last shown; it is not looked up again
                // here.
                A.GetComponent<MeshRenderer>().enabled = false;
            }
            }
        }

        /// <summary>
        /// Picks the nearest "Enemy" or "Dog" among colliders within 5 units; the starting Distance
        /// of 10 lets any first hit qualify. The player turns toward the current best after each
        /// candidate, so it ends facing the closest. Example: hits at 4 then 2 → Aim goes 4 → 2.
        /// Aim is cleared first so no old target remains when nothing is found.
        /// </summary>
        void Aim_Target()
        {
            Aim = null;  
            Collider[] hitEnemiesandDog = Physics.OverlapSphere(gameObject.transform.position, 5f);
            float Distance = 10;

            foreach (Collider hits in hitEnemiesandDog)
            {
            if (hits.gameObject.tag == "Enemy"|| hits.gameObject.tag =="Dog")
                {
                    GameObject SelectedEnemy = hits.gameObject;
                    if (Vector3.Distance(gameObject.transform.position, SelectedEnemy.transform.position) < Distance)
                    {
                        Distance = Vector3.Distance(gameObject.transform.position, SelectedEnemy.transform.position);
                        Aim = SelectedEnemy;
                    }
                    gameObject.transform.LookAt(Aim.transform.position);
                }
            }
        }
    /// <summary>
    /// Same nearest-target search as Aim_Target, limited to the "Enemy" tag.
    /// </summary>
    void Aim_AssinationTarget()
    {
        Aim = null;
        Collider[] hitEnemiesandDog = Physics.OverlapSphere(gameObject.transform.position, 5f);
        float Distance = 10;

        foreach (Collider hits in hitEnemiesandDog)
        {
            if (hits.gameObject.tag == "Enemy")
            {
                GameObject SelectedEnemy = hits.gameObject;
                if (Vector3.Distance(gameObject.transform.position, SelectedEnemy.transform.position) < Distance)
                {
                    Distance = Vector3.Distance(gameObject.transform.position, SelectedEnemy.transform.position);
                    Aim = SelectedEnemy;
                }
                gameObject.transform.LookAt(Aim.transform.position);
            }
        }
    }

    /// <summary>
    /// Collects colliders within radius R and alerts matching enemies through Alerting_Enemy. R is
    /// stored so the distance check there uses the same radius.
    /// </summary>
    public void Alert_Enemy(int R)
        {
            Cols = Physics.OverlapSphere(gameObject.transform.position, R);
            Dis_PVE = R;
            Alerting_Enemy();
        }

        void Alerting_Enemy()
        {
            foreach(Collider Col in Cols)
            {
                // OverlapSphere includes colliders whose bounds touch the sphere, so this also
                // requires the enemy's own position to be within the radius. Already alerted
                // enemies are skipped.
                if (Col.gameObject.GetComponent<Enemy_Behaviour>() != null && !Col.gameObject.GetComponent<Enemy_Behaviour>().Alert_Chk && Vector3.Distance(Col.gameObject.transform.position, gameObject.transform.position) <= Dis_PVE)
                {
                    Col.gameObject.GetComponent<Enemy_Behaviour>().Alert();
                }
            }
        }
    #region PlayerMovement

    /// <summary>
    /// IDLE
    /// </summary>
    public void Player_Idle()
        {
            // While prone, idle only ends the crawl animation. Otherwise the target returns to 0.5
            // standing or 0.25 crouched.
            if (!Crawl_Check)
            {
                switch (PlayerBehaviour)
                {
                    case Behaviour.Idle:
                        PlayerCurrentState_Var = 0.5f;
                        break;
                    case Behaviour.Crouch:
                        PlayerCurrentState_Var = 0.25f;
                        break;
                }
            }
            else
            {
                Player_Anim.SetBool("Crawl", false);
            }
        }

        //
        /// <summary>
        /// Walk
        /// </summary>
        public void Player_Walk()
        {
            // Walking targets 0.75 when standing and 0 when crouched.
            switch (PlayerBehaviour)
            {
                case Behaviour.Idle:
                    PlayerCurrentState_Var = 0.75f;
                    break;
                case Behaviour.Crouch:
                    PlayerCurrentState_Var = 0;
                    break;

            }
        }
        //
        /// <summary>
        /// Crawl
        /// </summary>
        public void Player_Crawl()
        {
            // Blend 1 is the same value prone and stealth mode use.
            Player_Anim.SetBool("Crawl", true);
            Player_Anim.SetFloat("Blend", 1);
        }
        //

        //
        /// <summary>
        /// Run
        /// </summary>
        public void Player_Run()
        {
            // Running targets 1 when standing. When crouched it uses 0, the same as a crouched
            // walk.
            switch (PlayerBehaviour)
            {
                case Behaviour.Idle:
                    PlayerCurrentState_Var = 1;
                    break;
                case Behaviour.Crouch:
                    PlayerCurrentState_Var = 0;
                    break;
            }
        }
        //
        #endregion

    #region PlayerActions


    /// <summary>
    /// Weapon PickUp
    /// </summary>
    /// <param name="Weapon"></param>
    public void Weapon_Picked(string Weapon)
        {
            // Sets an availability flag by pickup name and ignores unknown names. It does not add
            // to myWeaponCheck, so only WeaponChange_Btn, which reads the flags directly, sees the
            // change before the next refresh.
            switch (Weapon)
            {
                case "Knife_Rod":
                    KnifeORROD_Check = true;
                    break;
                case "Pistol":
                    Pistol_Check = true;
                    break;
                case "Rifle":
                    Rifle_Check = true;
                    break;
            }
        }

        //
        /// <summary>
        /// Btn Released
        /// </summary>
        public void PlayerBehaviour_OnBtnReleased()
        {
            // When presses are allowed, resets the locomotion target for the current posture and
            // clears every attack bool and crawl. It also restores the weapon Blend, resets the
            // Animator speed changed by rifle fire, and disables both hand hitboxes. The taser
            // collider is always disabled, and further presses are blocked until AllowBtn_Press
            // runs.
            if (Allow_BtnPress)
            {
                switch (PlayerBehaviour)
                {
                    // These cases keep the same behaviour and only reset the target: 0.5 standing,
                    // 0.25 crouched.
                    case Behaviour.Idle:
                        PlayerBehaviour = Behaviour.Idle;
                        PlayerCurrentState_Var = 0.5f;
                        break;
                    case Behaviour.Crouch:
                        PlayerBehaviour = Behaviour.Crouch;
                        PlayerCurrentState_Var = 0.25f;
                        break;
                }

                Player_Anim.SetBool("Crawl", false);
                Player_Anim.SetBool("Punch", false);
                Player_Anim.SetBool("Rod_Knife_Attack", false);
                Player_Anim.SetBool("PistolShoot", false);
                Player_Anim.SetBool("RifleShoot", false);

            Player_Anim.SetBool("TaserShoot", false);

                Player_Anim.SetFloat("Blend", BlendValue);
                Player_Anim.speed = 1;

                Hand1.GetComponent<BoxCollider>().enabled = false;
                Hand2.GetComponent<BoxCollider>().enabled = false;
            }

        EndTaser();

            Btn_PressedChk = false;
            // A short lockout stops a release from being followed at once by another press before
            // the state settles.
            Allow_BtnPress = false;
            StartCoroutine(AllowBtn_Press());
        }

        //
        IEnumerator AllowBtn_Press()
        {
            // 0.025 s lockout after each release.
            yield return new WaitForSeconds(0.025f);
            Allow_BtnPress = true;
        }


    //

    void AllBlendTrees_ValueChanger(float Val)
        {
            // The same smoothed value goes to all five blend-tree parameters, so the active tree
            // stays in step when the weapon changes.
            Player_Anim.SetFloat("Unarmed", Val);
            Player_Anim.SetFloat("Knife", Val);
            Player_Anim.SetFloat("Pistol", Val);
            Player_Anim.SetFloat("Rifle", Val);
            Player_Anim.SetFloat("Stealth", Val);
        }





        //
    #endregion

    #region OnEvents
    //TASER
    public void StartTaser()
    {
        // StartTaser enables the taser's hit collider and EndTaser disables it. TurnOff_Weapon and
        // button release also call EndTaser.
        Taser.GetComponent<BoxCollider>().enabled = true;
    }
    public void EndTaser()
    {
        Taser.GetComponent<BoxCollider>().enabled = false;
    }

    //Rifle
    public void StartFlash()
        {
            // For the pistol or rifle, plays the muzzle effect, spawns a Bullet at Bullet_FirePos
            // with the player's current rotation, names it and sets its type, then calls
            // Aim_Target. Rifle WeaponNo 0, 1 and 2 give RifleBullet, SMGBullet and
            // MachineGunBullet. Other states do nothing.
            switch (PlayerState)
            {
                case State.Pistol:
                    Pistol_Muzzle.SetActive(true);
                    Pistol_Muzzle.GetComponent<ParticleSystem>().Play();
                    B = Instantiate(Bullet, Bullet_FirePos.transform.position, gameObject.transform.rotation);
                    B.name = "BulletPistol";
                    B.GetComponent<Bullet_Move>().BT = Bullet_Move.BulletType.PistolBullet;
                    Play_Sound(PlayerSounds[4]);
                Aim_Target();
                    break;
                case State.Rifle:
                    Muzzles[WeaponNo].SetActive(true);
                    Muzzles[WeaponNo].GetComponent<ParticleSystem>().Play();
                    B = Instantiate(Bullet, Bullet_FirePos.transform.position, gameObject.transform.rotation);
                    B.name = "BulletRifle";
                Aim_Target();
                switch (WeaponNo)
                    {
                        case 0:
                            B.GetComponent<Bullet_Move>().BT = Bullet_Move.BulletType.RifleBullet;
                            Play_Sound(PlayerSounds[5]);
                            break;
                        case 1:
                            B.GetComponent<Bullet_Move>().BT = Bullet_Move.BulletType.SMGBullet;
                            break;
                        case 2:
                            B.GetComponent<Bullet_Move>().BT = Bullet_Move.BulletType.MachineGunBullet;
                            break;
                    }
                    break;

            }

        }
        /// <summary>
        /// Stops and hides the muzzle effect that StartFlash started for the current state.
        /// </summary>
        public void EndFlash()
        {
            switch (PlayerState)
            {
                case State.Pistol:
                    Pistol_Muzzle.GetComponent<ParticleSystem>().Stop();
                    Pistol_Muzzle.SetActive(false);
                    break;
                case State.Rifle:
                    Muzzles[WeaponNo].GetComponent<ParticleSystem>().Stop();
                    Muzzles[WeaponNo].SetActive(false);
                    break;
            }
        }
        //
        #endregion

        #region CharacterHit

        /// <summary>
        /// Hit
        /// </summary>
        public void Hit()
        {
            // Plays the blood effect, marks a press as active, and starts the 1 s recovery. It is
            // started by name so OnCollisionEnter can cancel a pending one with
            // StopCoroutine("Remove_HitEffects").
            BloodEffect.GetComponent<ParticleSystem>().Play();
            Btn_PressedChk = true;
            StartCoroutine("Remove_HitEffects");
        }

        /// <summary>
        /// Damage comes from enemy hands or a "Bar" whose root is tagged Enemy, a wolf head whose
        /// root is tagged Dog (both only while Col_Check holds), or any "EnemyBullet". The hitting
        /// object's sphere or box collider and the contacted collider are disabled so one contact
        /// counts once. Pickups are objects tagged "DO", identified by clone name.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            if ((((collision.gameObject.name == "mixamorig:RightHand") || collision.gameObject.name == "mixamorig:LeftHand" || collision.gameObject.name == "Bar") && collision.gameObject.transform.root.tag == "Enemy" && Col_Check)
               || (collision.gameObject.name == "STANDARD_WOLF_ Head" && collision.gameObject.transform.root.tag == "Dog" && Col_Check) || collision.gameObject.name =="EnemyBullet")
            {
            if(collision.gameObject.name =="EnemyBullet")
            {
                collision.gameObject.GetComponent<SphereCollider>().enabled = false;
            }
            else
            {
                collision.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
                // Cancels the pending recovery so the 1 s window restarts from this hit.
                StopCoroutine("Remove_HitEffects");
                Hit();
                switch (collision.gameObject.name)
                {
                    case "mixamorig:RightHand": case "mixamorig:LeftHand":
                        // Damage per source: hand 3, bar 5, wolf head 4, enemy bullet 6.5.
                        Damage(3f);
                        Kill_Colliders(collision);
                        break;
                    case "Bar":
                        Damage(5f);
                       Kill_Colliders(collision);
                        break;
                    case "STANDARD_WOLF_ Head":
                        Damage(4f);
                        Kill_Colliders(collision);
                        break;
                    case "EnemyBullet":
                        Damage(6.5f);
                        Kill_Colliders(collision);
                        break;
                }
            if (Stealth_Chk)
            {
                // A hit from anything other than the takedown target aborts the takedown.
                if(collision.gameObject.transform.root.gameObject != Stealth_Aim && collision.gameObject != Stealth_Aim)
                {
                    StopStealth_Attack();
                }
            }
            }
            //Do
            if (collision.gameObject.tag == "DO")
            {
                // The "Weapon" key holds the best weapon tier collected: 1 bar, 2 pistol, 3 rifle.
                // A bar counts only below tier 2 and a pistol only below tier 3; a rifle always
                // counts. Example: with Weapon = 2, touching a Bar changes nothing. Every "DO"
                // object, listed or not, plays the pickup sound and is destroyed.
                switch (collision.gameObject.name)
                {
                    case "Bar(Clone)":
                        if (PlayerPrefs.GetInt("Weapon")<2)
                        {
                        if (PlayerPrefs.GetInt("Weapon") < 2)
                        {
                            Game_Controller.Instance.Pk_Msg.SetActive(true);
                            StartCoroutine(Hide_Msg());
                        }
                        PlayerPrefs.SetInt("WeaponPicked", 1);
                         Game_Controller.Instance.WC_Btn.SetActive(true);
                        PlayerPrefs.SetInt("Weapon", 1);
                        KnifeORROD_Check = true;
                        }
                        
                        break;
                    case "Pistol(Clone)":
                    if (PlayerPrefs.GetInt("Weapon") < 3)
                    {
                        PlayerPrefs.SetInt("Weapon", 2);
                        Pistol_Check = true;
                    }
                        break;
                    case "Rifle(Clone)":
                    PlayerPrefs.SetInt("Weapon", 3);
                    Rifle_Check = true;
                        break;
                    case "Key(Clone)":
                        Game_Controller.Instance.Level_Complete();
                        break;
                    case "Money(Clone)":
                        // Each money pickup adds 100 to the stored "total_cash" before
                        // Game_Controller is notified.
                        PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash")+100);
                        Game_Controller.Instance.Cash_Picked();
                        break;
                case "HealthBox(Clone)":
                    HealthValue = 100;
                    if (HealthValue>0)
                    {
                        Game_Controller.Instance.Count_Health(HealthValue);
                    }
                    break;
                }
                Play_Sound(PlayerSounds[6]);
                Destroy(collision.gameObject);
            }
        }
    //

    void Kill_Colliders(Collision collision)
        {
            // collision.collider is the collider of the other object in the contact, so its
            // collider stops producing further hits.
            collision.collider.enabled = false;
            Col_Check = true;
        }


    /// <summary>
    /// Hides the pickup message 1.5 s after a bar pickup shows it.
    /// </summary>
    IEnumerator Hide_Msg()
        {
            yield return new WaitForSeconds(1.5f);
            Game_Controller.Instance.Pk_Msg.SetActive(false);
        }

        private void OnCollisionExit(Collision collision)
        {
            // Leaving contact with an enemy-rooted hand, bar or wolf head sets Col_Check true.
            if (collision.gameObject.name == "mixamorig:RightHand" || collision.gameObject.name == "STANDARD_WOLF_ Head" || collision.gameObject.name == "mixamorig:LeftHand" || collision.gameObject.name == "Bar")
            {
                if (collision.gameObject.transform.root.tag == "Enemy")
                {
                    Col_Check = true;
                }

            }
        }
        //
        /// <summary>
        /// Damage
        /// </summary>
        /// <param name="D"></param>
        public void Damage(float D)
        {
            // A hit that would bring health to 0 or below is lethal. Health is clamped to 0 and
            // reported, controls are hidden, all coroutines on this component stop, the collider
            // is disabled, and death and game over follow. Example: 5 health and 6.5 damage → 0,
            // death; 100 and 3 → 97 with a hurt sound.
            if (HealthValue - D <= 0)
            {
                HealthValue = 0;
                Game_Controller.Instance.Count_Health(HealthValue);
                Controller_UI.SetActive(false);
                StopAllCoroutines();
                gameObject.GetComponent<CapsuleCollider>().enabled = false;
                Play_Sound(PlayerSounds[0]);
                Player_Anim.SetTrigger("Death");
                Game_Controller.Instance.Level_GameOver("ENEMY");
            }
            else
            {
                Play_Sound(PlayerSounds[1]);
                Player_Anim.SetTrigger("Hit");
                HealthValue -= D;
                Game_Controller.Instance.Count_Health(HealthValue);
            }

        }
        //

        //
        IEnumerator Remove_HitEffects()
        {
            // One second after the last hit, triggers "Go" and reopens button input.
            yield return new WaitForSeconds(1);
            Player_Anim.SetTrigger("Go");
            Allow_BtnPress = true;
            Btn_PressedChk = false;
        }
        //

        #endregion

        #region Double_Effect

        public void Weapon_Active()
        {
            // Enables the second hand's or the knife's hitbox with its swing sound, then turns
            // toward the nearest target in every state.
            switch (PlayerState)
            {
                case State.Unarmed:
                    Hand2.GetComponent<BoxCollider>().enabled = true;
                    Play_Sound(PlayerSounds[3]);
                    break;
                case State.Knife_Or_Rod:
                    Knife.GetComponent<BoxCollider>().enabled = true;
                    Play_Sound(PlayerSounds[2]);
                    break;
            }
        Aim_Target();

        }

        /// <summary>
        /// Matches the unarmed and melee states but changes nothing in either.
        /// </summary>
        public void Weapon_Disactive()
        {
            switch (PlayerState)
            {
                case State.Unarmed:
                    break;
                case State.Knife_Or_Rod:
                    break;
            }
        }

        /// <summary>
        /// Disables the melee hitboxes for the current state: both hands when unarmed, the knife
        /// when Knife_Or_Rod.
        /// </summary>
        public void Weapon_Disactive2()
        {
            switch (PlayerState)
            {
                case State.Unarmed:
                    Hand1.GetComponent<BoxCollider>().enabled = false;
                    Hand2.GetComponent<BoxCollider>().enabled = false;
                    break;
                case State.Knife_Or_Rod:
                    Knife.GetComponent<BoxCollider>().enabled = false;
                    break;
            }
        }

        #endregion

        #region PlayerSounds

        /// <summary>
        /// Plays the clip as a one-shot on this object's AudioSource only while
        /// Constants.isSoundOn() is true.
        /// </summary>
        public void Play_Sound(AudioClip S)
        {
            if (Constants.isSoundOn())
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(S);
            }
        }

        #endregion

        #region GameStatus

        /// <summary>
        /// Revives the player at 50 health: shows the controls again, re-enables the capsule
        /// collider and triggers "Return".
        /// </summary>
        public void Return_Back_toLife()
        {
            Controller_UI.SetActive(true);
            HealthValue = 50;
            gameObject.GetComponent<CapsuleCollider>().enabled = true;
            Player_Anim.SetTrigger("Return");
        }

        /// <summary>
        /// Starts a takedown when none is running. Only a target that is not alerted sets
        /// Stealth_Chk, disables the agent and turns off the hitboxes. Once and Alert_StealthChk
        /// are reset and the weapons hidden either way. FixedUpdate then drives the approach and
        /// the kill.
        /// </summary>
        public void Stealth_Attack()
        {
            if (!Stealth_Chk)
            {
                if (Stealth_Aim != null && !Stealth_Aim.GetComponent<Enemy_Behaviour>().Alert_Chk)
                {
                    Stealth_Chk = true;
                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    Weapon_Disactive2();
                }
                Alert_StealthChk = false;
                Once = true;
                TurnOff_Weapon();
            }
        }

        /// <summary>
        /// Ends a takedown: re-enables the agent, unparents the player, re-enables the collider,
        /// returns to the idle target, and shows again the buttons ReachEnemy hid.
        /// </summary>
        public void StopStealth_Attack()
        {
            gameObject.GetComponent<NavMeshAgent>().enabled = true;
            gameObject.transform.parent = null;
            gameObject.GetComponent<CapsuleCollider>().enabled = true;
            Player_Idle();
            Stealth_Chk = false;
            Canvas_Btn_chk = false;
            for (int i = 0; i <= Cam_Btns.Length - 1; i++)
            {
                Cam_Btns[i].SetActive(true);
            }
        }


        #endregion
    }
