/*
 * Demonstrates LeanTween on a UI button. Each tween is created in Start and runs on its own
 * schedule. The value tweens push numbers to callbacks, and the direct move, rotate and scale
 * tweens are delayed to play one after another.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExampleCS : MonoBehaviour {
	public RectTransform button;
	
	// Use this for initialization
	void Start () {
		Debug.Log("For better examples unzip the 4.6_Examples folder!");
		
		// Tween the Button position		
		if(button==null){
			Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
			return;
		}
		
		LeanTween.value(button.gameObject, button.anchoredPosition, new Vector2(200f , 100f), 1f)
			.setOnUpdate( (Vector2 val)=>{
				button.anchoredPosition = val;
			});

		// Tweens a plain float from 1 to 0.5 over one second and only logs each value.
		LeanTween.value( this.gameObject, 1f, 0.5f, 1f)
			.setOnUpdate( (float volume)=>{
				Debug.Log("volume:"+volume);
			});

		// Move the game object up by 1
		LeanTween.value(this.gameObject, this.gameObject.transform.position, this.gameObject.transform.position + new Vector3(0f,1f,0f), 1f)
			.setOnUpdate( (Vector3 val)=>{
				this.gameObject.transform.position = val;
			});

		// Change the image color on our button
		LeanTween.value(this.gameObject, Color.red, Color.green, 1f)
			.setOnUpdate( (Color val)=>{
				// The Image is fetched again on every update.
				var image = (Image) button.gameObject.GetComponent( typeof(Image) );
				image.color = val;
			});

		// The delays of 1, 2, 3 and 4 seconds chain these four tweens, each starting as the
		// previous one-second tween ends.
		LeanTween.move(button, new Vector3(200f, -100f, 0f), 1f).setDelay(1f);

		LeanTween.rotateAround(button, Vector3.forward, 90f, 1f).setDelay(2f);

		LeanTween.scale(button, button.localScale*2f, 1f).setDelay(3f);

		LeanTween.rotateAround(button, Vector3.forward, -90f, 1f).setDelay(4f).setEase( LeanTweenType.easeInOutElastic );
	}

	
}
