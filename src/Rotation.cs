using UnityEngine;

/// <summary>
/// On-screen steering wheel: turns drag or arrow-key input into an angle total clamped to ±270 and
/// sends total / 270 to the car as steer input.
/// </summary>
public class Rotation : MonoBehaviour {

	public Camera hcamera;
	bool flag; // true - accelerator; false - brake
	bool isMouseUp;
	Rect steeringRect;
	Rect steeringRect2;
	
	public Texture2D texture_steering;
	
	float stx, sty;
	
	public CarControllerV2 CCV;
	
	Vector2 p1, p2;
	float angle2;
	float angle1;
	
	float total; //total angle
	float prevtotal;
	
	bool isClockwise;

	bool isPaused;

	RuntimePlatform Platform;

	RaycastHit hit,hit2;

	int steeringTouchPoint;
	
	public void Pause(bool val){
		isPaused = val;
	}

	void Start ()
	{
		texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		CCV = transform.GetComponent<CarControllerV2>();
		
		sty = Utils.getY(250);
		stx = Utils.getX(55);
		
		flag = false;
		
		// steeringRect is where the wheel is drawn; the larger steeringRect2 is the touch area
		// that accepts input.
		steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width) - 125, Utils.getX(texture_steering.height) - 125);
		steeringRect2 = new Rect(0,sty - 30, Utils.getX(texture_steering.width + 60), Utils.getY(texture_steering.height + 140));
		
		
		Platform = Application.platform;
		
		// find camera that renders steering
		for(int i = 0;i<Camera.allCameras.Length;i++){
			if(Camera.allCameras[i].name == "hcamera")
				hcamera = Camera.allCameras[i];
		}
		
	}
	
	void Update ()
	{
		if (!isPaused) {
			Ray ray2;
			
			int stouch = Input.touchCount; // touches that were registered 
			if (hcamera) {
				ray2 = hcamera.ScreenPointToRay (Input.mousePosition); // screen to ray that don't hit other cameras
			}
			
			// for a pc platform (mouse input for steering)
			if (Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor) {
				// if right arrow key is pressed
				if (Input.GetAxis ("Horizontal") > 0) {
					isMouseUp = false;
					// Arrow keys add up to 8 degrees per frame to the wheel angle.
					total += Input.GetAxis ("Horizontal") * 8;
				}
				// if left arrow key is pressed
				if (Input.GetAxis ("Horizontal") < 0) {
					isMouseUp = false;
					total += Input.GetAxis ("Horizontal") * 8;
				} else if (Input.GetAxis ("Horizontal") == 0) {
				}
				
				if (Input.GetMouseButtonDown (0)) {
					OnDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				}
				if (Input.GetMouseButton (0)) {
					OnDrag (new Vector2 (Input.mousePosition.x,
					                    Input.mousePosition.y)); // simulate buttons to achieve steering mechanism drags to left or right according to position
				} else if (Input.GetMouseButtonUp (0)) {
					OnUp ();
				}
			} else {
				if (stouch == 0) {
					OnUp ();
				}
				// A touch is only adopted as the steering touch if it begins inside the wheel
				// area; its finger id is remembered so only that finger's release triggers OnUp.
				for (int i = 0; i < Input.touchCount; i++) {
					Touch t = Input.GetTouch (i);
					ray2 = hcamera.ScreenPointToRay (t.position);
					if (t.phase == TouchPhase.Began) { // if touch began on the steering control
						if (isInBounds (t.position)) {
							OnDown (t.position);
							steeringTouchPoint = t.fingerId;
						}
					}
					if (t.phase == TouchPhase.Moved) { // touch is dragged
						if (isInBounds (t.position)) {
							OnDrag (t.position);
						}
					} else if (t.phase == TouchPhase.Ended) { // touch stops
						if (t.fingerId == steeringTouchPoint) {
							OnUp ();
						}
					} else if (t.phase == TouchPhase.Canceled) { // touch stops
						if (t.fingerId == steeringTouchPoint) {
							OnUp ();
						}
					}
				}
			}
			
			// Once released, the wheel spins back toward centre by Utils.getX(14) per frame and
			// snaps to 0 when it would overshoot.
			if (isMouseUp) { // when someone leaves the steering control
				if (total > 0) {
					total -= Utils.getX (14);
					if (total < 0) {
						total = 0;
						isMouseUp = false;
					}

				}
				else if (total < 0) {
					total += Utils.getX (14);
					if (total > 0) {
						total = 0;
						isMouseUp = false;
					}
				}
			}
		}
		// A full lock of 270 gives steer input 1; 135 gives 0.5.
		CCV.steerInput = Mathf.Clamp(total, -270, 270) / 270; // turn control according to steering

		
	} // Update()
	
	// is the touch position valid for being under steering or pedal
	bool isInBounds (Vector2 position)
	{
		// Touch positions use a bottom-left origin while GUI rects use top-left, so y is flipped
		// before the test.
		Vector2 temp = new Vector2 (position.x, Screen.height - position.y);
		return steeringRect2.Contains (temp);
	}
	
	// when the steering control is pressed
	void OnDown (Vector2 touch)
	{
		isMouseUp = false;
		p1 = touch;
		angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
	}
	
	// when the steering wheel is dragged
	void OnDrag (Vector2 touch)
	{
		// Both angles are measured from the wheel centre in touch coordinates, where y is flipped
		// relative to the GUI rect.
		angle2 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
		if (total > 270) {
			total = 270;
		}
		if (total < -270) {
			total = -270;
		}
		
		int wholeAngle1 = (int)angle1;
		int wholeAngle2 = (int)angle2;
		
		if (wholeAngle1 != wholeAngle2) {
			// Angle changes are only added when both readings sit in the same half-plane, which
			// skips the jump across the ±180 boundary.
			if (wholeAngle1 < 0 && wholeAngle2 < 0) {
				total += Mathf.Abs (wholeAngle2) - Mathf.Abs (wholeAngle1);
				
			}
			if (wholeAngle1 > 0 && wholeAngle2 > 0) {
				total += Mathf.Abs (wholeAngle1) - Mathf.Abs (wholeAngle2);
				
			}
			if (total >= prevtotal) {
				isClockwise = true;
			} else if (total <= prevtotal) {
				isClockwise = false;
			}
			prevtotal = total;
		}
		
		// The current reading becomes the reference for the next drag step.
		angle1 = angle2;
		p1 = touch;
		
	}
	
	// when the steering control is released
	void OnUp ()
	{
		angle1 = angle2;
		isMouseUp = true;
	}
	
	float GetAngleOfLineBetweenTwoPoints (Vector2 p1, Vector2 p2) // gets angle that the steering wheel needs to rotate
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Returns degrees in the range -180 to 180.
		return Mathf.Atan2 (yDiff, xDiff) * (180.0f / Mathf.PI);
	}
	
	void OnGUI ()
	{
		if (!isPaused) {
			
			if (total > 270) {
				total = 270;
			}
			if (total < -270) {
				total = -270;
			}
			GUI.color = new Color32(255,255,255,150);
			GUI.depth = 2;
			GUI.color = new Color32(255,255,255,255);
			// Rotating the GUI matrix about the wheel centre makes the texture drawn next appear
			// turned by total degrees.
			GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2 , sty + steeringRect.height / 2 ));
			
			
			if(!GameController.IsGameOver && !GameController.IsGamePaused && GameController.showSteering)
				GUI.DrawTexture (steeringRect, texture_steering);
		}
	}
}
