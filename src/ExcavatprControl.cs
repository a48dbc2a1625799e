using UnityEngine;

/// <summary>
/// Blade yaw moves 0.5 per frame while a side button is held, clamped between maxLeft and maxRight.
/// </summary>
public class ExcavatprControl : MonoBehaviour {

	public GameObject bladeParticles;		//to show up particles 
	public GameObject bladeHeap;            //heap on blade
	public GameObject rotateryTop;			//blade
	public float currentValue;				//current value of the blade
	public float maxRight;					//upto how much have you to dig
	public float maxLeft;					//upto how much have to drop
	private bool right;						//control rightside of the rotation
	private bool left;						//control left side of the rotation
	private bool dug;						//checks whether digging has happend or not
	public GameObject innerHeap;			//heap upon the truck
	public GameObject outerHeap;			//heap being dug from
	private float innerX;					//inner heap's X value
	private float outerX;					//outer heap's x value
	private float innerY;					//inner heap's Y value
	private float outerY;					//outer heap's Y value
	private float innerZ;					//inner heap's Z value
	private float outerZ;					//outer heap's Z vale
	public float positionY;					//outerheap' Y position
	private GameObject currentTarget;		//current target of the camera
	private GameObject Excavator;			//excavator gameObject
	private GameObject main;				//main camera
	private bool done;						//to control mission completion
	private bool camChanged;				//cam has been changed or not
	public GameObject innerCam;				//inner Camera's gameObject
	private int counter;					//counter
	public Vector3 heapPosition;			//the initial posiyion of the outer heap
	private bool filled;					//the blade is filled or not

	void Start () {
		counter=0;
		done=false;
		outerX=3.0f;
		outerY=4.5f;
		outerZ=3.0f;
		currentTarget=GameObject.Find("camTrget");
		Excavator=GameObject.Find("Excavator");
		main=GameObject.Find("Main Camera");

	}
	
	
	void Update () {
		// The clamp is checked before the step, so a value can overshoot by up to 0.5.
		if(currentValue<maxRight)							//rotating the blade
		{
			if(right==true)
			{
				currentValue+=0.5f;
			}
		}
		if(currentValue>maxLeft)
		{
			if(left==true)
			{
				currentValue-=0.5f;
			}
		}
		rotateryTop.transform.localRotation=Quaternion.Euler(0,currentValue,0);
		// innerY climbs by 1 per load from zero, so three loads complete the mission; the done
		// flag makes it fire only once.
		if(innerY==3 && !GameController.IsGameOver && !done)
		{
			done=true;
			if(innerCam.activeSelf)
			{
				innerCam.SetActive(false);		//shut down the inner cam
			}
			Invoke("missionCompleted",5.0f);
		}
	}
	/// <summary>
	/// Digging only works with the blade within 20 of centre and empty.
	/// </summary>
	public void digging()
	{
		if(currentValue<=20 && currentValue>=-20)
		{
			if(!filled)
			{
				// The camera zooms in for the animation; resetTarget restores it later.
				changeTarget();
				dug=true;
				filled=true;
				transform.animation.Play("dig");
				Invoke("bladeFill",1.0f);
			}
		}
	}
	/// <summary>
	/// Dropping needs a prior dig and the blade turned to between -45 and -38.
	/// </summary>
	public void dropping()
	{
		if(dug)
		{
			if(currentValue<=-38 && currentValue>=-45)
			{
				changeTarget();
				dug=false;
				transform.animation.Play("drop");
				Invoke("showParticleFall", 1.5f);
			}
		}
	}
	/// <summary>
	/// The truck heap appears 1.5 s after the drop starts, and particles run for 2.5 s.
	/// </summary>
	void showParticleFall()
	{
		innerHeap.SetActive(true);
		bladeParticles.SetActive(true);
		Invoke("stopParticleFall",2.5f);
	}
	/// <summary>
	/// Each load grows the truck heap by 0.2, 1 and 0.5; filled clears here, so the next dig waits
	/// until the load lands.
	/// </summary>
	void stopParticleFall()
	{
		innerX+=0.2f;
		innerY+=1;
		innerZ+=0.5f;
		bladeParticles.SetActive(false);
		bladeHeap.SetActive(false);
		filled=false;
		innerHeap.transform.localScale=new Vector3(innerX,innerY,innerZ);
		Invoke("resetTarget",1.0f);
	}
	/// <summary>
	/// Each scoop shrinks the source heap by 1, 1.5, 1 from 3, 4.5, 3 and lowers it 0.8; after
	/// three scoops its Y scale reaches 0.
	/// </summary>
	void bladeFill()
	{
		bladeHeap.SetActive(true);
		outerX-=1;
		outerY-=1.5f ;
		outerZ-=1;
		positionY-=0.8f;
		outerHeap.transform.localPosition=new Vector3(heapPosition.x,positionY,heapPosition.z);
		outerHeap.transform.localScale=new Vector3(outerX,outerY,outerZ);
		Invoke("resetTarget",1.0f);
	}
	public void rightDown()
	{
		right=true;
	}
	public void rightUp()
	{
		right=false;
	}
	public void leftDown()
	{
		left=true;
	}
	public void leftUp()
	{
		left=false;
	}
	void changeTarget()
	{
		main.GetComponent<SmoothFollow>().SetTarget(currentTarget.transform);
		main.GetComponent<SmoothFollow>().distance=9.0f;
		main.GetComponent<SmoothFollow>().height=2.0f;
	}
	void resetTarget()
	{
		main.GetComponent<SmoothFollow>().SetTarget(Excavator.transform);
		main.GetComponent<SmoothFollow>().distance=15.0f;
		main.GetComponent<SmoothFollow>().height=5.0f;
	}
	void missionCompleted()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
	}
	/// <summary>
	/// The inner camera toggles only once the tutorial has finished.
	/// </summary>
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
}
