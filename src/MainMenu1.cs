/*
 * Drives the main menu: half a second after start it slides the button panel up into view, and
 * Escape swaps it for an exit panel while showing an interstitial ad through the StartApp wrapper.
 * Panel moves go through TweenCall, which shifts a panel relative to where it is now. So each move
 * has an opposite move that returns it: +125/-125 on Y and +650/-650 on X. The onGuie flag marks
 * when the exit panel is out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu1 : MonoBehaviour {

	public RectTransform ButtonPannel;
	public RectTransform ExitPannel;

	public Texture aTexture;
	public Texture playTextr;
	public Texture QuitTextt;
	public Texture More_texture;
	public Texture YesTexture;
	public Texture NOTexture;
	/// <summary>
	/// Static, so it keeps its value across scene loads; SelectLevel sets it to true on every frame
	/// while its scene is open.
	/// </summary>
	public static bool shouldAdd = false ;
	public bool AudioCheck;
	public bool onGuie;
	Texture2D image;
	public Texture Exit_bg;

	public GUISkin skin;
	public Rect windowRect0 ;

	// Use this for initialization
	void Start () {

		if(!shouldAdd){
			StartCoroutine (PannelCall());

		}else 
		{
			StartCoroutine (Pannel_Call());

		}


		// Resources.Load returns null when no asset named text_bg is under a Resources folder, and
		// the as cast also gives null for an asset that is not a Texture2D.
		image =  Resources.Load("text_bg") as Texture2D;
		
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Each Escape shows the loaded ad and then requests the next one, even when the exit
			// panel is already out.
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd ();
			// onGuie is set while the exit panel is out, so a second Escape leaves the panels where they are.
			if(onGuie)
				return;
			onGuie = true;
			StartCoroutine (TweenCall ("YAxis", ButtonPannel, -125, 0.8f,0));
			StartCoroutine (TweenCall ("XAxis", ExitPannel, 650, 0.8f,0));
			return;

		}
		
	}
	void OnGUI()
	{
	}

	// Tween call
	IEnumerator TweenCall(string XorY,RectTransform obj, float tweenValue, float tweenDelayTime, float waitDelayCoroutine)
	{
		
		yield return new WaitForSeconds(waitDelayCoroutine);
		
		// Offsets are added to the panel's current anchored position. With the button panel at
		// y=0, Start leaves it at 125, Escape moves it to 0 and No brings it back to 125. Any axis
		// string other than the two checked moves nothing.
		if (XorY.Equals ("XAxis")) {
			
			LeanTween.moveX (obj, obj.anchoredPosition3D.x + tweenValue, 0.6f).setEase (LeanTweenType.easeInOutCirc).setDelay (tweenDelayTime);

		} else if (XorY.Equals ("YAxis")) {
		
			LeanTween.moveY (obj, obj.anchoredPosition3D.y +tweenValue, 0.6f).setEase (LeanTweenType.easeInOutCirc).setDelay (tweenDelayTime);

		}
	}

	public void Play()
	{
		Application.LoadLevel ("leve22");



	}

	public void Rate()
	{

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.truckparking.game.free&hl=en");
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void ShowPannel()
	{

		StartCoroutine(TweenCall ("YAxis", ButtonPannel, 125, 0.8f,0));

	}

	public void Yes()
	{
		Application.Quit ();
	}

	public void No()
	{
		onGuie = false;

		StartCoroutine (TweenCall ("YAxis", ButtonPannel, 125, 0.8f,0));
		StartCoroutine (TweenCall ("XAxis", ExitPannel, -650, 0.8f,0));
	}

	IEnumerator PannelCall()
	{
	
		yield return new WaitForSeconds(0.5f);

		ShowPannel ();

	}

	IEnumerator Pannel_Call()
	{
		
		yield return new WaitForSeconds(0.5f);
		
		ShowPannel ();
		
	}

}
