/*
 * Component with empty Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;

public class StoreSelector : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
