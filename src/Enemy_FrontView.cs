/*
 * Sizes a view-cone trigger and reacts when the player enters it. Untagged cones grow the parent's
 * X and Z scale by 0.0075 per frame up to 1. They shrink while another collider stays inside and
 * resume growing 2 s after it leaves. On player contact, CloseCollision or FarCollision either
 * sends Alert upward and destroys both eye triggers, or, for Cam-tagged cones, shows the alert eye
 * and stops the CCTV_CAM until 15 s after the player exits.
 */
using UnityEngine;
using System.Collections;

public class Enemy_FrontView : MonoBehaviour {

		public GameObject Other_Eye;
		public GameObject AlertEye;
		public GameObject Parent;
		bool Something_inFront;
		
		
		void Start(){
				
		}
		
		void Update(){
			
			// Something_inFront stops growth once full size is reached and is cleared only by
			// Call_ColliderSize.
			if(!Something_inFront && gameObject.tag != "Cam")
			{		
				if(gameObject.transform.parent.localScale.z < 1.0f)
				{
						gameObject.transform.parent.localScale += new Vector3(0.0075f, 0f, 0.0075f);
				}
				else
				{
					
					Something_inFront = true;
				}
			}
		}

		void OnTriggerStay(Collider other){ 
		if((other.GetComponent<Collider>().gameObject.name != "Player")&& gameObject.tag != "Cam")
			{
				if(gameObject.transform.parent.localScale.z > 0.1f)
				{
					gameObject.transform.parent.localScale -= new Vector3(0.0075f, 0f, 0.0075f);
				}	
			}
		}
	
		void OnTriggerEnter(Collider other){
			
		if(other.GetComponent<Collider>().gameObject.name == "Player")
			{
				switch(gameObject.name){
				
				case "CloseCollision" :
					if(gameObject.tag == "Cam"){
						Cam_Alert();
					}else{
						Kill_Colliders();
					}
					break;
					
				case "FarCollision" :
					if(gameObject.tag == "Cam"){
					Cam_Alert();
				}else{
					Kill_Colliders();
				}
					break;	
				}
			}
		}
		
		void OnTriggerExit(Collider other){
			if(other.GetComponent<Collider>().gameObject.name == "Player")
			{
				StopAllCoroutines();
				StartCoroutine(SwitchOn());
				// Both triggers stay off until SwitchOn re-enables them.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				Other_Eye.GetComponent<BoxCollider>().enabled = false;
				
			}else{
				if(gameObject.tag != "Cam"){
					// Started by name so that the by-name StopCoroutine can restart the 2 s timer
					// each time another collider leaves.
					StopCoroutine("Call_ColliderSize");
					StartCoroutine("Call_ColliderSize");
				}	
			}
		}
		
		IEnumerator Call_ColliderSize(){
			yield return new WaitForSeconds(2f);
			Something_inFront = false;
			StopCoroutine(Call_ColliderSize());
		}
		
		public void Kill_Colliders(){
			SendMessageUpwards("Alert", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
			Destroy(Other_Eye);
		}
		
		public void Cam_Alert(){
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			Other_Eye.GetComponent<SpriteRenderer>().enabled = false;
			AlertEye.SetActive(true);
			Parent.GetComponent<CCTV_CAM>().StopMovement();
		}
		
		IEnumerator SwitchOn()
		{
			yield return new WaitForSeconds(15f);
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			Other_Eye.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.GetComponent<BoxCollider>().enabled = true;
			Other_Eye.GetComponent<BoxCollider>().enabled = true;
			AlertEye.SetActive(false);
			Parent.GetComponent<CCTV_CAM>().StartMovement();
		}
		
	}
