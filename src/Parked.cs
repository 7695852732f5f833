using UnityEngine;

public class Parked : MonoBehaviour {

	/// <summary>
	/// Set by any collision with the spot and never cleared here.
	/// </summary>
	public static bool parked_spot_hit;
	public AudioClip parked;

	void Start () {
		
	}
	
	void Update () {
		
	}

	
	void OnCollisionEnter(Collision col)
	{
		// if you hit something
		parked_spot_hit = true;
		//pauses the audio, then plays the 'parked' cue.
		Debug.Log("Parked");
		// Pause halts the current clip, and PlayOneShot plays the cue without replacing
		// audio.clip.
		audio.Pause();
		audio.PlayOneShot(parked,1.0f);
	}
}
