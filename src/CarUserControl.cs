/*
 * Turns on-screen touch controls into driving input for a CarController. Each frame Update reads
 * Input.touches: a drag on the steering wheel image changes wheelAngle by the change in the
 * finger's angle from straight up, clamped to ±maximumAngle, and a released wheel eases back to
 * zero. Touches on the pedal and gear areas set the static v and breake and toggle
 * TransmissionDrive. OnGUI draws the rotated wheel and the button textures and copies the angle
 * into the static turn, which FixedUpdate scales into h and passes with v to car.Move.
 */
using UnityEngine;

[RequireComponent (typeof (CarController))]
public class CarUserControl : MonoBehaviour
{
	//Controls for the car.  Calls the appropriate functions from the CarController and controls the
	//ondscreen controls for the mobile device version of the game.

	//If this script is a componenet on an object then it requires there to be a car controller component or it will give and error.	


	private Texture2D wheelTexture;
	
	/// <summary>
	/// Accumulated steering rotation in degrees, limited to ±maximumAngle, so with the default 500
	/// it can pass one full turn.
	/// </summary>
	private float wheelAngle;
	public float SteeringAngle; // this variable is public so other scripts can read the current steering angle.
	private bool wheelBeingHeld;
	public Rect wheelPosition;

	/// <summary>
	/// Screen coordinates with y up, unlike wheelPosition's GUI coordinates with y down, so it
	/// compares directly with Touch.position.
	/// </summary>
	private Vector2 wheelCenter;
	/// <summary>
	/// The held finger's angle from straight up on the previous frame; the angle's change between
	/// frames gives the steering delta.
	/// </summary>
	private float wheelTempAngle;
	public static float turn;

	public Texture2D BrakeTextureReleased;
	public Texture2D BrakeTexturePressed;
	private Texture2D ActiveBrakeTexture;
	public bool BrakePressed = false;
	/// <summary>
	/// These initializers read the screen size when the component is constructed, so later size
	/// changes do not move the buttons.
	/// </summary>
	private float BrakeX = Screen.width * .65f;
	private float BrakeY = Screen.height * .78f;
	private float BrakeWidth = Screen.width * .15f;
	private float BrakeHeight = Screen.height * .25f;
	private Rect BrakeRect;

	public Texture2D AcceleratorTextureReleased;
	public Texture2D AcceleratorTexturePressed;
	private Texture2D ActiveAcceleratorTexture;
	public bool AcceleratorPressed = false;
	private float AcceleratorX = Screen.width * .85f;
	private float AcceleratorY = Screen.height * .78f;
	private float AcceleratorWidth = Screen.width * .2f;
	private float AcceleratorHeight = Screen.height * .25f;
	private Rect AcceleratorRect;

	public Texture2D TransmissionDriveTexture;
	public Texture2D TransmissionReverseTexture;
	private Texture2D ActiveTransmissionTexture;
	public bool TransmissionDrive = true;
	private float TransmissionX = Screen.width * .8f;
	private float TransmissionY = Screen.height * .48f;
	private float TransmissionWidth = Screen.width * .25f;
	private float TransmissionHeight = Screen.height * .25f;
	private Rect TransmissionRect;

	public AudioClip transmission_switich_sound;
	private CarController car;

	public float wheelFreeSpeed = 200;
	private float wheelSize = Screen.width * .35f;
	public Vector2 deltaPivot = Vector2.zero;
	public float maximumAngle = 500f;
	
	/// <summary>
	/// -1 means no finger owns the control.
	/// </summary>
	private int touchId = -1;
	private int acceleratorTouchId = -1;
	private int brakeTouchId = -1;

	private void Start()
	{
		wheelTexture = Resources.Load("steering-wheel") as Texture2D;
		ActiveTransmissionTexture = TransmissionDriveTexture;
		ActiveAcceleratorTexture = AcceleratorTextureReleased;
		ActiveBrakeTexture = BrakeTextureReleased;

		wheelBeingHeld = false;
		// Example: wheelSize 350 puts the top at Screen.height - 333.3, so the lowest 17 pixels of
		// the square fall below the screen.
		wheelPosition = new Rect(Screen.width * 0f, Screen.height - wheelSize / 1.5f - 100, wheelSize, wheelSize);
		// Flips the rect centre's GUI y into screen y by subtracting it from Screen.height.
		wheelCenter = new Vector2 (wheelPosition.x + wheelPosition.width * .5f, Screen.height - wheelPosition.y - wheelPosition.height * .5f);
		wheelAngle = 0;

		// Hit areas differ from the drawn rects: accelerator shifted left 5%, brake shifted left
		// 10% and half again as wide, transmission shifted left and up and made taller.
		AcceleratorRect = new Rect (AcceleratorX - .05f * AcceleratorX, AcceleratorY, AcceleratorWidth, AcceleratorHeight);
		BrakeRect = new Rect (BrakeX - .1f * BrakeX, BrakeY , BrakeWidth + BrakeWidth * .5f, BrakeHeight);
		TransmissionRect = new Rect (TransmissionX - .05f * TransmissionX, TransmissionY - Screen.height * .05f, TransmissionWidth * 1f, TransmissionHeight + Screen.height * .1f);

	}
	
	/// <summary>
	/// Awake runs before Start and before any FixedUpdate, so car is set before Move is called.
	/// </summary>
	private void Awake()
	{
		// get the car controller
		car = GetComponent<CarController>();
	}

	/// <summary>
	/// Refreshed every frame so other scripts can read the loaded scene name without a reference.
	/// </summary>
	public static string current_level_name;


	/// <summary>
	/// 1 for forward throttle, -1 for brake or reverse throttle, 0 once a pedal finger lifts.
	/// </summary>
	public static float v; // vertical movement ( accelerating and breaking )
	public static float h; // horizonatal movement ( turning )
	public static bool breake;
	
	private void Update()
	{   

		current_level_name = Application.loadedLevelName;

		// While held, only the finger recorded in touchId moves the wheel.
		if (wheelBeingHeld)
		{
			Vector2 wheelTouchPosition = Vector2.zero;
			foreach (Touch touch in Input.touches)
			{
				if (touch.fingerId == touchId) 
				{ 
					wheelTouchPosition = touch.position;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						wheelBeingHeld = false;
					}
				}
			}
			
			// Vector2.Angle is unsigned, 0 to 180, so the finger's side of the centre supplies the
			// sign below.
			var currentAngle = Vector2.Angle(Vector2.up, wheelTouchPosition - wheelCenter);
			
			// Touches within 20 pixels of the centre change no angle, since tiny moves there swing
			// the angle widely.
			if (Vector2.Distance(wheelTouchPosition, wheelCenter) > 20)
			{
				if (wheelTouchPosition.x > wheelCenter.x)
				{
					// Example: right of centre, moving from 30 to 50 degrees from up lowers
					// wheelAngle by 20; the same move on the left raises it.
					wheelAngle -= currentAngle - wheelTempAngle;
				}
				else
				{
					wheelAngle += currentAngle - wheelTempAngle;
				}
			}
			
			if (wheelAngle > maximumAngle)
			{
				wheelAngle = maximumAngle;
			}
			else if (wheelAngle < -maximumAngle)
			{
				wheelAngle = -maximumAngle;
			}
			
			wheelTempAngle = currentAngle;
		}
		else
		{
			foreach (Touch touch in Input.touches)
			{
				// Only a touch's first frame can grab the wheel; its y is flipped for the GUI rect
				// test and its angle seeds wheelTempAngle so the first drag frame adds no jump.
				if (touch.phase == TouchPhase.Began)
				{
					// checks to see where the touch began
					if (wheelPosition.Contains (new Vector2 (touch.position.x, (Screen.height - touch.position.y))))
					{
						wheelBeingHeld = true;						
						wheelTempAngle = Vector2.Angle (Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			
			// Example: wheelFreeSpeed 200 at 0.02 s per frame returns 4 degrees per frame; a
			// leftover smaller than the step snaps to zero instead of overshooting.
			if (!Mathf.Approximately(0, wheelAngle))
			{
				var deltaAngle = wheelFreeSpeed * Time.deltaTime;
				
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0f;
				}
				else if (wheelAngle > 0f)
				{
					wheelAngle -= deltaAngle;
				}
				else
				{
					wheelAngle += deltaAngle;
				}
			}
		}

		SteeringAngle = wheelAngle;

		// Every touch is tested against every button, so pedals, gear and wheel work at once.
		for (int i = 0; i < Input.touches.Length; i++)
		{
			if( TransmissionRect.Contains(Input.GetTouch(i).position + new Vector2(0, Screen.height * .15f) ) ) {
				print ("Clicked On Transmission");
				// The gear flips only when the finger lifts, so a held touch toggles once.
				if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					audio.clip = transmission_switich_sound;
					audio.Play();
					TransmissionDrive = !TransmissionDrive;
					if( TransmissionDrive )
					{
						ActiveTransmissionTexture = TransmissionDriveTexture;
					}
					else
					{
						ActiveTransmissionTexture = TransmissionReverseTexture;
					}
				}
			}

			// The finger that pressed a pedal releases it wherever it is lifted.
			if( AcceleratorRect.Contains(Input.GetTouch(i).position + new Vector2(0, Screen.height - AcceleratorHeight) ) || Input.GetTouch(i).fingerId == acceleratorTouchId ) {
				print ("Clicked On Accelerator");
				if( Input.GetTouch(i).phase == TouchPhase.Began )
				{
					AcceleratorPressed = true;
					acceleratorTouchId = Input.GetTouch(i).fingerId;
					if( TransmissionDrive )
					{
						v = 1f;
					}
					else
					{
						// Reverse also sends -1 like the brake; clearing breake is what tells the
						// two apart.
						v = -1f;
						breake = false;
					}
				}
				else if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					AcceleratorPressed = false;
					acceleratorTouchId = -1;
					v = 0f;
				}
			}
			
			if( BrakeRect.Contains (Input.GetTouch (i).position + new Vector2(0, Screen.height - AcceleratorHeight) ) || Input.GetTouch(i).fingerId == brakeTouchId ) {
				print ("Clicked On Brake");
				if( Input.GetTouch(i).phase == TouchPhase.Began )
				{
					BrakePressed = true;
					brakeTouchId = Input.GetTouch(i).fingerId;
					// breake stays true after release; only a reverse accelerator press clears it.
					breake = true;
					v = -1f;
				}
				else if( Input.GetTouch(i).phase == TouchPhase.Ended )
				{
					// Lifting either pedal sets v to 0 even if the other is still held.
					BrakePressed = false;
					brakeTouchId = -1;
					v = 0f;
				}
			}
		}
	}
	
	
	private void OnGUI()
	{
		// turn is refreshed here, and FixedUpdate uses whatever value was last written.
		turn = GetAngle();
		var matrixBackup = GUI.matrix;
		// The rotation goes into GUI.matrix, which is restored right after so only the wheel
		// texture is turned.
		GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture (wheelPosition, wheelTexture);
		GUI.matrix = matrixBackup;

		// BeginArea draws the texture as the area background; the areas hold no controls.
		GUILayout.BeginArea (new Rect(TransmissionX, TransmissionY, TransmissionWidth, TransmissionHeight), ActiveTransmissionTexture);
		GUILayout.EndArea ();
		
		GUILayout.BeginArea (new Rect(AcceleratorX, AcceleratorY, AcceleratorWidth, AcceleratorHeight), ActiveAcceleratorTexture);
		GUILayout.EndArea ();

		GUILayout.BeginArea (new Rect (BrakeX, BrakeY, BrakeWidth, BrakeHeight), ActiveBrakeTexture);
		GUILayout.EndArea ();
		
	}

	public float GetAngle()
	{
		return wheelAngle;
	}

	private void FixedUpdate()
	{
		// Example: wheelAngle 200 gives h = -0.5; at the 500 limit h reaches -1.25.
		h = -turn/400;
		// pass the input to the car!
		car.Move(h, v);
	}
}
