/*
 * Runs this level's pickup when a truck-tagged collider enters the trigger: the timer and car
 * controller are disabled, the truck is frozen and the door's cage flag is set. Two coroutines
 * then run side by side.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace SWS
{
	public class level2pick : MonoBehaviour {

	public GameObject truck125,door,camera1,goat,timers,truckfalse,trucktrue,end,real,dammy;
		Animator anim;
		public AudioSource goatsound;

		// Use this for initialization
		void Start () 
		{
			anim=door.GetComponent<Animator>();
		}
		
		void OnTriggerEnter(Collider col)
		{
			Debug.Log("hhhhh");
			if (col.tag=="truck")
			{
				timers.GetComponent<timer>().enabled=false;
				truck125.GetComponent<RCC_CarControllerV3>().enabled=false;
				truck125.GetComponent<Rigidbody>().isKinematic=true;
				anim.SetBool("cage",true);
				StartCoroutine(wait());
				// Runs alongside wait, not after it, so the goat's Animation is turned off 20
				// seconds after the trigger, which is about 17 seconds after its spline move
				// starts.
				StartCoroutine(stop());
			}

		}

		IEnumerator wait()
		{
			yield return new WaitForSeconds(3f);
			goatsound.Play();
			truckfalse.SetActive(false);
			real.SetActive(false);
			dammy.SetActive(true);
			trucktrue.SetActive(true);
			camera1.SetActive(true);
			end.SetActive(true);
			goat.GetComponent<splineMove>().StartMove();
		}

		IEnumerator stop()
		{
			yield return new WaitForSeconds(20f);
			goat.GetComponent<Animation>().enabled=false;
		}




}
}
