using UnityEngine;

public class Timings : MonoBehaviour {
	
	public float timeLeft = 5.0f;
	
	public void Update (){
		timeLeft -= Time.deltaTime;  // timeleft = timeleft - time since the last frame
		
		if  (timeLeft <= 0.0f){
    	    guiText.text = "Failed to complete level within time!";
			//time has reached 0 
		}
	   	else {
	        // The cast truncates, so 4.9 seconds left shows as 4.
	        guiText.text = "Timer : " + (int) timeLeft + " ";
		}
	}
}
