using UnityEngine;

/// <summary>
/// Fails the player for turning without signalling inside a square zone, and for entering a stop
/// trigger.
/// </summary>
public class IndicatorControl : MonoBehaviour {

	private bool rightIndication;			//true if the right indicator is ON
	private bool leftIndication;			//true if the left indicator is ON
	public GameObject rightIndicatorLight;	//right indicator light
	public GameObject leftIndicatorLight;	//left indicator light
	private CarControllerV2 car;			//for getting steering input
	private bool gameOver;					//check whether game is over or not
	private bool check;						//for checking whether the car is in enabled region
	private bool camChanged;				//for checking whether camera is changed or not by default camChanged=false;
	public GameObject innerCam;				//inner camera object
	public GameObject rightInner;			//right indicator for inner cam
	public GameObject leftInner;			//left indicator for inner cam
	private AudioClip crashSound;			//audio clip for crash 
	void Start () {
	camChanged=false;
	car=transform.GetComponent<CarControllerV2>();
	rightIndication=false;
	leftIndication=false;
	crashSound=Resources.Load<AudioClip>("Sounds/HardCrash");
	}
	
	
	void Update () {
	if(GameController.IsGameOver)
	{
		rightIndicatorLight.GetComponent<AudioSource>().enabled=false;
		leftIndicatorLight.GetComponent<AudioSource>().enabled=false;
	}
	// A steer above 0.25 is a turn; the test fails only when inside a square zone and faster than
	// 2.5.
	if(	((car.steerInput>0.25f) && ((car.steerInput)<=1.0f)))			//checking a right turn made without the right indicator
	{
		
		if(check)
		{
			if(transform.rigidbody.velocity.magnitude>2.5f)			
			{
				if(!rightIndication)
				{
					if(!gameOver)
					{
						// gameOver stops a second violation; the car resets at once, and the
						// message follows after 2 s.
						gameOver=true;
						Invoke("trafficViolation", 2.0f);
						car.Reset();
					}
				}
			}
		}
	}
	// The same check mirrored for left turns.
	if((car.steerInput<-0.25f)&&((car.steerInput)>=-1.0f))
	{
		
		if(check)
		{
			if(transform.rigidbody.velocity.magnitude>2.5f)
			{
				if(!leftIndication)
				{
					if(!gameOver)
					{
						gameOver=true;
						Invoke("trafficViolation", 2.0f);
						car.Reset();
					}
				}
			}
		}
	}

		
	}
	/// <summary>
	/// Turning one indicator on always turns the other off; pressing it again turns both inner
	/// lights off.
	/// </summary>
	public void switchRightIndicator()
	{
		// Ignored before the tutorial finishes, after game over and while paused.
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused)
		{
			if(!rightIndication)
			{
				rightIndication=true;
				leftIndication=false;
				rightInner.SetActive(true);
				leftInner.SetActive(false);
				rightIndicatorLight.SetActive(true);
				leftIndicatorLight.SetActive(false);
			}
			else
			{
				rightInner.SetActive(false);
				leftInner.SetActive(false);
				rightIndicatorLight.SetActive(false);
				rightIndication=false;
			}
		}
	}
	public void switchLeftIndicator()
	{
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused)
		{
			if(!leftIndication)
			{
				leftIndication=true;
				rightIndication=false;
				rightInner.SetActive(false);
				leftInner.SetActive(true);
				leftIndicatorLight.SetActive(true);
				rightIndicatorLight.SetActive(false);
			}
			
			else
			{
				rightInner.SetActive(false);
				leftInner.SetActive(false);
				leftIndicatorLight.SetActive(false);
				leftIndication=false;
			}
		}
	}
	/// <summary>
	/// A stop trigger ends the game with code 3 and crash sound; square triggers mark the zone
	/// where signalling is checked.
	/// </summary>
	void OnTriggerEnter(Collider box)
	{
		if(box.collider.tag=="stop")
		{
			if(!gameOver)
			{
				gameOver=true;
				audio.PlayOneShot(crashSound);
				car.Reset();
				Invoke("crashed", 0.1f);
			}
		}
		if(box.collider.tag=="square")
		{
			check=true;
		}
	}
	/// <summary>
	/// Leaving the square stops turn checks, so turns outside it are free.
	/// </summary>
	void OnTriggerExit(Collider box)
	{
		if(box.collider.tag=="square")
		{
			check=false;
		}
	}
	public void camSwitch()
	{
		if(Help.helped)
		{
			if(!camChanged)
			{
				innerCam.SetActive(true);
				camChanged=true;
			}
			else
			{
				innerCam.SetActive(false);
				camChanged=false;
			}
		}
	}
	void crashed()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
	}
	void trafficViolation()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",4);
	}
}
