/*
 * Sweeps the object back and forth about its local Y axis at 50 degrees per second, reversing when
 * the rotation quaternion's y passes plus or minus 0.75.
 */
using UnityEngine;

public class Enemy_Eyes : MonoBehaviour {
	
		bool Left_Chk;
		bool Right_Chk;

		void Start () {
			Left_Chk = true;
		}
	
		void FixedUpdate () {
		
					if(Left_Chk){
						transform.Rotate(0f,50 * Time.deltaTime,0f);
							if(gameObject.transform.localRotation.y > 0.75f){
								Left_Chk = false;
								Right_Chk = true;
							}
					}
				
			
					if(Right_Chk){
						transform.Rotate(0f,-50 * Time.deltaTime,0f);
						if(gameObject.transform.localRotation.y < -0.75f){
						Left_Chk = true;
						Right_Chk = false;
						}
					}
		
		}
}
