/*
 * When a collider tagged "truck" enters this trigger, it freezes the truck and the countdown,
 * opens the cage through the door Animator, and starts two coroutines at the same moment. After 3
 * seconds, wait swaps the truck objects, shows the camera and end objects, plays the sound and
 * starts both animals on their splines. After 20 seconds, stop switches off their Animation
 * components, which is 17 seconds after they began moving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SWS {
    public class pickanimal : MonoBehaviour {
        public GameObject truck125;
        public GameObject door;
        public GameObject camera1;
        public GameObject cow1;
        public GameObject sheep;
        public GameObject timerss;
        public GameObject truckfalse;
        public GameObject trucktrue;
        public GameObject end;

        public AudioSource cowsound;
       
        private Animator anim;

        void Start() {
            anim = door.GetComponent<Animator>();
        }

        void OnTriggerEnter(Collider col) {

            Debug.Log("hhhhh");
            if (col.tag == ("truck")) {
                timerss.GetComponent<timer>().enabled = false;
                truck125.GetComponent<RCC_CarControllerV3>().enabled = false;
                // With its controller off, the kinematic body also stops physics from moving the
                // truck.
                truck125.GetComponent<Rigidbody>().isKinematic = true;
                anim.SetBool("cage", true);
                StartCoroutine(wait());
                StartCoroutine(stop());

            }
        }

        IEnumerator wait() {
            yield return new WaitForSeconds(3);
            cowsound.Play();
            truckfalse.SetActive(false);
            trucktrue.SetActive(true);
            camera1.SetActive(true);
            end.SetActive(true);
            cow1.GetComponent<SWS.splineMove>().StartMove();
            sheep.GetComponent<SWS.splineMove>().StartMove();
           
        }

        IEnumerator stop() {
            yield return new WaitForSeconds(20);
            cow1.GetComponent<Animation>().enabled = false;
            sheep.GetComponent<Animation>().enabled = false;
         
        }

    }
}
