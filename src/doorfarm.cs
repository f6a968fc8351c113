/*
 * Sets the Animator's isopen flag while a truck-tagged collider is inside this trigger and clears
 * it when one leaves.
 */
using UnityEngine;

public class doorfarm : MonoBehaviour {
	Animator ani;
	// Use this for initialization
	void Start () 
	{
		ani=GetComponent<Animator>();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag=="truck")
		{
			ani.SetBool("isopen",true);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.tag=="truck")
		{
			ani.SetBool("isopen",false);
		}
	}
}
