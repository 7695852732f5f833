using UnityEngine;

public class CarSelfRighting : MonoBehaviour 
{
	//if you flip the car over ( ie: your tranform.up.y <= 0 )  this will reset the car on it's wheels after a time delay

	private float lastOkTime;					// record of the last time the car was in a normal position
	[SerializeField] private float waitTime = 3;// how long to wait before rightin the car
	[SerializeField] private float velocityThreshold = 1;// how much velocity the car needs to have to not reset the correcting timer


	private void Update()
	{
		// The timer refreshes while the car is upright or still moving fast, so it is only righted
		// after being both flipped and slow for waitTime seconds.
		if (transform.up.y > 0 || rigidbody.velocity.magnitude>velocityThreshold)
		{
			// this records the last time the car was doing an acceptable thing.
			lastOkTime = Time.time;
		}
		// if the lastOKTime is over our wait time, then right the car.
		if (Time.time > lastOkTime + waitTime)
		{
			RightCar();
		}
	}


	private void RightCar()
	{
		// moves the car up 1 unit and rotates it on the y axis to face the same direction it currently is facing.
		transform.position += Vector3.up;
		// LookRotation with the default world up keeps the heading but drops the roll, so the car
		// lands wheels down and the next Update sees it upright again.
		transform.rotation = Quaternion.LookRotation(transform.forward);
	}
}
