/*
 * Keeps a mudguard at its starting offset from a wheel model and turns it about the local up axis
 * by the car's steer angle.
 */
using UnityEngine;

public class Mudguard : MonoBehaviour {

	public Wheel wheel;
	private Quaternion originalRotation;
	private Vector3 offset;


	void Start () {
		originalRotation = transform.localRotation;
		offset = transform.position - wheel.wheelModel.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localRotation = originalRotation * Quaternion.Euler(0, wheel.car.CurrentSteerAngle  , 0);
		transform.position = wheel.wheelModel.transform.position + offset;

	}
}
