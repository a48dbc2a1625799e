/*
 * Runs one level from start to finish. Start resets the shared static flags, loads the dialog
 * sprites and sound clips, and creates a Timer object whose duration comes from a per-level table.
 * It then freezes time with timeScale 0 until hideObjective unfreezes it. The button handlers
 * pause, resume or load scenes, and each one sets timeScale first. GameOverMessage stops time and
 * the timer, plays a sound and fills the game-over dialog through Createdialoge. Scores and
 * unlocked levels are kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

	public GameObject PauseButton;
	public GameObject PauseDialoge;
	public GameObject GameControls;
	public GameObject TimeGameOver;
	public GameObject ScoreGameOver;
	public GameObject GameOverDialoge;
	public GameObject GameOverImage;
	public static bool IsGamePaused;
	public GameObject  Nextbutton;
	public static bool IsGameOver;
	private Sprite crashed;
	private Sprite timesUp;
	private Sprite voilation;
	private Button pausebutton;
	public bool flight;
	public GameObject planeControls;
	Timer t;
	public static int[] TimerPerlevel;
	public GameObject[] Trailers;
	public GameObject[] cars;
	private AudioSource audiosource;
	private AudioClip win,failed;
	private bool showads;
	private string carName,TrailerName;
	public static int counter=0;
	public GameObject objective;
	public static bool showSteering=false;
	public bool trailer_look;
	public GameObject help;
	// Use this for initialization
	void Start ()
	{
		counter = 0;	
		Help.helped = true;
		showSteering = false;
		objective = GameObject.Find ("Objective");
		crashed = Resources.Load<Sprite> ("Dialogs/crashed");
		voilation = Resources.Load<Sprite> ("Dialogs/voilation");
		timesUp = Resources.Load<Sprite> ("Dialogs/TIMES-UP");
		cars = GameObject.FindGameObjectsWithTag ("playercar");
		carName = PlayerPrefs.GetString ("carName");
		TrailerName = PlayerPrefs.GetString ("TrailerName");
		audiosource = gameObject.AddComponent<AudioSource> ();
		audiosource.rolloffMode = AudioRolloffMode.Linear;

		win = Resources.Load<AudioClip> ("Sounds/mission_complete");
		failed = Resources.Load<AudioClip> ("Sounds/fail");
		IsGameOver = false;
		IsGamePaused = false;
		pausebutton = PauseButton.GetComponent<Button> ();
		GameObject GO = new GameObject ("Timer");
			t = GO.AddComponent<Timer>();
			// The table is indexed by loadedLevel - 4, so scene 4 gets 50 and scene 6 gets 100.
			// Any scene outside 4 to 13 throws IndexOutOfRangeException.
			TimerPerlevel= new int[10]{50, 50, 100, 50, 50, 100, 100, 50, 100, 50 };
			createTimer (TimerPerlevel[Application.loadedLevel - 4]);
		// The level stays frozen until hideObjective sets timeScale back to 1.
		Time.timeScale = 0;
		if(Application.platform==RuntimePlatform.Android){
			AdsTest.ShowLeadboltAudioAD();
		}
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}
	
	public void PauseGame ()
	{
		// This guard stops a pause during game over and a second pause.
		if (!IsGameOver && !IsGamePaused) {
			IsGamePaused = true;
			PauseDialoge.SetActive (true);
			Time.timeScale = 0;
		}
	}
	
	public void ResumeGame ()
	{
		IsGamePaused = false;
		PauseDialoge.SetActive (false);
		Time.timeScale = 1;
	}

	public void RestartGame ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			AdmobAd.Instance ().LoadInterstitialAd (false);
		} 
		// timeScale is global and survives a scene load, so normal time is restored before the
		// reload.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);

	}
	public void NextButton ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			AdmobAd.Instance().LoadInterstitialAd(false);
		}

		Time.timeScale = 1;
		Application.LoadLevel ( Application.loadedLevel+1);
		
	}
	
	public void MainMenuButton ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	private Timer createTimer (int time)
	{
		t.SetTimeDuration   (time);
		t.Start ();
		return t;
	}
	/// <summary>
	/// Codes: 1 is a win, 2 is time up, 3 is a crash and 4 is a violation. Any other code only
	/// triggers the Android ad call.
	/// </summary>
	public void GameOverMessage (int messageID)
	{
		

		if (Application.platform == RuntimePlatform.Android) {

			AdsTest.ShowChatboost();
		} 
			// Win
		if (messageID == 1) {
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			// A null sprite selects the win branch of Createdialoge.
			Createdialoge (null);
			audio.PlayOneShot(win);
			GameControls.SetActive(false);
			showads=false;
		
		}
		// timesup
		if (messageID == 2) {
			audio.PlayOneShot(failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge (timesUp);
			
			GameControls.SetActive(false);
			
			showads=false;
		}

		// player car crashed
		if (messageID == 3) {
			audio.PlayOneShot(failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge (crashed);
			
			GameControls.SetActive(false);
			
			showads=false;
		}

		// voilation
		if (messageID == 4) {
			audio.PlayOneShot(failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge (voilation);
			
			GameControls.SetActive(false);
			
			showads=false;
		}
	}

	void Createdialoge (Sprite failImage)
	{
		// A null image means a win: the score is raised, the next level is unlocked and the Next
		// button may be shown. A failure image instead shows the stored score unchanged and hides
		// Next.
		if (failImage == null) {
			GameOverDialoge.SetActive (true);
			TimeGameOver.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Seconds").ToString () + " Sec";
			ScoreGameOver.GetComponent<Text> ().text = ScoreCalculator ().ToString ();
			
			
			// The scene index minus 3 is the level number, so scene 4 is level 1. From scene 5
			// with levels 2 stored, levels becomes 3. An already higher value is left alone.
			if (PlayerPrefs.GetInt ("levels", 1) <= Application.loadedLevel - 3)
				PlayerPrefs.SetInt ("levels", Application.loadedLevel - 3 + 1);
			
			// Scene 13 is the last level, so it has no Next button.
			if (Application.loadedLevel < 13) {
				Nextbutton.SetActive (true);
			} else {
				Nextbutton.SetActive (false);
			}
			
		} else {
			
			GameOverDialoge.SetActive (true);
			TimeGameOver.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Seconds").ToString () + " Sec";
			ScoreGameOver.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Score").ToString ();
			GameOverImage.GetComponent<Image> ().sprite = failImage;
			Nextbutton.SetActive (false);
		}
	}

	/// <summary>
	/// Adds 1000 to the stored Score on each call. A missing or zero Score yields 1000, and 2000
	/// yields 3000.
	/// </summary>
	int ScoreCalculator ()
	{
		
		int score;
		
		if (PlayerPrefs.GetInt ("Score") == 0) {
			score = 1000;
			PlayerPrefs.SetInt ("Score", score);
			return score;
		} else {
			score = PlayerPrefs.GetInt ("Score");
			score = score + 1000;
			PlayerPrefs.SetInt ("Score", score);
			return score;
		}
	}
	void carActive(){
		// Deactivates every tagged car whose name differs from the stored carName, leaving only
		// the chosen one active.
		foreach (GameObject car in cars) {
			if(carName!=car.name){
				car.SetActive(false);
			}
		}
	}
	void trailerActive(){
		foreach (GameObject trailer in Trailers) {
			if(TrailerName!=trailer.name){
				trailer.SetActive(false);
			}
		}
	}
	public void hideObjective(){
		
		objective.SetActive (false);
		showSteering = true;
		// Invoke runs on scaled time, so timeScale must be 1 for hideHelp to fire after 2 seconds.
		// The plane controls appear only once the help is hidden.
		if (flight) {
			help.SetActive(true);
			Time.timeScale=1;
			Invoke("hideHelp",2f);
		}
		else
			Time.timeScale=1;

	}
	void hideHelp(){
		help.SetActive (false);
		planeControls.SetActive(true);
	}
	void camLook(){
	
		// The camera follows the object named by carName. Car0 sits closer, at distance 7, and
		// every other car sits at 8.
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (GameObject.Find (carName).transform);
		if (carName == "Car0") {
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 7;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 3;
		} else {
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 8;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 3;
		}
	}
}
