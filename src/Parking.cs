/*
 * Runs a level event. Objects tagged heap are hidden at start. The first time an object named
 * Chassis enters this trigger, they are dropped as heavy rigidbodies with a sound. Four seconds
 * later a rescue-call prompt appears, the controls are hidden and the car is frozen. called
 * answers the prompt: it hides the prompt and any inner camera, points the main camera at camPath
 * and enables its CharactersScript.
 */
using UnityEngine;

public class Parking : MonoBehaviour 
{

	public GameObject controls;
	GameObject[] heaps;
	AudioClip phonering;

	AudioClip glacierSound;

	public GameObject rescueCall;

	public GameObject camPath;

	bool called_help;

	public GameObject car;

    public static bool dontPause;

	public GameObject innerCam;
	// Use this for initialization
	void Start () 
	{
        dontPause = false;
		called_help = false;
		// FindGameObjectsWithTag finds only active objects, so the heaps must start active; they
		// are hidden just below.
		heaps = GameObject.FindGameObjectsWithTag ("heap");
		phonering = Resources.Load <AudioClip>("Sounds/phoneRing");
		glacierSound = Resources.Load <AudioClip>("Sounds/glacier");
		foreach(GameObject i in heaps)
		{
			i.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider entered)
	{
		// Only the chassis' first entry drops the heaps.
		if(entered.collider.name == "Chassis" && !called_help)
		{
			called_help = true;
			glacierFall();
		}
	}

	void glacierFall()
	{
		foreach(GameObject i in heaps)
		{
			i.SetActive(true);
			// Rigidbodies are added only here, so the heaps start to fall only once the trigger
			// fires.
			i.AddComponent<Rigidbody>();
			i.GetComponent<Rigidbody>().mass = 500.0f;
			i.GetComponent<Rigidbody>().drag = 0.1f;
		}

		audio.PlayOneShot (glacierSound);
		
		Invoke("showCall",4.0f);
	}

	void showCall()
	{
		rescueCall.SetActive (true);
		controls.SetActive (false);
		GameController.showSteering = false;
		// Kinematic stops physics from moving the car while the prompt is shown.
		car.GetComponent<Rigidbody> ().isKinematic = true;
		car.GetComponent<CarControllerV2> ().Reset ();
	}

	void levelCompleted()
	{
		rescueCall.SetActive (false);
        dontPause = false;
        GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 1);
	}

	public void called()
	{
		// Setting called_help here also stops a later Chassis entry from starting the fall.
		if(!called_help)
		{
			called_help = true;
		}
		rescueCall.SetActive (false);
		if (innerCam.activeSelf) {
			innerCam.gameObject.SetActive (false);
		}
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().SetTarget(camPath.transform);
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance = 12.0f;
		camPath.GetComponent<CharactersScript> ().enabled = true;
	}
}
