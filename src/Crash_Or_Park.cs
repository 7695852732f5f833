using UnityEngine;

public class Crash_Or_Park : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Unity calls this when a collision with this collider begins; it only logs.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		// if you hit something
		Debug.Log("Collision Enter");
	}
}
