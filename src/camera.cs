/*
 * On each physics step, moves this object a fraction smooth of the way toward target plus offset,
 * then turns it to face target.
 */
using UnityEngine;

public class camera : MonoBehaviour 
{
		
		public Transform target;
		public Vector3 offset;
		public float smooth=0.25f;
		

		void FixedUpdate ()
		{
				var desiredPosition=target.position+offset;
				transform.position = Vector3.Lerp (transform.position, desiredPosition, smooth);
				transform.LookAt(target);
		
		}
}
