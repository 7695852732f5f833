using UnityEngine;

/// <summary>
/// This has no behaviour; Start and Update are empty.
/// </summary>
public class pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

	void Update () {
	}
}
