/*
 * Drives an on-screen steering wheel, accelerator and brake pedals, and a drive/reverse toggle
 * from touch, mouse and keyboard input. Update turns input into wheelAngle, mirrored in
 * SteeringAngle, along with the pedal flags and TransmissionDrive. OnGUI draws the wheel rotated
 * by that angle, draws the pedal and transmission textures, and copies the angle into the static
 * turn. The rectangles are built in Start, so hit tests depend on it having run.
 */
using UnityEngine;

public class Wheel_Controller : MonoBehaviour 
{
	public Texture2D wheelTexture;
	float wheelAngle;
	public float SteeringAngle ;
	bool wheelBeingHeld;
	public Rect wheelPosition;
	Vector2 wheelCenter;
	float wheelTempAngle;
	public float maximumAngle = 500;
	public float wheelSize = 256;
	public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 200;
	private int touchId = -1;     // the finger ID of the touch that started holding down the button
	private int acceleratorTouchId = -1;
	private int brakeTouchId = -1;

	public Texture2D BrakeTextureReleased ;
	public Texture2D BrakeTexturePressed ;
	Texture2D ActiveBrakeTexture ;
	/// <summary>
	/// Field initializers read the screen size once, when the component is created. On a
	/// 1280-pixel-wide screen, the brake sits at x 1070 and the accelerator at x 1180.
	/// </summary>
	float BrakeX = Screen.width-100-100-10;
	float BrakeY = Screen.height - 100;
	float BrakeWidth = 100;
	float BrakeHeight = 100;
	public bool BrakePressed = false;
	Rect BrakeRect ;

	public Texture2D AcceleratorTextureReleased ;
	public Texture2D AcceleratorTexturePressed ;
	Texture2D ActiveAcceleratorTexture;
	float AcceleratorX = Screen.width-100;
	float AcceleratorY = Screen.height - 100;
	float AcceleratorWidth = 100;
	float AcceleratorHeight = 100;
	public bool AcceleratorPressed = false;
	Rect AcceleratorRect ;

	public Texture2D TransmissionDriveTexture ;
	public Texture2D TransmissionReverseTexture ;
	Texture2D ActiveTransmissionTexture ;
	float TransmissionX = Screen.width-150;
	float TransmissionY = Screen.height-190;
	float TransmissionWidth = 150;
	float TransmissionHeight = 150;
	Rect TransmissionRect ;
	public bool TransmissionDrive = true;
	public static float turn;

	void Start()
	{
		ActiveTransmissionTexture = TransmissionDriveTexture;
		ActiveAcceleratorTexture = AcceleratorTextureReleased ;
		ActiveBrakeTexture = BrakeTextureReleased ;
		wheelBeingHeld = false;
		// The rectangle is in GUI coordinates, with the origin at the top. With a wheel size of
		// 256 and a screen height of 720, y is 720 - 170.67 - 75 = 474.33.
		wheelPosition = new Rect(0,Screen.height-wheelSize/1.5f-75, wheelSize, wheelSize);
		// The y value is flipped to touch coordinates, with the origin at the bottom, so touch
		// positions can be subtracted directly. In the example above, the center is (128, 117.67).
		wheelCenter = new Vector2(wheelPosition.x+wheelPosition.width*0.5f,Screen.height-wheelPosition.y-wheelPosition.height*0.5f);
		wheelAngle = 0.0f;

		AcceleratorRect = new Rect(AcceleratorX, AcceleratorY, AcceleratorWidth, AcceleratorHeight);
		BrakeRect = new Rect(BrakeX, BrakeY, BrakeWidth, BrakeHeight);
		TransmissionRect = new Rect(TransmissionX, TransmissionY, TransmissionWidth, TransmissionHeight);
	}
	 
	void Update()
	{
		if (wheelBeingHeld)
		{
			// If the tracked finger is missing this frame, the position stays at zero.
			Vector2 wheelTouchPosition =Vector2.zero;

			foreach (var touch in Input.touches) 
			{
				if (touch.fingerId == touchId) {
					wheelTouchPosition = touch.position;

					// check if it's the touch up event
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) 
					{
						wheelBeingHeld = false;
					}
				}
			}
		
			// Vector2.Angle is unsigned, from 0 to 180 measured from straight up, so the side of
			// the center picks the sign. The frame-to-frame change is accumulated. A finger right
			// of center moving from 30 to 50 degrees subtracts 20.
			float AbsoluteAngle = Vector2.Angle(Vector2.up, wheelTouchPosition-wheelCenter);
			// Within 20 pixels of the center, the angle swings wildly, so rotation is ignored
			// there.
			if(Vector2.Distance(wheelTouchPosition,wheelCenter)>20)
				{
				if(wheelTouchPosition.x >wheelCenter.x)
				{
					
					wheelAngle -= (AbsoluteAngle - wheelTempAngle);
				}
				else
				{
					wheelAngle += AbsoluteAngle - wheelTempAngle;
				}
			}
			if(wheelAngle>maximumAngle)
				wheelAngle=maximumAngle;
			else if(wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;

			// Saved even when rotation was skipped, so the next frame's change is measured from
			// here.
			wheelTempAngle = AbsoluteAngle;
			
		}
		else
		{
			foreach (Touch touch in Input.touches) 
			{
				if (touch.phase == TouchPhase.Began) 
				{
					// The touch y is flipped into GUI coordinates to match wheelPosition.
					if (wheelPosition.Contains (new Vector2(touch.position.x ,Screen.height-touch.position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle =  Vector2.Angle(Vector2.up, touch.position-wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			// Once released, the wheel returns toward zero at wheelFreeSpeed degrees per second.
			// At 200 and 0.016 seconds per frame, a step is 3.2, so an angle of 2 snaps to 0
			// instead of overshooting.
			if (!Mathf.Approximately (0, wheelAngle)) 
			{
				float move = wheelFreeSpeed * Time.deltaTime;
				if (Mathf.Abs (move) > Mathf.Abs (wheelAngle)) 
				{
					wheelAngle = 0;
				} 
				else 
				{
					if (wheelAngle > 0)
					{
						wheelAngle -= move;
					}
					else
					{
						wheelAngle += move;
					}
				}
			}
		}
		SteeringAngle = wheelAngle;

		// Touches also drive the mouse, so the mouse is only read while no finger is down.
		if (Input.GetMouseButton (0) && Input.touchCount == 0) 
		{
			
			if (AcceleratorRect.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))) 
			{
				
				AcceleratorPressed = true;
				
			} 
			else 
			{
				
				AcceleratorPressed = false;
				
			}
			

		}
		
		for (int i = 0; i < Input.touchCount; i++) 
		{
			// The transmission toggles only on the Ended phase, so one tap flips it once.
			if (TransmissionRect.Contains (Input.GetTouch (i).position + new Vector2 (0f, -180))) 
			{
				print ("Clicked On Transmission");
				if (Input.GetTouch (i).phase == TouchPhase.Ended) 
				{
					TransmissionDrive = !TransmissionDrive;
					if (TransmissionDrive) 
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
			if (AcceleratorRect.Contains (Input.GetTouch (i).position + new Vector2 (0f, Screen.height-AcceleratorHeight)) || Input.GetTouch (i).fingerId == acceleratorTouchId) 
			{
				print ("Clicked On Accelerator");
				// The finger ID is recorded on Began and cleared on Ended. Moving AcceleratorY 50
				// down shifts only the drawn texture; AcceleratorRect was fixed in Start and does
				// not move.
				if (Input.GetTouch (i).phase == TouchPhase.Began) 
				{
					AcceleratorPressed = true;
					acceleratorTouchId = Input.GetTouch (i).fingerId;
					AcceleratorY = AcceleratorY + 50;
				} 
				else if (Input.GetTouch (i).phase == TouchPhase.Ended) 
				{
					AcceleratorPressed = false;
					acceleratorTouchId = -1;
					AcceleratorY = AcceleratorY - 50;
				}
			}
			
			if (BrakeRect.Contains (Input.GetTouch (i).position + new Vector2 (0f, Screen.height-AcceleratorHeight)) || Input.GetTouch (i).fingerId == brakeTouchId) 
			{
				print ("Clicked On Brake");
				if (Input.GetTouch (i).phase == TouchPhase.Began) 
				{
					BrakePressed = true;
					brakeTouchId = Input.GetTouch (i).fingerId;
					BrakeY = BrakeY + 50;
				} 
				else if (Input.GetTouch (i).phase == TouchPhase.Ended) 
				{
					BrakePressed = false;
					brakeTouchId = -1;
					BrakeY = BrakeY - 50;
				}
			} 
			
		}
		if (Input.GetKeyDown(KeyCode.T)) 
		{		
			TransmissionDrive = !TransmissionDrive;
			if (TransmissionDrive) 
			{
				ActiveTransmissionTexture = TransmissionDriveTexture;
			} 
			else 
			{
				ActiveTransmissionTexture = TransmissionReverseTexture;
			}
		}

		// The W and S keys mirror the pedals, including the same 50-pixel texture shift.
		if(Input.GetKeyDown(KeyCode.W))
		{
			AcceleratorPressed = true;
			AcceleratorY = AcceleratorY + 50;
		}
		else if(Input.GetKeyUp(KeyCode.W))
		{
			AcceleratorPressed = false;
			AcceleratorY = AcceleratorY - 50;
		}
		// Textures are chosen after all input sources have set the pressed flags.
		if (AcceleratorPressed) 
		{
			ActiveAcceleratorTexture = AcceleratorTexturePressed;
		} 
		else 
		{
			ActiveAcceleratorTexture = AcceleratorTextureReleased ;
		}

		if(Input.GetKeyDown(KeyCode.S)) 
		{
			BrakePressed = true;
			BrakeY = BrakeY + 50;
		}
		else if(Input.GetKeyUp(KeyCode.S))
		{
			BrakePressed = false;
			BrakeY = BrakeY - 50;
		}
		if (BrakePressed) 
		{
			ActiveBrakeTexture = BrakeTexturePressed;
		}
		else 
		{
			ActiveBrakeTexture = BrakeTextureReleased ;
		}
		if (Input.GetKey (KeyCode.Escape)) 
		{
			
			Application.Quit ();
			
		}
		// Mouse clicks on these three areas only print; they change no state.
		if (TransmissionRect.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && Input.GetMouseButtonDown (0)) 
		{
			print ("Clicked On Transmission");

		}

		if (AcceleratorRect.Contains (Input.mousePosition + new Vector3 (0f, Screen.height-AcceleratorHeight)) && Input.GetMouseButtonDown (0)) 
		{
			print ("Clicked On Accelerator");
		}
		
		if (BrakeRect.Contains (Input.mousePosition + new Vector3 (0f, Screen.height-AcceleratorHeight))&& Input.GetMouseButtonDown (0)) 
		{
			print ("Clicked On Brake");

		} 

	}

	void OnGUI()
	{
		// The static field lets other scripts read the angle without a reference to this
		// component.
		turn = GetAngle ();
		GUI.Label (new Rect (100, 100, 50, 50), turn.ToString ());
		// RotateAroundPivot changes GUI.matrix, so the matrix is restored to keep everything drawn
		// after the wheel upright.
		var matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center+deltaPivot);	
		GUI.DrawTexture(wheelPosition,wheelTexture);
		GUI.matrix = matrixBackup;


		// An empty area with a texture as its content draws just that texture at the current
		// position.
		GUILayout.BeginArea (new Rect (TransmissionX, TransmissionY, TransmissionWidth, TransmissionHeight),ActiveTransmissionTexture) ;
		GUILayout.EndArea ();

		GUILayout.BeginArea (new Rect (AcceleratorX, AcceleratorY, AcceleratorWidth, AcceleratorHeight), ActiveAcceleratorTexture);
		GUILayout.EndArea ();
		// The labelled boxes use the fixed rectangles, so they stay put while the pedal textures
		// shift.
		GUI.Box (AcceleratorRect, "Accelerator");
		GUI.Box (BrakeRect, "Brake");
		GUI.Box (TransmissionRect, "Transmission");

		GUILayout.BeginArea (new Rect (BrakeX, BrakeY, BrakeWidth, BrakeHeight),ActiveBrakeTexture) ;
		GUILayout.EndArea ();

    }

	public float GetAngle()
	{
		return wheelAngle;

	}
	}
