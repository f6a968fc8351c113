using UnityEngine;
using System.Collections;

public class music : MonoBehaviour {

	public AudioSource song;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Each truck entry restarts the song and its own 10-second timer, so the earliest pending
	/// timer is the one that stops it.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.tag=="truck")
		{
			song.Play();
			StartCoroutine(waitforend());

		}
	
	}

	IEnumerator waitforend()
	{
		yield return new WaitForSeconds(10f);
		song.Stop();
		
	}
}
