/*
 * The guard's shared state and actions; Enemy_Behaviour derives from it and drives them from its
 * Start and Update. Alert makes the guard notice the player (Enemy_Behaviour then chases),
 * Attack loops the weapon's attack every Attack_Time (pistol and rifle guards fire an
 * "EnemyBullet"), Enemy_Heatlh takes the damage of a hit and kills the guard once, and
 * Stealth_Assasinaiton is the player's stealth kill. A dead guard is counted by
 * Game_Controller.Enemy_Count, which removes it.
 * EnemySounds: 0 alert, 1 hit, 2 death, 3 punch, 4 bat (Enemy_Behaviour), 5 gunshot.
 */
using UnityEngine;
using System.Collections;

public class EnemyCommonBehaviour : MonoBehaviour {

	public enum State {Unarmed, Knife_Or_Rod, Pistol, Rifle};
	public enum Enemy_Behavior {Idle_Walk, Idle, Alert, Running, Attacking};

	public State EnemyType;
	public Enemy_Behavior Enemy_CurrentState;

	[HideInInspector]
	public Animator Enemy_Anim;
	[HideInInspector]
	public GameObject Player;
	[HideInInspector]
	public NavMeshAgent EnemyNav;

	public int Des_No;
	public GameObject[] Enemy_Destinations;
	public float EnemyHealth;
	public int Weapon_No;
	public float Attack_Time;
	public string Enemy_Attack;
	public float EnemyCurrentState_Var;
	public float Enemys_Distance;

	public bool First_Enemy;
	public bool Walk_Chk;
	public bool Distance_Chk;
	public bool Victim;
	public bool Alert_Chk;

	//Weapons
	public GameObject Hand1;
	public GameObject Hand2;
	public GameObject Knife_Bat;
	public GameObject Pistol;
	public GameObject[] Rifle;
	public GameObject Pistol_Muzzle;
	public GameObject[] Muzzles;
	public GameObject Bullet;
	public GameObject Bullet_FirePos;

	//Others
	public GameObject Enemy_E;
	public GameObject Canvas;
	public GameObject Stealth_Pos;
	public AudioClip[] EnemySounds;

	bool Dead;
	float EnemyLastState_Var;

	void FixedUpdate ()
	{
		//Blend Anims: 0 idle, 0.5 walk, 1 run
		EnemyLastState_Var = Mathf.Lerp (EnemyLastState_Var, EnemyCurrentState_Var, (7.5f * Time.fixedDeltaTime));
		Enemy_Anim.SetFloat ("Unarmed", EnemyLastState_Var);
		Enemy_Anim.SetFloat ("Knife", EnemyLastState_Var);
		Enemy_Anim.SetFloat ("Pistol", EnemyLastState_Var);
		Enemy_Anim.SetFloat ("Rifle", EnemyLastState_Var);
	}

	public void Alert ()
	{
		if (Dead || Alert_Chk) {
			return;
		}
		Alert_Chk = true;
		// Ends a patrol pause, which would otherwise send the guard back to its waypoints.
		StopAllCoroutines ();
		Enemy_CurrentState = Enemy_Behavior.Alert;
		Enemy_Anim.SetTrigger ("Alert");
		Play_Sound (EnemySounds [0]);
	}

	public IEnumerator Attack ()
	{
		EnemyNav.speed = 0;
		EnemyCurrentState_Var = 0;
		Enemy_Anim.SetBool (Enemy_Attack, true);
		switch (EnemyType) {
		case State.Pistol :
			Pistol_Muzzle.SetActive (true);
			Pistol_Muzzle.GetComponent<ParticleSystem> ().Play ();
			Fire (Bullet_Move.BulletType.PistolBullet);
			break;
		case State.Rifle :
			Muzzles [Weapon_No].SetActive (true);
			Muzzles [Weapon_No].GetComponent<ParticleSystem> ().Play ();
			Fire (Bullet_Move.BulletType.RifleBullet);
			break;
		}
		yield return new WaitForSeconds (Attack_Time);
		EndFlash ();
		// Repeats until Enemy_Behaviour sends the guard running again (StopAllCoroutines).
		StartCoroutine (Attack ());
	}

	void Fire (Bullet_Move.BulletType BT)
	{
		GameObject B = Instantiate (Bullet, Bullet_FirePos.transform.position, gameObject.transform.rotation);
		B.name = "EnemyBullet";
		B.GetComponent<Bullet_Move> ().BT = BT;
		Play_Sound (EnemySounds [5]);
	}

	public void Run_Behind_Player ()
	{
		Diactive_AllAnimationBools ();
		EnemyNav.speed = 3;
		EnemyCurrentState_Var = 1;
	}

	public void EndFlash ()
	{
		switch (EnemyType) {
		case State.Pistol :
			Pistol_Muzzle.GetComponent<ParticleSystem> ().Stop ();
			Pistol_Muzzle.SetActive (false);
			break;
		case State.Rifle :
			Muzzles [Weapon_No].GetComponent<ParticleSystem> ().Stop ();
			Muzzles [Weapon_No].SetActive (false);
			break;
		}
	}

	public void Diactive_AllAnimationBools ()
	{
		Enemy_Anim.SetBool ("Punch", false);
		Enemy_Anim.SetBool ("BatAttack", false);
		Enemy_Anim.SetBool ("PistolFire", false);
		Enemy_Anim.SetBool ("RifleFire", false);
	}

	public void Enemy_Heatlh (float Damage, string Weapon)
	{
		if (Dead) {
			return;
		}
		EnemyHealth -= Damage;
		print ("Enemy hit by " + Weapon + ", Health : " + EnemyHealth);
		if (EnemyHealth <= 0) {
			EnemyHealth = 0;
			Diactive_AllAnimationBools ();
			Enemy_Anim.SetTrigger ("Death");
			Play_Sound (EnemySounds [2]);
			Enemy_Death ();
		} else {
			Enemy_Anim.SetTrigger ("Hit");
			Play_Sound (EnemySounds [1]);
			Alert ();
		}
	}

	void Enemy_Death ()
	{
		Dead = true;
		StopAllCoroutines ();
		EndFlash ();
		EnemyNav.enabled = false;
		Canvas.SetActive (false);
		// Stops Enemy_Behaviour's Update; Game_Controller removes the body.
		enabled = false;
		Game_Controller.Instance.Enemy_Count (gameObject);
	}

	public void Stealth_Assasinaiton ()
	{
		// The caller stops this guard's coroutines right after, so the kill runs on Invoke.
		Dead = true;
		EnemyHealth = 0;
		EnemyNav.enabled = false;
		Enemy_CurrentState = Enemy_Behavior.Idle;
		Diactive_AllAnimationBools ();
		Enemy_Anim.SetTrigger ("StealthDeath");
		Play_Sound (EnemySounds [2]);
		Invoke ("Stealth_Done", 3f);
	}

	void Stealth_Done ()
	{
		// Player_BehaviourController ends its stealth hold (and unparents the player) once its
		// aim is alerted; the guard is counted a moment later, so that happens first.
		Alert_Chk = true;
		Invoke ("Enemy_Death", 0.5f);
	}

	public void Play_Sound (AudioClip S)
	{
		if (Constants.isSoundOn ()) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (S);
		}
	}
}
