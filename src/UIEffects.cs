/*
 * Plays cash, gold or energy particle effects on request. Update stops cash and gold after about
 * one second, while energy keeps playing until the object is next enabled.
 */
using UnityEngine;

public class UIEffects : MonoBehaviour {
	public ParticleSystem CashEffect;
	public ParticleSystem GoldEffect;
	public ParticleSystem EnergyEffect;


	private bool isGoldEffect;
	private bool isCashEffect;

	private float timerCash;
	private float timerGold;

	void OnEnable(){
		EnergyEffect.Stop (true);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if (isGoldEffect) {
			timerGold += Time.deltaTime;

			if (timerGold >= 1) {
				timerGold = 0;
				GoldEffect.Stop ();
				isGoldEffect = false;
			}
		}

		if (isCashEffect) {
			timerCash += Time.deltaTime;
			
			if (timerCash >= 1) {
				timerCash = 0;
				CashEffect.Stop ();
				isCashEffect = false;
			}
		}

	}


	/// <summary>
	/// Calling again while an effect is running does not reset its timer, so the effect still stops
	/// one second after the first call. Unknown names do nothing.
	/// </summary>
	public void Show(string typeOfEffect)
	{
		if (typeOfEffect.Equals ("gold")) {
			GoldEffect.Play ();
			isGoldEffect = true;
		}

		if (typeOfEffect.Equals ("cash")) {
			CashEffect.Play ();
			isCashEffect = true;
		}

		if (typeOfEffect.Equals ("energy")) {
			EnergyEffect.Play (true);
		}

	}
}
