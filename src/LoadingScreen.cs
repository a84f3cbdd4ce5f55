/*
 * Component with empty Start and Update, so it adds no behaviour.
 */
using UnityEngine;
public class LoadingScreen : MonoBehaviour {
	void Start ()
	{
		
	}
	void Update ()
	{
	
	}
}
