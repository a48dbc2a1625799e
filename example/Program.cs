/*
 * Each step needs the scene that the steps before it loaded, because GameObject.Find returns only
 * active objects by name and gives null for anything hidden or not yet built. Frames from
 * Host.Frame or Host.Run are what run Start, Update and any Invokes that are due.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the engine would and plays one level through to its win, printing what the
/// game's scripts computed on the way.
/// </summary>
public static class Program {

	public static void Main()
	{
		// This has to be set before the first LoadLevel, because Host.Load builds a scene only
		// through this callback; without it every scene would stay empty.
		Host.buildScene = Scenes.Build;
		Application.LoadLevel(0);
		Host.Run(1.1f);
		Console.WriteLine("splash -> scene " + Application.loadedLevel);
		// This one frame runs Start on the new scene's scripts before the menu is called directly.
		Host.Frame(0.02f);
		GameObject.Find("Menu").GetComponent<MainMenuScene>().Playbutton();
		Console.WriteLine("Play -> scene " + Application.loadedLevel);
		Host.Frame(0.02f);
		GameObject.Find("LevelSelection").GetComponent<LevelSelectionScript>().CheckLevelIslocked(0);
		Console.WriteLine("level 1 -> scene " + Application.loadedLevel + ", stored level " + PlayerPrefs.GetInt("level") + ", unlocked " + PlayerPrefs.GetInt("levels"));

		Host.Run(7f);
		GameObject ok = GameObject.Find("OK");
		// OK can be found only while it is active, so the comparison tells whether it is shown.
		Console.WriteLine("call: \"" + GameObject.Find("CallText").GetComponent<Text>().text + "\", OK shows: " + (ok != null) + ", timer " + Text("TimerText"));
		GameObject.Find("Main Camera").GetComponent<GameController>().hideObjective();

		GameObject car = GameObject.Find("Car0");
		// Input.GetAxis reads this table; 0.5 s is 25 frames, and the value is set back to 0 so
		// that later frames see no steering.
		Host.axes["Horizontal"] = 1;
		Host.Run(0.5f);
		Host.axes["Horizontal"] = 0;
		Console.WriteLine("right arrow for 0.5 s -> steerInput " + car.GetComponent<CarControllerV2>().steerInput);
		GameObject.Find("RightButton").GetComponent<Button>().onClick.Invoke();
		Console.WriteLine("right indicator on: " + (GameObject.Find("RightLight") != null));

		Host.Run(12f);
		Console.WriteLine("after 12 s of driving, timer " + Text("TimerText"));
		GameObject.Find("Finish").SendMessage("OnTriggerEnter", GameObject.Find("Chassis").GetComponent<Collider>());
		Host.Frame(0.02f);
		Console.WriteLine("finish reached: time " + Text("TimeGameOver") + ", score " + Text("ScoreGameOver")
			+ ", Next shows: " + (GameObject.Find("Nextbutton") != null) + ", unlocked levels " + PlayerPrefs.GetInt("levels"));
	}

	/// <summary>
	/// This throws when no active object has that name, because Find then returns null.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}
}
