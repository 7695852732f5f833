/*
 * Runs the level select screen. Awake hides the loading object, every h_ marker, and each l2 to
 * l10 object whose PlayerPrefs key is 1. Start slides the four panels in on a staggered schedule.
 * click_button records the chosen level and its time limit and shows only its marker, and play
 * then loads that level's scene asynchronously. levelTime is static, so the chosen limit stays
 * readable after the scene changes.
 */
using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour {

	public RectTransform LeftPannel;
	public RectTransform RightPannel;
	public RectTransform LevelSelction;
	public RectTransform PlaySelction;
	/// <summary>
	/// Stays 0 until click_button runs, so calling play without a click builds the scene name
	/// level0.
	/// </summary>
	int levelno;
	public GameObject l2;
	public GameObject l3;
	public GameObject l4;
	public GameObject l5;
	public GameObject l6;
	public GameObject l7;
	public GameObject l8;
	public GameObject l9;
	public GameObject l10;
	public GameObject loading;

	public GameObject h_1;
	public GameObject h_2;
	public GameObject h_3;
	public GameObject h_4;
	public GameObject h_5;
	public GameObject h_6;
	public GameObject h_7;
	public GameObject h_8;
	public GameObject h_9;
	public GameObject h_10;
	public GameObject h_11;
	public GameObject h_12;
	public GameObject h_13;
	public GameObject h_14;
	/// <summary>
	/// Set only by click_button, with values from 105 to 280 across levels 1 to 10.
	/// </summary>
	public static float levelTime;

	// Use this for initialization

	void Awake (){
		loading.SetActive(false);
		h_1.SetActive(false);
		h_2.SetActive(false);
		h_3.SetActive(false);
		h_4.SetActive(false);
		h_5.SetActive(false);
		h_6.SetActive(false);
		h_7.SetActive(false);
		h_8.SetActive(false);
		h_9.SetActive(false);
		h_10.SetActive(false);
		h_11.SetActive(false);
		h_12.SetActive(false);
		h_13.SetActive(false);
		h_14.SetActive(false);
	
	
	
	
		// GetInt returns 0 for a key that was never saved, so a level with no stored flag keeps
		// its l object visible.
		if (PlayerPrefs.GetInt ("l2") == 1) {
		
		
			l2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l3") == 1) {
			
			
			l3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l4") == 1) {
			
			
			l4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l5") == 1) {
			
			
			l5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l6") == 1) {
			
			
			l6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l7") == 1) {
			
			
			l7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l8") == 1) {
			
			
			l8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l9") == 1) {
			
			
			l9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("l10") == 1) {
			
			
			l10.SetActive (false);
		}
	}

	void Start () {
		
		// Each tween starts moving after its coroutine wait plus its LeanTween delay: the side
		// panels at 1.3 s, the level selection at 3 s and the play selection at 3.8 s. The offsets
		// are relative to the positions the panels have in the scene.
		StartCoroutine(TweenCall ("XAxis", LeftPannel, 432, 0.8f,0.5f));
		StartCoroutine(TweenCall ("XAxis", RightPannel, -440, 0.8f,0.5f));
		StartCoroutine(TweenCall ("YAxis", LevelSelction, -1950, 2f,1));
		StartCoroutine(TweenCall ("XAxis", PlaySelction, -440, 2f,1.8f));
		
	}
	
	
	void Update ()
	{
		// Written on every frame while this scene is open; because the field is static, the value
		// is still true when the main menu scene loads.
		MainMenu1.shouldAdd = true;
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	
	// Tween call
	IEnumerator TweenCall(string XorY,RectTransform obj, float tweenValue, float tweenDelayTime, float waitDelayCoroutine)
	{
		
		yield return new WaitForSeconds(waitDelayCoroutine);
		
		// Waits waitDelayCoroutine seconds, then moves the panel by tweenValue from its current
		// position over 0.6 s after tweenDelayTime; an unknown axis string does nothing.
		if (XorY.Equals ("XAxis")) {
			
			LeanTween.moveX (obj, obj.anchoredPosition3D.x + tweenValue, 0.6f).setEase (LeanTweenType.easeInOutCirc).setDelay (tweenDelayTime);
			
		} else if (XorY.Equals ("YAxis")) {
			
			LeanTween.moveY (obj, obj.anchoredPosition3D.y +tweenValue, 0.6f).setEase (LeanTweenType.easeInOutCirc).setDelay (tweenDelayTime);
			
		}
	}
	
	public void click_button(int no)
	{
		levelno = no;
		// Each branch shows only the chosen level's marker among h_1 to h_10. h_11 to h_14 are
		// never changed here, and a number outside 1 to 10 updates levelno but leaves levelTime
		// and the markers as they were.
		if (no == 1) {
			// Level 1 allows 105, and the limits do not rise steadily: level 6 gets 155, below
			// level 5's 170.
			levelTime = 105;
			h_1.SetActive (true);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 2) {
			levelTime = 125;
			h_1.SetActive (false);
			h_2.SetActive(true);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 3) {
			levelTime = 140;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (true);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 4) {
			levelTime = 160;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (true);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 5) {
			levelTime = 170;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (true);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 6) {
			levelTime = 155;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (true);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 7) {
			levelTime = 160;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (true);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 8) {
			levelTime = 170;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (true);
			h_9.SetActive (false);
			h_10.SetActive (false);
			
			
		}
		else if (no == 9) {
			levelTime = 280;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (true);
			h_10.SetActive (false);
			
			
		}
		else if (no == 10) {
			levelTime = 280;
			h_1.SetActive (false);
			h_2.SetActive(false);
			h_3.SetActive (false);
			h_4.SetActive (false);
			h_5.SetActive (false);
			h_6.SetActive (false);
			h_7.SetActive (false);
			h_8.SetActive (false);
			h_9.SetActive (false);
			h_10.SetActive (true);
			
			
		}
		
	}
	
	
	public void play()
	{
		// The loading object is turned on before the async load starts, so it is visible while the
		// scene loads.
		loading.SetActive (true);
		
		// The scene name is built from the stored number, e.g. click_button(3) followed by play
		// loads level3.
		Application.LoadLevelAsync ("level"+levelno);
	}
}
