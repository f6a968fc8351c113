/*
 * When a truck-tagged collider enters this trigger, the level timer is disabled, the truck's
 * Rigidbody is frozen and the door's cage flag is set. A coroutine then waits three seconds before
 * playing both animal sounds, swapping the truck objects, enabling the camera, hiding magic and
 * starting all three animals' spline moves.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace SWS
{
	public class endingwithtrack : MonoBehaviour {

	public GameObject complete,truck125,door,camera1,timers,trucktrue,truckfalse,animal1,animal2,magic,amimal3;
		Animator anim;
		public AudioSource cowsound;
		public AudioSource goatsound;

		// Use this for initialization
		void Start () 
		{
			anim=door.GetComponent<Animator>();
		}
		
		// Update is called once per frame
		void Update () 
		{
				
		}

	void OnTriggerEnter(Collider col)
	{
			if (col.tag=="truck")
			{

				timers.GetComponent<timer>().enabled=false;
				truck125.GetComponent<Rigidbody>().isKinematic=true;
				anim.SetBool("cage",true);
				StartCoroutine(waitforend());
			}

	}

	IEnumerator waitforend()
	{
		yield return new WaitForSeconds(3f);
		cowsound.Play();
		goatsound.Play();
		trucktrue.SetActive(true);
		truckfalse.SetActive(false);
		camera1.SetActive(true);
		magic.SetActive(false);
		animal1.GetComponent<splineMove>().StartMove();
		animal2.GetComponent<splineMove>().StartMove();
		amimal3.GetComponent<splineMove>().StartMove();
	}
}
}
