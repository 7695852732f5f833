/*
 * Holds references to the paused, success and failed panels, plus a private TweenCall that slides
 * a panel along X or Y by an offset from its current anchored position; nothing in this class
 * starts that coroutine.
 */
using UnityEngine;
using System.Collections;

public class PlayPannel : MonoBehaviour
{

	public RectTransform PausedPannel;
	public RectTransform SuccessPannel;
	public RectTransform FailedPannel;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	/// <summary>
	/// Waits waitDelayCoroutine seconds, then starts a 0.6-second eased move that begins after a
	/// further tweenDelayTime delay.
	/// </summary>
	IEnumerator TweenCall (string XorY, RectTransform obj, float tweenValue, float tweenDelayTime, float waitDelayCoroutine)
	{
		
		yield return new WaitForSeconds (waitDelayCoroutine);
		
		if (XorY.Equals ("XAxis")) {
			
			LeanTween.moveX (obj, obj.anchoredPosition3D.x + tweenValue, 0.6f).setEase (LeanTweenType.easeInOutCirc).setDelay (tweenDelayTime);
			
		} else if (XorY.Equals ("YAxis")) {
			
			LeanTween.moveY (obj, obj.anchoredPosition3D.y + tweenValue, 0.6f).setEase (LeanTweenType.easeInOutCirc).setDelay (tweenDelayTime);
			
		}
	}
}
