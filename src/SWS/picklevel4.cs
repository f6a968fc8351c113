/*
 * Runs the same trigger sequence for a single bear. A "truck"-tagged collider stops the timer and
 * the truck, sets the door Animator's "cage" flag, and starts two coroutines together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SWS {
    public class picklevel4 : MonoBehaviour {
        public GameObject truck125;
        public GameObject door;
        public GameObject camera1;
        public GameObject bear;
        public GameObject timers;
        public GameObject truckfalse;
        public GameObject trucktrue;
        public GameObject end;
        public AudioSource bearsound;
        private Animator anim;

        void Start() {
            anim = door.GetComponent<Animator>();
        }

        void OnTriggerEnter(Collider col) {

            Debug.Log("hhhhh");
            if (col.tag == ("truck")) {
                timers.GetComponent<timer>().enabled = false;
                truck125.GetComponent<RCC_CarControllerV3>().enabled = false;   
                truck125.GetComponent<Rigidbody>().isKinematic = true;
                anim.SetBool("cage", true);
                // Both coroutines start at once, so stop's 20-second delay ends 17 seconds after
                // wait starts the bear on its spline.
                StartCoroutine(wait());
                StartCoroutine(stop());

            }
        }

        IEnumerator wait() {
            yield return new WaitForSeconds(3);
            bearsound.Play();
            truckfalse.SetActive(false);
            trucktrue.SetActive(true);
            camera1.SetActive(true);
            end.SetActive(true);
            bear.GetComponent<SWS.splineMove>().StartMove();
           

        }

        IEnumerator stop() {
            yield return new WaitForSeconds(20);
            // This disables only the Animation component; nothing here stops the spline movement
            // started in wait.
            bear.GetComponent<Animation>().enabled = false;
           

        }
    }
}
