using UnityEngine;

public class road_collision : MonoBehaviour {

	/// <summary>
	/// Set by any collision with a road edge or obstacle; Levels clears it when a level starts.
	/// </summary>
	public static bool collision_detection;

	void OnCollisionEnter(Collision col)
	{
		// if you hit the road edge
		collision_detection = true;
		Debug.Log("Crashed");
	}
}
