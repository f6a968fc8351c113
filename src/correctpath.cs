using UnityEngine;

/// <summary>
/// Zeroes the roll angle and keeps pitch and yaw, e.g. (10, 45, 30) becomes (10, 45, 0).
/// </summary>
public class correctpath : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Setposition()
	{
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
	}
}
