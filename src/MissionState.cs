/*
 * Freezes time once the parked flag is set and shows a Next button, which destroys the
 * "scene"-tagged object, clears the flag and restores time.
 */
using UnityEngine;

public class MissionState : MonoBehaviour {
	private bool StopTheGame;
	private int count;
	void Start () {
		StopTheGame = false;
		count=0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Parked.parked_spot_hit==true) {
			StopTheGame=true;
			Time.timeScale=0;
		}
	}
	void OnGUI(){
		if(StopTheGame == true){
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.1f), "Next")){
				Destroy(GameObject.FindGameObjectWithTag("scene"));
				Parked.parked_spot_hit=false;
				Time.timeScale=1;
			}
		}
	}
}
