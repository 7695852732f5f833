/*
 * On each left click, moves this object to the surface under the mouse and passes its transform to
 * setTargetOn through a SetTarget message.
 */
using UnityEngine;

public class PlaceTargetWithMouse : MonoBehaviour {

	public GameObject setTargetOn;
	public float surfaceOffset = 1.5f;
		 

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit)) {
				
				transform.position = hit.point + hit.normal * surfaceOffset;
				
				if (setTargetOn != null) {
					setTargetOn.SendMessage ("SetTarget", transform);
				}
			}
		}
	}
}
