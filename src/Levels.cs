/*
 * Runs one timed parking level and its end-of-level panels. Start sets the scene's time limit and
 * resets static flags shared with other scripts. Update counts down while no pause, success or
 * fail flag is set, and reacts to the parked and crash flags set elsewhere. On success it unlocks
 * the next level in PlayerPrefs, adds score and shows stars. `windowcounter` makes the result
 * panel tween in only once. The button handlers then load another scene, and the panels and
 * buttons slide in through the TweenCall coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Levels : MonoBehaviour {

	public static string levelName = "Level1";
	public static int levelNo = 0;

	private float timelevel;
	private Transform prefab;
	private string currentLevel;
	private string leveln;
	private bool paused;
	private string GameState;
	private GUISkin skin;
	
	private int addcounter;
	private float timeLeft = 60.0f;

	private int windowcounter;

	public RectTransform PausedPannel;
	public RectTransform SuccessPannel;
	public RectTransform FailedPannel;
	public RectTransform starplace;
	public RectTransform starpannel;

	public GameObject GamePlayer;
	public GameObject MyTextObject;
	private Text timerText;
	private Text scoreText;

	public GameObject ScoreText;
	public GameObject St1;
	public GameObject St2;
	public GameObject St3;

	public RectTransform btnNext;
	public RectTransform btnReplayFailed;
	public RectTransform btnReplayPaused;
	public RectTransform btnResume;
	public RectTransform btnMenuSuccess;
	public RectTransform btnMenuFailed;
	public RectTransform btnMenuPaused;
	public RectTransform btnLevelsSuccess;
	public RectTransform btnLevelsFailed;

	private RectTransform btn_a;
	private RectTransform btn_b;
	private RectTransform btn_c;

	private bool playad;
	private bool bol_pause;
	private bool bol_success;
	private bool bol_fail;
	
	void Start () {

		// Unity Ads must be initialized before GamePaused can call Advertisement.IsReady and Show.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		print(Application.loadedLevelName);
		
		//for atimed levels
		if (Application.loadedLevelName=="level1") {
			LevelSlection.levelTime=105f;
				}
		else if (Application.loadedLevelName=="level2") {
			LevelSlection.levelTime=125f;
		} else if (Application.loadedLevelName=="level3"){
			LevelSlection.levelTime=140f;
		}
		else if (Application.loadedLevelName=="level4") {
			LevelSlection.levelTime=160f;
		} else if (Application.loadedLevelName=="level5") {
			LevelSlection.levelTime=170f;
		} else if (Application.loadedLevelName=="level6") {
			LevelSlection.levelTime=155f;
		} else if (Application.loadedLevelName=="level7") {
			LevelSlection.levelTime=160f;
		} else if (Application.loadedLevelName=="level8") {
			LevelSlection.levelTime=170f;
		} else if (Application.loadedLevelName=="level9") {
			LevelSlection.levelTime=280f;
		} else if (Application.loadedLevelName=="level10") {
			LevelSlection.levelTime=280f;
		}
		
		scoreText = ScoreText.GetComponent<Text> ();
		timerText = MyTextObject.GetComponent<Text>();
		addcounter = 0;
		skin = Resources.Load("INGame") as GUISkin;
		// Static flags outlive scene loads, so they are cleared here; otherwise a reload would end
		// at once as parked or crashed.
		Parked.parked_spot_hit=false;
		road_collision.collision_detection = false;
		timeLeft = LevelSlection.levelTime;
		
		bol_fail = false;
		bol_pause = false;
		bol_success = false;

	}

		
	void Update () {

		MainMenu1.shouldAdd = true;

		// Once any of the three flags is set the countdown freezes, so timeLeft at that moment
		// drives score and stars.
		if (bol_fail == false && bol_pause == false && bol_success == false) {
			timeLeft -= Time.deltaTime;
		}

		// The int cast truncates toward zero, so 9.7 shows as "9" and -0.4 shows as "0".
		timerText.text =((int) timeLeft)+" " ;



		// This block runs every frame while the flag stays true. The PlayerPrefs writes repeat
		// each frame, and `playad` limits the ad calls to once.
		if (Parked.parked_spot_hit == true) {

			// Success takes the single slot in `addcounter` without requesting an interstitial, so
			// a later crash or timeout in the same scene shows none.
			if (addcounter < 1) {
				
				addcounter++;
			}
			
			GameState="Succefully Completed the Level!";



			if (Application.loadedLevelName=="level1") {
				PlayerPrefs.SetInt("l2",1);
			} else if (Application.loadedLevelName=="level2") {
				PlayerPrefs.SetInt("l3",1);
			}

			else if (Application.loadedLevelName=="level3") {
				PlayerPrefs.SetInt("l4",1);
			} 

			else if (Application.loadedLevelName=="level4") {
				PlayerPrefs.SetInt("l5",1);
			} 
			else if (Application.loadedLevelName=="level5") {
				PlayerPrefs.SetInt("l6",1);
			} 
			else if (Application.loadedLevelName=="level6") {
				PlayerPrefs.SetInt("l7",1);
			} 
			else if (Application.loadedLevelName=="level7") {
				PlayerPrefs.SetInt("l8",1);
			} 
			else if (Application.loadedLevelName=="level8") {
				PlayerPrefs.SetInt("l9",1);
			} 
			if (Application.loadedLevelName=="level9") {
				PlayerPrefs.SetInt("l10",1);
			} 
			// Marks the finished scene itself as complete, under a key equal to its scene name.
			PlayerPrefs.SetInt(Application.loadedLevelName,1);

			currentLevel = GameObject.FindGameObjectWithTag ("scene").name;

			if (currentLevel!="Level10(Clone)") {


				// Takes the digits after the five-letter prefix: "Level3(Clone)" gives "3", and
				// "Level10(Clone)" needs length 2 to give "10".
				leveln = currentLevel.Substring (5, 1);

			} else {
				leveln = currentLevel.Substring (5, 2);
				print (leveln);
			}
			



	
			bol_success = true;

			if(playad == false)
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					playad=true;
				 }
		}
			
		// Crash and timeout can both fire. `addcounter` keeps the interstitial request to one.
		if (road_collision.collision_detection == true) {
			if (addcounter < 1) {
				
				Admob.intertialshow=true;
				addcounter++;
			}
			GameState="Crashed!";
			bol_fail = true;
		}
		
		if (timeLeft <= 0) {
			if (addcounter < 1) {
				
				Admob.intertialshow=true;
				
				addcounter++;
			}
			GameState="Failed to Complete Level in Time!";
			bol_fail = true;
		}
		
		// The fail block runs before the success block. If both flags are set in the same frame it
		// uses up `windowcounter`, so only the failed panel appears.
		if (bol_fail == true) {
			if (addcounter<1)
			{
				Admob.intertialshow=true;
				addcounter++;
			}
			if (windowcounter < 1) {
				btn_a = btnReplayFailed;
				btn_b = btnLevelsFailed;
				btn_c = btnMenuFailed;
				
				move_a ();
				move_b ();
				move_c ();

				GamePlayer.SetActive(false);
				StartCoroutine(TweenCall("XAxis",FailedPannel,750f,0.8f,0f));

				windowcounter++;
			}
		}
		
		if (bol_success == true) {	
			if (windowcounter < 1) {


				// `levelNo` is static, so it keeps counting across scene loads and Next builds
				// levelName from it.
				levelNo+=1;
				
				btn_a = btnNext;
				btn_b = btnLevelsSuccess;
				btn_c = btnMenuSuccess;
				
				move_a ();
				move_b ();
				move_c ();
				
				CalculateScore ();
				print ("only");

				GamePlayer.SetActive(false);
				StartCoroutine(TweenCall("XAxis",SuccessPannel,750f,0.8f,0f));
				StartCoroutine(TweenCall("YAxis",starplace,-400f,1.2f,0f));
				StartCoroutine(TweenCall("YAxis",starpannel,-400f,1.5f,0f));

				// Stars depend on time left: 8 s keeps one star, 15 s keeps two, and 25 s keeps
				// all three.
				if (timeLeft<=10) {
					St2.SetActive(false);
					St3.SetActive(false);
				} else if (timeLeft<=20) {
					St3.SetActive(false);
				}

				windowcounter++;
			}
		}
		
	}

	/// <summary>
	/// Slides the success panel another 750 units along x.
	/// </summary>
	public void b1_movemnet(){
		StartCoroutine(TweenCall("XAxis",SuccessPannel,750f,0.8f,0f));
		
	}

	/// <summary>
	/// Each scene name maps to the next one. "level10" has no branch, so Next only resets state
	/// there.
	/// </summary>
	public void Next() {

		windowcounter = 0;
		Parked.parked_spot_hit = false;
	
		levelName = "level" + levelNo;
		if (bol_success == true) {
			bol_success = false;
		}
		GamePlayer.SetActive(true);

		if( Application.loadedLevelName == "level1"){
			Application.LoadLevel("level2");
		} else if ( Application.loadedLevelName == "level2"){
			Application.LoadLevel("level3");
		} else if ( Application.loadedLevelName == "level3"){
			Application.LoadLevel("level4");
		} else if ( Application.loadedLevelName == "level4"){
			Application.LoadLevel("level5");
		}

		else if (Application.loadedLevelName=="level5") {
			
			Application.LoadLevel("level6");
		} else if ( Application.loadedLevelName=="level6"){
			Application.LoadLevel("level7");
		}

		else if (Application.loadedLevelName=="level7") {
			
			Application.LoadLevel("level8");
		}
		
		else if ( Application.loadedLevelName=="level8"){
			Application.LoadLevel("level9");
		}
		
		else if ( Application.loadedLevelName=="level9"){
			Application.LoadLevel("level10");
		}
	}

	
	/// <summary>
	/// Clears the result state and reactivates the player before leaving for the main menu.
	/// </summary>
	public void Menu () {
		if (bol_success == true) {
			bol_success = false;

		}
	
		windowcounter = 0;
		
		GamePlayer.SetActive(true);
		Application.LoadLevel("MainMenu"); 
		
	}
	public void GoTOLevels(){
		windowcounter = 0;
		GamePlayer.SetActive(true);
		
		Application.LoadLevel ("Sliding Menu"); 

	}

	/// <summary>
	/// Copies `timelevel` into levelTime, then reloads the scene by index. Start then overwrites
	/// levelTime for the listed scenes.
	/// </summary>
	public void RestartGame () {
		LevelSlection.levelTime = timelevel;

		GamePlayer.SetActive(true);
		
		
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// The -750 offset reverses the +750 slide that GamePaused applied.
	/// </summary>
	public void ResumeGame () {
		
		StartCoroutine(TweenCall("XAxis",PausedPannel,-750f,0.8f,0f));
		bol_pause = false;
		GamePlayer.SetActive(true);
	}

	/// <summary>
	/// The player is deactivated even when a result panel is already showing. The pause panel only
	/// appears during play.
	/// </summary>
	public void GamePaused () {
			if (Advertisement.IsReady()) {
				Advertisement.Show();
			}

		btn_a = btnResume;
		btn_b = btnReplayPaused;
		btn_c = btnMenuPaused;
	
		GamePlayer.SetActive(false);
		if (bol_success == false && bol_fail == false ) {
			
			
			StartCoroutine(TweenCall("XAxis",PausedPannel,750f,0.8f,0f));		
			move_a ();
			move_b ();
			move_c ();
			bol_pause = true;

		}
	}
	/// <summary>
	/// move_a, move_b and move_c stagger by 0.2 s and tween whatever btn_a, btn_b and btn_c were
	/// last set to, so callers assign those first.
	/// </summary>
	public void move_a(){
		StartCoroutine (TweenCall ("XAxis", btn_a, 500f, 1f, 0f));
	}
	public void move_b(){
		StartCoroutine (TweenCall ("XAxis", btn_b, 500f, 1.2f, 0f));
	}
	public void move_c(){
		StartCoroutine (TweenCall ("XAxis", btn_c, 500f, 1.4f, 0f));
		
	}

	/// <summary>
	/// Moves `obj` by `tweenValue` from its current anchored position over 0.6 s with a spring
	/// ease, after `tweenDelayTime`. Any axis string other than "XAxis" or "YAxis" does nothing.
	/// </summary>
	IEnumerator TweenCall(string XorY,RectTransform obj,float tweenValue,float tweenDelayTime,float waitDelayCoroutine){
		yield return new WaitForSeconds(waitDelayCoroutine);
		if(XorY == "XAxis"){
			LeanTween.moveX (obj, obj.anchoredPosition3D.x + tweenValue, 0.6f).setEase (LeanTweenType.easeSpring).setDelay(tweenDelayTime);

		}else if(XorY == "YAxis"){
			LeanTween.moveY (obj, obj.anchoredPosition3D.y + tweenValue, 0.6f).setEase (LeanTweenType.easeSpring).setDelay(tweenDelayTime);

		}

	}

	/// <summary>
	/// Adds to the saved total, which reads as 0 when the key is missing. With timeLeft 12.4 it
	/// skips the first branch (not &lt; 10) and hits &lt;= 15, giving 300. Exactly 10 also gives
	/// 300.
	/// </summary>
	public void CalculateScore()
	{
		int currentScore=PlayerPrefs.GetInt ("Pscore");
		print (timeLeft);
		if (timeLeft<10) {

			scoreText.text="Congratulation You Earned 200 Points";
			PlayerPrefs.SetInt("Pscore",currentScore+200);
		} 
		else if (timeLeft<=15) {

			scoreText.text="Congratulation You Earned 300 Points";
			PlayerPrefs.SetInt("Pscore",currentScore+300);
		} 
		else if (timeLeft<=20) {

			scoreText.text="Congratulation You Earned 400 Points";
			PlayerPrefs.SetInt("Pscore",currentScore+400);
		} 
		else if (timeLeft<=25) {

			scoreText.text="Congratulation You Earned 500 Points";
			PlayerPrefs.SetInt("Pscore",currentScore+500);
		} 
		else {

			scoreText.text="Congratulation You Earned 600 Points";
			PlayerPrefs.SetInt("Pscore",currentScore+600);
		}
	}
}
