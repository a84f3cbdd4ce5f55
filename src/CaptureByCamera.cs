/*
 * When enabled with a Player_BehaviourController in the scene, sets the Up and Down animator
 * flags, then waits 1.5 × timeElapsed (7.5 seconds at the default 5) before calling
 * Game_Controller.GameOvrWithAction.
 */
using UnityEngine;
using System.Collections;

public class CaptureByCamera : MonoBehaviour {
	public Player_BehaviourController myPlayer ; 

	public Animator myAnim;
	public float timeElapsed = 5f;

	void OnEnable() {
	
		myPlayer = FindObjectOfType<Player_BehaviourController>();
		myAnim = GetComponent<Animator>();
		if(myPlayer){
			myAnim.SetBool("Up",true);

			myAnim.SetBool("Down",true);

		StartCoroutine ( _Capturing());
		}
	
	}
	IEnumerator _Capturing ()
	{
		yield return new WaitForSeconds(timeElapsed);
		yield return new WaitForSeconds(timeElapsed/2);

		if(Game_Controller.Instance){
			
			
			Game_Controller.Instance.GameOvrWithAction();
			
		}

		StopCoroutine(_Capturing());
		
	}
}
