/*
 * Drives a player character from an on-screen joystick and lets it punch citizens. Each frame it
 * moves the helper object middle to one unit above the character. While a punch is active it casts
 * a short ray forward from that helper. A hit on one of five named citizens hides the citizen,
 * spawns a dead copy and shows a cash effect. punching opens the punch window and stopPunch closes
 * it after the punch clip's length. nowDestroy runs after the coin animation and adds to the
 * stored score and kill count. Movement runs only while the game is neither over nor paused.
 */
using UnityEngine;
public class MaxController : MonoBehaviour
{
	private CharacterController charactercontroller;
	/// <summary>
	/// Displacement passed to Move each frame: built from the joystick, lowered for gravity, then
	/// cleared after the move.
	/// </summary>
	private Vector3 pos;
	public Joystick joystick;
	bool running;
	/// <summary>
	/// True from punching until stopPunch runs; Update only raycasts for hits inside this window.
	/// </summary>
	bool punchingBool;
	Animation anim;
	RaycastHit hit;
	Ray ray;
	
	// for cast rays
	
	GameObject middle;
	bool dead;

	/// <summary>
	/// Dead-body templates. Each hit stores the spawned instance back into its field, so a later
	/// hit on the same citizen clones that instance.
	/// </summary>
	public GameObject citizen1Dead;
	public GameObject citizen2Dead;
	public GameObject citizen3Dead;
	public GameObject citizen4Dead;
	public GameObject citizen5Dead;

	/// <summary>
	/// Scene object shown on a hit and hidden by nowDestroy; the length of its coinAnimation clip
	/// sets the delay before scoring.
	/// </summary>
	public GameObject cashFall;

	public GameObject cashFallPrefab;

	AudioClip coinSound;

	AudioClip deathSound;
	// Use this for initialization
	void Start ()
	{
		coinSound = Resources.Load<AudioClip>("Sounds/coinSound");
		deathSound = Resources.Load <AudioClip>("Sounds/DeathSound");
		// The scene must contain an object named middle, or Update's first line has no object to
		// move.
		middle = GameObject.Find("middle");
		anim = transform.GetComponent<Animation>();
		charactercontroller = transform.GetComponent<CharacterController>();
		running = false;
	}
	// Update is called once per frame
	void Update ()
	{
		// Keeps the ray origin one unit above the character's pivot; a character at y 0 casts from
		// y 1.
		middle.transform.position =	new Vector3(transform.position.x,transform.position.y + 1,transform.position.z);
		if(punchingBool){
			// The punch reaches as far as the drawn ray, 0.2 units.
			Vector3 forward = middle.transform.TransformDirection(Vector3.forward) * 0.2f;
			Debug.DrawRay(middle.transform.position, forward, Color.green);
			ray = new Ray(middle.transform.position, forward);
			// The distance passed equals the ray length, 0.2, because forward was already scaled.
			if(Physics.Raycast(ray,out hit,forward.magnitude))
			{
				// Only exact collider names citizen1 to citizen5 count, and any other hit is
				// ignored. Deactivating the citizen removes it from later raycasts, so the rest of
				// the same punch window cannot hit it again.
				if(hit.collider.name == "citizen1")
				{
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen1Dead = Instantiate(citizen1Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen1Dead.SetActive(true);
					// Each hit schedules its own nowDestroy, so two hits within one coin animation
					// score twice.
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name == "citizen2")
				{
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen2Dead = Instantiate(citizen2Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen2Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name == "citizen3")
				{
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen3Dead = Instantiate(citizen3Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen3Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name == "citizen4")
				{
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen4Dead = Instantiate(citizen4Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen4Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name == "citizen5")
				{
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen5Dead = Instantiate(citizen5Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen5Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				
			}
		}
		
		if(!GameController.IsGameOver && !GameController.IsGamePaused){
			// The bands overlap. For y between 0.5 and 0.6 both this block and the run block
			// execute, and run, coming second, sets the speed to 3.5.
			if (joystick.position.y > 0.2f && joystick.position.y < 0.6f) {
				transform.animation.CrossFade ("walk", 0.3f);
				pos = transform.forward * 1.5f * Time.deltaTime;
			}
			if (joystick.position.y > 0.5f){//run
				transform.animation.CrossFade("run",0.3f);
				pos = transform.forward * 3.5f * Time.deltaTime;
			}
			if (joystick.position.y < -0.3f) {
				transform.animation.CrossFade ("walk", 0.3f);
				pos = -transform.forward * 1.5f * Time.deltaTime;
			}
			// Turning is a fixed one degree per frame, with no deltaTime scaling.
			if (joystick.position.x > 0.5f)
				transform.Rotate (0f, 1f, 0f);
			if (joystick.position.x < -0.5f)
				transform.Rotate (0f, -1f, 0f);
			// The idle clip is only cross-faded on Android, with the stick centred horizontally
			// and no clip playing.
			if (joystick.position.x < 0.1f && joystick.position.x > -0.1f && Application.platform == RuntimePlatform.Android && !animation.isPlaying) {
				transform.animation.CrossFade ("idle", 0.3f);
			}
			// Adds a fall of 18.9 units per second. With no stick input pos is zero, so only this
			// drop is applied.
			pos.y -= Time.deltaTime * 18.9f;
			charactercontroller.Move (pos);
			// Clearing pos stops a frame without input from repeating the previous frame's step.
			pos = Vector3.zero;
			// In the editor, keyboard axes move the character as well, on top of the joystick
			// move, and force the run clip.
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
				charactercontroller.Move (new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * 2.5f * Time.deltaTime);
				transform.animation.Play ("run");
			}
		}
	}
	/// <summary>
	/// Sets the punch clip to layer 1 so it blends over the movement clips instead of replacing
	/// them. punchingBool stays true for the clip's length.
	/// </summary>
	public void punching(){
		if(!GameController.IsGamePaused && !GameController.IsGameOver){
			punchingBool = true;
			animation["Animation3"].layer = 1;
			anim.Blend("Animation3", 1f, 0.3f);		
			Invoke("stopPunch",animation["Animation3"].length);
		}
	}
	void stopPunch(){
		punchingBool = false;
	}
	/// <summary>
	/// Scheduled by a hit. Scores the kill, plays the coin sound and hides the cash effect again.
	/// </summary>
	void nowDestroy()
	{
		addScore ();
		addKills();
		audio.PlayOneShot (coinSound);
		cashFall.SetActive(false);
	}
	void addScore()
	{
		// GetInt returns 0 for a missing key, so the first kill stores 500.
		PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 500);
	}
	void addKills()
	{
		PlayerPrefs.SetInt ("kills", PlayerPrefs.GetInt ("kills") + 1);
	}
}
