using UnityEngine;

public class FollowTarget : MonoBehaviour {
	public Transform target;
	public Vector3 offset = new Vector3(0f, 7.5f, 0f);
	 
	/// <summary>
	/// LateUpdate runs after the target has moved in Update, so the follow has no frame lag. target
	/// must be assigned.
	/// </summary>
	void LateUpdate() {
		transform.position = target.position + offset;
	}

	/// <summary>
	/// PlaceTargetWithMouse sends the placed marker here, and the camera follows it from then on.
	/// </summary>
	public void SetTarget(Transform target) {
		this.target = target;
	}
}
