/*
 * Host.Load calls Build with the index after it has cleared the old scene: 0 gives the splash, 1
 * the menu, 2 the level selection, and 4 to 13 share one level layout, while 3 or any other index
 * leaves the scene empty. GameObject.Find cannot return inactive objects, so scripts reach the
 * hidden ones only through the fields set here.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds in code the objects that each scene holds for the game's scripts, with
/// the fields that the scene would set.
/// </summary>
public static class Scenes {

	public static void Build(int scene)
	{
		if(scene==0)
			Make("Splash", typeof(Saplash));
		if(scene==1)
			Make("Menu", typeof(AudioSource), typeof(MainMenuScene)).GetComponent<MainMenuScene>().exitDailog = Hidden("ExitDialog");
		if(scene==2)
		{
			LevelSelectionScript selection = Make("LevelSelection", typeof(AudioSource), typeof(LevelSelectionScript)).GetComponent<LevelSelectionScript>();
			// Ten active markers, Level1 to Level10, and ten inactive locks in the same order.
			selection.Levels = Enumerable.Range(1, 10).Select(n => Make("Level" + n).transform).ToArray();
			selection.locks = Enumerable.Range(1, 10).Select(n => Hidden("Lock" + n).transform).ToArray();
			selection.Loading = Hidden("Loading");
		}
		if(scene>=4 && scene<=13)
			Level();
	}

	static void Level()
	{
		Make("TimerText", typeof(Text));
		GameController game = Make("Main Camera", typeof(Camera), typeof(SmoothFollow), typeof(GameController)).GetComponent<GameController>();
		game.PauseButton = Make("PauseButton", typeof(Button));
		game.PauseDialoge = Hidden("PauseDialoge");
		game.GameControls = Make("Controls");
		game.GameOverDialoge = Hidden("GameOverDialoge");
		game.TimeGameOver = Make("TimeGameOver", typeof(Text));
		game.ScoreGameOver = Make("ScoreGameOver", typeof(Text));
		game.GameOverImage = Make("GameOverImage", typeof(Image));
		game.Nextbutton = Hidden("Nextbutton");
		game.help = Hidden("FlightHelp");
		game.planeControls = Hidden("PlaneControls");
		ObjectiveText call = Make("Objective", typeof(ObjectiveText)).GetComponent<ObjectiveText>();
		call.objtext = Make("CallText", typeof(Text)).GetComponent<Text>();
		call.okButton = Hidden("OK");

		GameObject car = Make("Car0", typeof(Rigidbody), typeof(AudioSource), typeof(CarControllerV2), typeof(Rotation), typeof(IndicatorControl), typeof(IndicatorManager));
		car.tag = "playercar";
		// Chassis is parented after it is created, so it keeps the origin as its world place; as a
		// child it is active only while Car0 is, and its BoxCollider is the collider that Program
		// hands to Finish.
		Make("Chassis", typeof(BoxCollider)).transform.parent = car.transform;
		IndicatorControl indicators = car.GetComponent<IndicatorControl>();
		indicators.rightIndicatorLight = Hidden("RightLight", typeof(AudioSource));
		indicators.leftIndicatorLight = Hidden("LeftLight", typeof(AudioSource));
		indicators.rightInner = Hidden("RightInner");
		indicators.leftInner = Hidden("LeftInner");
		indicators.innerCam = Hidden("InnerCam", typeof(Camera));
		car.GetComponent<IndicatorManager>().buttons = new IndicatorManager.controlButtons {
			rightButton = Make("RightButton", typeof(Button)),
			leftButton = Make("LeftButton", typeof(Button)),
			camButton = Make("CamButton", typeof(Button))
		};
		// Finish sits 100 units along z, the forward axis.
		Make("Finish", typeof(BoxCollider), typeof(Reached)).transform.position = new Vector3(0, 0, 100);
	}

	/// <summary>
	/// Components are added in the order given, after the Transform that the GameObject constructor
	/// adds; the object joins the scene list at once, so Find can return it before any frame runs.
	/// </summary>
	public static GameObject Make(string name, params Type[] components)
	{
		GameObject made = new GameObject(name);
		foreach(Type component in components)
			made.AddComponent(component);
		return made;
	}

	/// <summary>
	/// Host's frames skip scripts on inactive objects, so the Start of any script on this object
	/// waits until the object is activated.
	/// </summary>
	public static GameObject Hidden(string name, params Type[] components)
	{
		GameObject made = Make(name, components);
		made.SetActive(false);
		return made;
	}
}
