/*
 * Counts level time since Start, leaving out paused spans. Each frame it shows the seconds left
 * for the current level in the TimerText label and stores the elapsed seconds in preferences. When
 * Toggle reports that timeDelay seconds have passed since its last trigger, it sends game-over
 * code 2 to the main camera. Each pause must be followed by resume so the paused span is added.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{
	
	
	
	
	private bool isStarted;
	
	private bool isPaused;
	private float timeDelay;
	private GameObject TimerDispaly;

	
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;

	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	float remainingSeconds;
	
	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0;	
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void Start()
	{	
		TimerDispaly = GameObject.Find("TimerText");
		reset();
		startTime = 0;
		start=Time.timeSinceLevelLoad;
		isStarted=true;
		isPaused = false;
	}
	void Update()
	{
		// Uses seconds as last computed by Toggle on the previous frame. A 120-second level with
		// 30.4 elapsed shows 90.
		remainingSeconds = GameController.TimerPerlevel[Application.loadedLevel-4] - Mathf.RoundToInt((float)seconds);
		
		TimerDispaly.GetComponent<Text>().text= remainingSeconds.ToString();

		PlayerPrefs.SetInt("Seconds", Mathf.RoundToInt((float)seconds));
		if(Toggle() && !GameController.IsGameOver)
		{
			GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 2);
			PlayerPrefs.SetInt("Seconds", Mathf.RoundToInt((float)seconds));
		}
		
		
	}
	
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void resume()
	{
		isPaused = false;
		// Adds this pause span. Resuming 8 seconds after pause adds 8.
		paused_seconds  +=  (Time.timeSinceLevelLoad - start_paused_seconds)  ;
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	public void Increment(float t)
	{
		// Moving start later shortens the elapsed time; a start later than now resets the timer.
		start+=t;
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	public void Decrement(float t)
	{
		start-=t;
		if(start < 0)
		{
			reset();
		}
		
	}
	
	public int GetElapsedTime()
	{
		if(!isPaused)
		{
			// Elapsed equals time since load minus start minus paused time. For example, 50 - 5 -
			// 10 gives 35.
			seconds = (Time.timeSinceLevelLoad - start  - paused_seconds);
			
			
			return (int) seconds;
		}
		
		return (int)seconds;
	}
	
	public float GetElapsedSeconds()
	{
		if(!isPaused){	
			seconds = (Time.timeSinceLevelLoad - start  - paused_seconds);
			
			return (float) (seconds);
		}
		
		return (float) (seconds)  ;

	}
	
	public bool Toggle()
	{
		if(!isPaused)
		{
			seconds = (Time.timeSinceLevelLoad - start  - paused_seconds);
			
			// On a trigger, startTime moves to now, so the next trigger needs another full
			// timeDelay.
			if((seconds - startTime) >= timeDelay)
			{
				startTime = seconds;
				return true;
			}
			else{
				return false;
			}
		}
		return false;
	}

	
}
