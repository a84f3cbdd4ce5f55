/*
 * Drives one enemy's patrol, detection, chase, attack and hit reactions on top of
 * EnemyCommonBehaviour. Start chooses between patrolling and standing idle, and sets the weapon,
 * attack name, timing and animator blend from EnemyType. Each frame, Update uses the player's
 * distance, the Player_Controller val reading and stealth mode to raise an alert. Once alerted, it
 * steers the NavMeshAgent at the player and switches between attacking and running at
 * Enemys_Distance. Collision callbacks apply damage by the hitting object's name, briefly stop the
 * agent and use Col_Check to gate repeated melee hits.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Behaviour : EnemyCommonBehaviour{
		
		/// <summary>
		/// Walk2D starts the enemy patrolling from destination 0 with the Alert trigger set, while
		/// Idle holds the agent at speed 0 until alerted.
		/// </summary>
		public enum Enemy_StartState{Idle,Walk2D};
		public Enemy_StartState StartState;
		
		public bool Back;
		public bool Col_Check;
		public Sprite Map_Marker;
		/// <summary>
		/// Keeps the early-level game over in EnemyAttack from firing more than once for this
		/// enemy.
		/// </summary>
		bool First_TimeAttack;
		
		void Start ()
		{
				Enemy_Anim = GetComponent<Animator>();
				Player = GameObject.Find("Player");
				EnemyNav = GetComponent<NavMeshAgent>();
			
				if(StartState == Enemy_StartState.Walk2D){
			
					Enemy_Anim.SetTrigger("Alert");
					Des_No = 0;
					Enemy_CurrentState = Enemy_Behavior.Idle_Walk;
				}
				else{
					EnemyNav.speed = 0;
				}
				EnemyHealth = 100;
				Col_Check = true;
		
				// Blend rises by 0.25 per weapon type, from 0 unarmed to 0.75 rifle, to pick the
				// animation set; Rifle shows the Weapon_No entry of the Rifle array.
				switch (EnemyType){
				
				case State.Unarmed :
					Attack_Time = 1.25f;
					Enemy_Attack = "Punch";
					Enemy_Anim.SetFloat("Blend", 0);
					break;
				case State.Knife_Or_Rod :
					Knife_Bat.SetActive(true);
					Attack_Time = 1.0f;
					Enemy_Attack = "BatAttack";
					Enemy_Anim.SetFloat("Blend", 0.25f);
					break;
				case State.Pistol :
					Pistol.SetActive(true);
					Attack_Time = 1.75f;
					Enemy_Attack = "PistolFire";
					Enemy_Anim.SetFloat("Blend", 0.5f);
					break;
				case State.Rifle :
					Rifle[Weapon_No].SetActive(true);
					Attack_Time = 1.75f;
					Enemy_Attack = "RifleFire";
					Enemy_Anim.SetFloat("Blend", 0.75f);
					break;
				}
				
				if(name == "PatrolOfficer"){
					GetComponent<MapMarker>().markerSprite = Map_Marker;
				}
		}
		
		IEnumerator Alert_Me()
		{
				yield return new WaitForSeconds(0.25f);
				Alert();
		}
		
		
		void Update () 
		{
				if(Player.gameObject != null)
				{
					if(!First_Enemy)
					{
						if((Enemy_CurrentState != Enemy_Behavior.Alert)&&
				  		 (Enemy_CurrentState != Enemy_Behavior.Running)&& 
				  		 (Enemy_CurrentState != Enemy_Behavior.Attacking))	
						{
					
						// There are two radii: within 3.5 a val above 0.5 alerts, and within 2.5 a
						// val above 0.15 does, the latter only while Enemy_E is null; stealth mode
						// blocks both. For example, val 0.3 goes unnoticed at 3 units but triggers
						// at 2 units.
						if((Vector3.Distance(gameObject.transform.position,Player.transform.position)< 3.5f)
							&& (Player.GetComponent<Player_Controller>().val > 0.5f)&& (!Player.GetComponent<Player_BehaviourController>().StealthMode_check))
						{
							// Cancels a pending StayIdle_Turn, which would otherwise set the state
							// back to Idle_Walk after the alert.
							StopAllCoroutines();
							Alert();
							EnemyCurrentState_Var = 0;
							Enemy_CurrentState = Enemy_Behavior.Alert;
						}
						
						
						
						if((Enemy_E == null)&&(Vector3.Distance(gameObject.transform.position,Player.transform.position)< 2.5f)
							&& (Player.GetComponent<Player_Controller>().val > 0.15f)&& (!Player.GetComponent<Player_BehaviourController>().StealthMode_check))
						{
							StopAllCoroutines();
							Alert();
							EnemyCurrentState_Var = 0;
							Enemy_CurrentState = Enemy_Behavior.Alert;
						}
						
						
						// Setting Idle on arrival keeps the else-if from starting a new
						// StayIdle_Turn every frame while it waits.
						if(StartState == Enemy_StartState.Walk2D)
						{
							if(EnemyNav.isActiveAndEnabled && EnemyNav.remainingDistance > 0.1f)
							{
								EnemyNav.speed = 1;
								EnemyCurrentState_Var = 0.5f;
							}
							else if(Enemy_CurrentState == Enemy_Behavior.Idle_Walk)
							{
								StartCoroutine(StayIdle_Turn());
								Walk_Chk = false;
								Enemy_CurrentState = Enemy_Behavior.Idle;
							}
						}
					}
					}
					
					
			
					if(EnemyNav.isActiveAndEnabled)
					{
				
						if( Enemy_CurrentState == Enemy_Behavior.Alert ||
					  		Enemy_CurrentState == Enemy_Behavior.Running || 
					  		Enemy_CurrentState == Enemy_Behavior.Attacking)
						{
					
							EnemyNav.SetDestination(Player.transform.position);
							gameObject.transform.LookAt(Player.transform.position);
				
							// Distance_Chk flips on each crossing of Enemys_Distance, so
							// EnemyAttack and Enemy_Run run once per crossing rather than every
							// frame.
							if(EnemyNav.remainingDistance < Enemys_Distance)
							{
								if(Distance_Chk)
								{
									EnemyAttack();
									Distance_Chk = false;
								}
							}
							else
							{
								if(!Distance_Chk)
								{
									Enemy_Run();
									EndFlash();
									Distance_Chk = true;
								}
							}
						}
					}
			
					// Reasserts run speed every frame, undoing the speed 0 that bullet and taser
					// hits set.
					if(Enemy_CurrentState == Enemy_Behavior.Running){
						EnemyNav.speed = 3;
						}
			
					if(Back){
						gameObject.transform.Translate(Vector3.back * 1 * Time.deltaTime);
						}
				}
		}
		
		/// <summary>
		/// In levels 2 and below the first attack ends the level via Level_GameOver; the Attack
		/// coroutine then starts in every case.
		/// </summary>
		void EnemyAttack()
		{
			if((Game_Controller.Instance.LevelNo <= 2)&&(!First_TimeAttack))
			{
				Game_Controller.Instance.Level_GameOver("ENEMY");
				First_TimeAttack = true;
			}
			Diactive_AllAnimationBools();
			Enemy_CurrentState = Enemy_Behavior.Attacking;
			StartCoroutine(Attack());
		}
		
		void Enemy_Run()
		{
			// Skipped while Back is set; otherwise StopAllCoroutines also ends a running Attack
			// coroutine before the chase resumes.
			if(!Back){
				StopAllCoroutines();
				Run_Behind_Player();
				Enemy_CurrentState = Enemy_Behavior.Running;
			}
		}
		
		/// <summary>
		/// Only Unarmed and Knife_Or_Rod have melee hit boxes to switch, so ranged types fall
		/// through with no effect; Weapon_Disactive reverses this.
		/// </summary>
		public void Weapon_Active(){
			
			switch(EnemyType){
			case State.Unarmed :
				Hand1.GetComponent<BoxCollider>().enabled = true;
				Hand2.GetComponent<BoxCollider>().enabled = true;
				Play_Sound(EnemySounds[3]);
				break;
			case State.Knife_Or_Rod :
				Knife_Bat.GetComponent<BoxCollider>().enabled = true;
				Play_Sound(EnemySounds[4]);
				break;
			}
		}
		
		public void Weapon_Disactive(){
			switch(EnemyType){
			case State.Unarmed :
				Hand1.GetComponent<BoxCollider>().enabled = false;
				Hand2.GetComponent<BoxCollider>().enabled = false;
				break;
			case State.Knife_Or_Rod :
				Knife_Bat.GetComponent<BoxCollider>().enabled = false;
				break;
			}
		}
		
		void OnCollisionEnter(Collision collision)
		{
			print("blah blah blah...."+collision.gameObject.name);
			// Because && binds tighter than ||, hand, taser and bar hits need a Player root tag
			// and Col_Check, while bullets pass regardless. A left hand passes the filter but has
			// no damage case.
			if((collision.gameObject.name == "mixamorig:RightHand" || 
				collision.gameObject.name == "mixamorig:LeftHand" ||
				collision.gameObject.name == "TaserInHand" || 
				collision.gameObject.name == "Bar")
				&& (collision.gameObject.transform.root.tag =="Player") && Col_Check ||
				(collision.gameObject.name == "BulletPistol" || 
				 collision.gameObject.name == "BulletRifle"))
			{
				
				Col_Check = false;
				
				switch(collision.gameObject.name){
					
				case "mixamorig:RightHand" :
					Enemy_Heatlh(5,"Hand");
					print("Its punch effect to enemy");
					break;
					
				case "Bar" :
					float bat = PlayerPrefs.GetFloat("BaseBall Bat");
					Enemy_Heatlh(bat,"Bar");
					print("BaseBall Bat Damage : "+bat);
					print("Its Baseball bat effect to enemy");
					break;
					
				case "BulletPistol" :
					float Handgun = PlayerPrefs.GetFloat("Handgun Pistol");
					Enemy_Heatlh(Handgun,"Bullet");
					print("Its pistol bullet effect to enemy");
					print("Handgun Pistol Damage : "+Handgun);
					EnemyNav.speed = 0;
					break;
					
				case "BulletRifle" :
					float Assault = PlayerPrefs.GetFloat("Assault Rifle");
					Enemy_Heatlh(Assault,"Bullet");
					print("Its Rifle Bullet effect to enemy");
					print("Assault Rifle Damage : "+Assault);
					EnemyNav.speed = 0;
					break;
					
				case "TaserInHand" :
					float taser = PlayerPrefs.GetFloat("Taser");
					Enemy_Heatlh(taser,"Taser");
					print("Its taser effect to enemy");
					print("Taser Damage : "+taser);
					EnemyNav.speed = 0;
					break;
				}
				
				// Disables the player's melee collider so that one swing deals damage only once.
				if(collision.gameObject.name == "mixamorig:RightHand" ||
				collision.gameObject.name == "Bar" || collision.gameObject.name == "TaserInHand")
				{
					collision.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
				// After 0.15 s restores speed 3 and re-arms Col_Check even without
				// OnCollisionExit.
				StartCoroutine(Return_Collision());
				
			}
		}
		
		void OnCollisionExit(Collision collision)
		{
			if(collision.gameObject.name == "mixamorig:RightHand" || 
				collision.gameObject.name == "mixamorig:LeftHand" 
				|| collision.gameObject.name == "Bar" || collision.gameObject.name == "TaserInHand")
			{
				Col_Check = true;
			}
		}
		
		IEnumerator Return_Collision()
		{			
				yield return new WaitForSeconds(0.15f);
				EnemyNav.speed = 3;
				Col_Check = true;
		}
		
		IEnumerator MoveBack(){
			yield return new WaitForSeconds(0.5f);
			Back = false;
		}
		
		/// <summary>
		/// After 4.5 s, advances to the next destination and wraps to 0 after the last, so three
		/// points go 0, 1, 2, then 0. While Victim is set the destination stays unchanged, so the
		/// enemy idles again on the next arrival.
		/// </summary>
		IEnumerator StayIdle_Turn(){
		
			EnemyNav.speed = 0;
			EnemyCurrentState_Var = 0;
			yield return new WaitForSeconds(4.5f);
			if(Des_No != Enemy_Destinations.Length - 1 && !Victim){
				Des_No++;
				EnemyNav.SetDestination(Enemy_Destinations[Des_No].transform.position);
			}
			else if(!Victim){
				Des_No = 0;
				EnemyNav.SetDestination(Enemy_Destinations[0].transform.position);
			}
			Enemy_CurrentState = Enemy_Behavior.Idle_Walk;
		}
		
	}
