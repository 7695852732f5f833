using UnityEngine;

[RequireComponent (typeof (GUIText))]
public class CarGUI : MonoBehaviour
{
	private const float MphtoMps = 2.237f; // conversion factor between miles per hour and meters per second.  Not used in the script.
	public CarController car; // Reference to the car controller.
	/// <summary>
	/// {0:0} rounds the time to a whole number and {1:0%} multiplies the level by 100 and adds a
	/// percent sign.
	/// </summary>
	private string display = "Time left: {0:0}\nCurrent Level: {1:0%}";
		// base string to display.

	private void Update()
	{
	}


	private void OnGUI()
	{
	}
}
