using UnityEngine;

public class Rotate : MonoBehaviour {

	public float angle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns angle degrees every frame, so the spin speed follows the frame rate.
		transform.RotateAround (transform.position , transform.forward , angle);
	}
}
