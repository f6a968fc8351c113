/*
 * Runs the truck-arrival sequence for two zebras. When a collider tagged "truck" enters, it
 * disables the timer and the truck's controller, makes the truck kinematic and sets "cage" on the
 * door Animator. Three seconds later two sounds play, the truck objects swap, the camera and end
 * objects appear and both zebras start their splines. At 35 seconds their Animation components are
 * switched off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SWS {
    public class pickzebras : MonoBehaviour {
        public GameObject truck125;
        public GameObject door;
        public GameObject camera1;
        public GameObject zebra;
        public GameObject zebra2;
        public GameObject timers;                                  
        public GameObject truckfalse;
        public GameObject trucktrue;
        public GameObject end;
        public AudioSource zebrasound;
        public AudioSource chikensound;
        private Animator anim;

        void Start()
        {
            anim = door.GetComponent<Animator>();
        }

        void OnTriggerEnter(Collider col) {

            Debug.Log("hhhhh");
            if (col.tag == ("truck"))
            {
                timers.GetComponent<timer>().enabled = false;
                truck125.GetComponent<RCC_CarControllerV3>().enabled = false;
                truck125.GetComponent<Rigidbody>().isKinematic = true;
                anim.SetBool("cage", true);
                StartCoroutine(wait());
                StartCoroutine(stop());

            }
        }

        IEnumerator wait() {
            yield return new WaitForSeconds(3);
            zebrasound.Play();
            chikensound.Play();
            truckfalse.SetActive(false);
            trucktrue.SetActive(true);
            camera1.SetActive(true);
            end.SetActive(true);
            zebra.GetComponent<SWS.splineMove>().StartMove();
            zebra2.GetComponent<SWS.splineMove>().StartMove();

        }

        IEnumerator stop() {
            // 35 seconds from the trigger is 32 seconds after the zebras start moving, longer than
            // the 20 seconds used in the other pick scripts.
            yield return new WaitForSeconds(35f);
            zebra.GetComponent<Animation>().enabled = false;
            zebra2.GetComponent<Animation>().enabled = false;

        }

    }
}
