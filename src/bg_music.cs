using UnityEngine;

public class bg_music : MonoBehaviour {

	public float timeLeft=2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once timeLeft reaches zero, the failure text is set again every frame.
		timeLeft = timeLeft - Time.deltaTime;
		if (timeLeft <= 0.0f) 
		{
			
			guiText.text = "Failed to complete level within time!";
		} 
		
		
	}
}
