using UnityEngine;
using System.Collections;

public class SkidTrail : MonoBehaviour {
	//this is the actual skidmarking script.  In he engine it doesn't record the actual tire marks.  Instead it
	//aproximates the skidmarks by placing the marks pased on speed and the wheelcollider os slipping.  It lays down a mark
	// for a few seconds and then fades it out.

	[SerializeField] private float persistTime;
	[SerializeField] private float fadeDuration;
	private float startAlpha;

	private IEnumerator Start() {
		while (true)
		{
			yield return new WaitForSeconds(1);
			// A mark starts fading only once it has been detached from its wheel; this is checked
			// once a second.
			if (transform.parent == null)
			{
				Color startCol = renderer.material.color;
				yield return new WaitForSeconds(persistTime);
				var t = Time.time;
				while (Time.time < t + fadeDuration)
				{
					// i goes from 0 to 1 over fadeDuration; with 2 seconds, alpha is halved after
					// 1 second.
					var i = Mathf.InverseLerp(t, t + fadeDuration, Time.time);
					renderer.material.color = startCol * new Color(1, 1, 1, 1 - i);
					yield return null;
				}
				// The object is destroyed once fully faded, which also ends this coroutine.
				Destroy(gameObject);
			}
		}
	}
}
