/*
 * Tracks player health on a 0–100 scale and shows it as a bar fill. A blood overlay fades in while
 * a two-second hit window is open. GamePlayController.PlayerDead is called on every hit that
 * leaves health below 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PlayerDamage : MonoBehaviour {

	public GamePlayController GC;
	public float  PlayerHealth = 100;

	public Image HealthBar;
	public Image bloodEffect;
	private bool getAttack = false;
	void Start () {

		GC = FindObjectOfType<GamePlayController>();
		HealthBar.fillAmount = PlayerHealth*1/100f;
	}

	public void Damage(float dmg){
		PlayerHealth -= dmg;
		// Only the first hit opens the window, so later hits within two seconds do not extend it.
		if(getAttack == false){
			getAttack = true;
			StartCoroutine(_delay());
		
		}

		HealthBar.fillAmount = PlayerHealth*1/100f;
		if (PlayerHealth<1.0f) {
			HealthBar.fillAmount = 0;
			GC.PlayerDead();
		}
		
	}
	IEnumerator _delay(){

		yield return new WaitForSeconds(2);
		getAttack = false;
	}
	void Update(){

		if (getAttack == true) {
			bloodEffect.CrossFadeAlpha(1, 0.2f, true);
		}else 
		bloodEffect.CrossFadeAlpha(0, 0.2f, true);

	}
}
