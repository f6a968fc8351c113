using UnityEngine;

public class audiotime : MonoBehaviour {
		
		
		// Use this for initialization
		void Start () 
		{
				// Volume and timeScale are global and outlive scene loads, so they are reset here
				// after pause or failure left them at 0 and 0.01.
				AudioListener.volume = 1;
				Time.timeScale=1f;
		}
		
		// Update is called once per frame
		void Update () 
		{
				
		}
}
