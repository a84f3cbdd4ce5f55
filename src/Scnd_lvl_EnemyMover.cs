/*
 * Holds the objects of a scripted level intro and exposes steps that play sounds, open a door,
 * trigger player and enemy animations and fade. StartGameplay hides the listed UI, turns off the
 * camera collider only under a parent named 2ndLevel_SceneB, activates the gameplay camera and
 * gameplay, and deactivates Parent.
 */
using UnityEngine;

public class Scnd_lvl_EnemyMover : MonoBehaviour {

	public GameObject Enemy;
	public GameObject Fader;
	public GameObject Gameplay;
	public GameObject Parent;
	public GameObject GameplayCam;
	public GameObject CamCollider;
	public GameObject Door;
	public GameObject Player;

	public GameObject[] UItoOff;
	
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlaySound(int S){
		// S indexes Sounds directly, so it has to lie between 0 and Sounds.Length - 1.
		gameObject.GetComponent<AudioSource>().PlayOneShot(Sounds[S]);

	
	}

	public void OpenDoor(){
		Door.GetComponent<Animator>().enabled = true;
		
	}

	public void LookAround(){
		Player.GetComponent<Animator>().SetTrigger("Idle");

	
	}
	
	public void Move(){
		Enemy.GetComponent<Animator>().SetTrigger("Walk");
		Enemy.GetComponent<hoMove>().StartMove();

	}

	public void Fade(int n){
		Fader.gameObject.GetComponent<gameplay_Fade>().FadeIn();
	}

	public void StartGameplay(){
		foreach(GameObject x in UItoOff){
			x.SetActive(false);
		}

		if(gameObject.transform.parent.gameObject.name == "2ndLevel_SceneB"){

			CamCollider.SetActive(false);

		
		}

		GameplayCam.SetActive(true);
		Gameplay.SetActive(true);
		Parent.SetActive(false);

	}
}
