/*
 * Drives the car scene, level 4 unless a test loads another, through the engine host and checks
 * steering, indicators, traffic zones, finishes and crashes. Each test sets input on Host or
 * Input, advances time with Host.Frame or Host.Run in 0.02 s frames, and reads the result from
 * components found by name or from the game-over dialog's sprite name. The touch helpers place
 * fingers as offsets from the steering wheel's centre. Timed events are pinned between a run just
 * short of their delay and one just past it.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : EngineTest {

	/// <summary>
	/// Looked up by name on each access, so it returns the car of whichever scene is loaded at that
	/// moment.
	/// </summary>
	static CarControllerV2 Car { get { return GameObject.Find("Car0").GetComponent<CarControllerV2>(); } }

	// A touch on the wheel, placed from the wheel's centre (120.5, 164.5 on the 800 x 480 screen).
	static void Touch(TouchPhase phase, float x, float y)
	{
		// Each call replaces the whole touch list and runs one 0.02 s frame, so each phase lasts
		// one frame; no finger id is set.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(120.5f + x, 164.5f + y) } };
		Host.Frame(0.02f);
	}

	// Several touches at once, each with its finger id.
	static void Touches(params Touch[] touches)
	{
		Input.touches = touches;
		Host.Frame(0.02f);
	}

	/// <summary>
	/// Same wheel-relative offset as Touch, but with an explicit finger id, for frames where
	/// several fingers share the list.
	/// </summary>
	static Touch Finger(int id, TouchPhase phase, float x, float y)
	{
		return new Touch { fingerId = id, phase = phase, position = new Vector2(120.5f + x, 164.5f + y) };
	}

	[Fact]
	public void ArrowKeyTurnsTheWheelUpToFullLock()
	{
		StartLevel();
		Host.axes["Horizontal"] = 1;
		// 60 frames of 0.02 s hold full right input for 1.2 s; the test expects steerInput to end
		// at exactly 1, not above it.
		Host.Run(60 * 0.02f);
		Assert.Equal(1f, Car.steerInput);
	}

	[Fact]
	public void TouchOnTheWheelTurnsItHeldWhilePausedAndRunsBackWhenReleased()
	{
		// The touch wheel is tested on the Android platform; level 4 is loaded by hand so hcamera
		// can be added before the first frame runs.
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel(4);
		Make("hcamera", typeof(Camera));
		Begin();
		// A touch that begins 300 right of the centre is off the wheel, so dragging it leaves
		// steerInput at 0.
		Touch(TouchPhase.Began, 300, 0);
		Touch(TouchPhase.Moved, 300, 50);
		Assert.Equal(0, Car.steerInput);
		// A drag from the upper left, across the top, down to the right side; the test expects
		// 90/270, about 0.333, to three decimals.
		Touch(TouchPhase.Began, -50, 50);
		Touch(TouchPhase.Moved, 0, 50);
		Touch(TouchPhase.Moved, 50, 50);
		Touch(TouchPhase.Moved, 50, 0);
		Assert.Equal(90f / 270, Car.steerInput, 3);
		// While Rotation is paused, releasing the finger leaves the wheel where it was.
		GameObject.Find("Car0").GetComponent<Rotation>().Pause(true);
		Touch(TouchPhase.Ended, 50, 0);
		Assert.Equal(90f / 270, Car.steerInput, 3);
		GameObject.Find("Car0").GetComponent<Rotation>().Pause(false);
		// Once unpaused, a release starts the return: one frame later steerInput is between 0.01
		// and 0.3, and after 0.2 s with no touches it is 0.
		Touch(TouchPhase.Ended, 50, 0);
		Assert.InRange(Car.steerInput, 0.01f, 0.3f);
		Input.touches = new Touch[0];
		Host.Run(0.2f);
		Assert.Equal(0, Car.steerInput);
		// Other fingers come and go beside the wheel's finger 1 and shift its index; only finger 1
		// releases the wheel.
		Touch off = Finger(0, TouchPhase.Began, 600, 0);
		// Finger 0, 600 right of centre, sits at index 0 while finger 1 grips the wheel at index 1
		// and repeats the same drag.
		Touches(off, Finger(1, TouchPhase.Began, -50, 50));
		off.phase = TouchPhase.Stationary;
		Touches(off, Finger(1, TouchPhase.Moved, 0, 50));
		Touches(off, Finger(1, TouchPhase.Moved, 50, 50));
		Touches(off, Finger(1, TouchPhase.Moved, 50, 0));
		off.phase = TouchPhase.Ended;
		Touches(off, Finger(1, TouchPhase.Stationary, 50, 0));
		// With finger 0 gone, finger 1 moves to index 0 and finger 2 takes index 1; finger 2
		// ending and beginning again must not release the wheel.
		Touches(Finger(1, TouchPhase.Stationary, 50, 0), Finger(2, TouchPhase.Began, 600, 0));
		Touches(Finger(1, TouchPhase.Stationary, 50, 0), Finger(2, TouchPhase.Ended, 600, 0));
		Touches(Finger(1, TouchPhase.Stationary, 50, 0), Finger(2, TouchPhase.Began, 600, 0));
		Assert.Equal(90f / 270, Car.steerInput, 3);
		// Finger 1 ending starts the return although finger 2 stays down; the next frame lists
		// only finger 2.
		Touches(Finger(1, TouchPhase.Ended, 50, 0), Finger(2, TouchPhase.Stationary, 600, 0));
		Touches(Finger(2, TouchPhase.Stationary, 600, 0));
		Assert.InRange(Car.steerInput, 0.01f, 0.3f);
		Input.touches = new Touch[0];
	}

	[Fact]
	public void IndicatorButtonsToggleTheLightsAndTheInnerCamera()
	{
		StartLevel();
		// Right lights the right indicator and its inner view; Left switches sides, turning the
		// right light off, and a second Left turns the left light off.
		Click("RightButton");
		Assert.True(Shown("RightLight") && Shown("RightInner"));
		Click("LeftButton");
		Assert.True(Shown("LeftLight"));
		Assert.False(Shown("RightLight"));
		Click("LeftButton");
		Assert.False(Shown("LeftLight"));
		Click("CamButton");
		Assert.True(Shown("InnerCam"));
		Click("CamButton");
		Assert.False(Shown("InnerCam"));
	}

	[Fact]
	public void IndicatorsStayOffBeforeTheTutorialEndsAndAfterGameOver()
	{
		GameController game = StartLevel();
		// Before the tutorial is done the indicator button is ignored; after GameOverMessage(3) it
		// is ignored again, and a frame later the right light's sound is disabled.
		Help.helped = false;
		Click("RightButton");
		Assert.False(Shown("RightLight"));
		Help.helped = true;
		game.GameOverMessage(3);
		Click("RightButton");
		Assert.False(Shown("RightLight"));
		Host.Frame(0.02f);
		Assert.False(GameObject.Find("Car0").GetComponent<IndicatorControl>().rightIndicatorLight.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void AFastTurnInASquareWithoutTheIndicatorIsAViolation()
	{
		StartLevel();
		GameObject car = GameObject.Find("Car0");
		// Inside a zone tagged square, turning right at 5 units/s with no indicator ends the game
		// with the voilation image between 1.5 and 2.5 s.
		car.SendMessage("OnTriggerEnter", Zone("Square", "square"));
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		Host.axes["Horizontal"] = 1;
		Host.Run(1.5f);
		Assert.False(GameController.IsGameOver);
		Host.Run(1f);
		Assert.Equal("voilation", DialogImage());
	}

	[Fact]
	public void TurnsWithTheIndicatorOnOrOutsideTheSquareAreFreeButAStopCrashes()
	{
		StartLevel();
		GameObject car = GameObject.Find("Car0");
		Collider square = Zone("Square", "square");
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		Host.axes["Horizontal"] = 1;
		// The indicator is on for the whole second in the square; the 3 s of turning after it is
		// off happen outside the square.
		Click("RightButton");
		car.SendMessage("OnTriggerEnter", square);
		Host.Run(1f);
		car.SendMessage("OnTriggerExit", square);
		Click("RightButton");
		Host.Run(3f);
		Assert.False(GameController.IsGameOver);
		// A zone tagged stop crashes the car within 0.2 s.
		car.SendMessage("OnTriggerEnter", Zone("Stop", "stop"));
		Host.Run(0.2f);
		Assert.Equal("crashed", DialogImage());
	}

	[Fact]
	public void TutorialStepsRunOnlyInOrder()
	{
		Help help = Make("Help", typeof(Help)).GetComponent<Help>();
		// Hints in tutorial order: race, brake, clutch, gear, indicator, steer; only the race hint
		// starts active.
		GameObject[] hints = { Make("race"), Hidden("brake"), Hidden("clutch"), Hidden("gear"), Hidden("indicator"), Hidden("steer") };
		help.raceHelp = hints[0];
		help.brakeHelp = hints[1];
		help.clutchHelp = hints[2];
		help.gearHelp = hints[3];
		help.indicatorHelp = hints[4];
		help.steerHelp = hints[5];
		Host.Frame(0.02f);
		// Hiding a hint out of turn shows nothing: brake before race leaves clutch hidden, and
		// gear before its turn leaves indicator hidden.
		help.brakeHelpHide();
		Assert.False(hints[2].activeSelf);
		// Hiding the current step, race, hides it and shows the brake hint.
		help.racehelpHide();
		Assert.False(hints[0].activeSelf);
		Assert.True(hints[1].activeSelf);
		help.gearHrlpHide();
		Assert.False(hints[4].activeSelf);
		help.brakeHelpHide();
		help.clutchHelphide();
		help.gearHrlpHide();
		help.indicatorHelpHide();
		Assert.True(hints[5].activeSelf);
		// The steer hint lasts about 2 s: Help.helped is still false at 1.9 s, and by 2.1 s it is
		// true and the hint hidden.
		Host.Run(1.9f);
		Assert.False(Help.helped);
		Host.Run(0.2f);
		Assert.False(hints[5].activeSelf);
		Assert.True(Help.helped);
	}

	[Fact]
	public void ReachingTheFinishStopsTheCarAndWinsOnce()
	{
		StartLevel();
		Rigidbody car = GameObject.Find("Car0").GetComponent<Rigidbody>();
		Collider chassis = GameObject.Find("Chassis").GetComponent<Collider>();
		car.velocity = new Vector3(0, 0, 10);
		// The chassis entering the finish stops the car, hides the controls and shows a score of
		// 1000.
		GameObject.Find("Finish").SendMessage("OnTriggerEnter", chassis);
		Assert.Equal(0, car.velocity.magnitude);
		Assert.False(Shown("Controls"));
		Assert.Equal("1000", Text("ScoreGameOver"));
		car.velocity = new Vector3(0, 0, 10);
		// A second entry changes nothing: the velocity of 10 stays and the score is not added
		// again.
		GameObject.Find("Finish").SendMessage("OnTriggerEnter", chassis);
		Assert.Equal(10, car.velocity.magnitude);
		Assert.Equal("1000", Text("ScoreGameOver"));
	}

	[Fact]
	public void AHeapReachingItsFinishWins()
	{
		StartLevel();
		GameObject truck = Make("miniTruck", typeof(Rigidbody), typeof(CarControllerV2));
		// The heap zone is tagged Finish and parented to the truck, so reaching the goal stops the
		// truck's own rigidbody.
		Collider heap = Zone("TruckHeap", "Finish");
		heap.transform.parent = truck.transform;
		truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		GameObject goal = Make("HeapGoal", typeof(BoxCollider), typeof(HeapReached));
		// The car's chassis reaching the heap goal does not win; only the heap does.
		goal.SendMessage("OnTriggerEnter", GameObject.Find("Chassis").GetComponent<Collider>());
		Assert.False(GameController.IsGameOver);
		goal.SendMessage("OnTriggerEnter", heap);
		Assert.Equal(0, truck.GetComponent<Rigidbody>().velocity.magnitude);
		Assert.False(Shown("Controls"));
		Assert.Equal("1000", Text("ScoreGameOver"));
	}

	[Fact]
	public void DrowningSinksWhatEntersAndCrashesButLeavesHeaps()
	{
		StartLevel();
		GameObject water = Make("Water", typeof(BoxCollider), typeof(Drowned));
		water.transform.position = new Vector3(0, -1, 30);
		Collider heap = Zone("Heap", "heap");
		// A collider tagged heap stays where it is, at the origin, and the camera keeps following.
		water.SendMessage("OnTriggerEnter", heap);
		AssertNear(Vector3.zero, heap.transform.position);
		Assert.True(Follow.enabled);
		Collider jet = Zone("Jet", "Untagged");
		// Any other collider is moved to the water's x and z at y -9, 8 below the water's -1, the
		// follow camera stops, and a crash comes 1.9 to 2.1 s later.
		water.SendMessage("OnTriggerEnter", jet);
		AssertNear(new Vector3(0, -9, 30), jet.transform.position);
		Assert.False(Follow.enabled);
		Host.Run(1.9f);
		Assert.False(GameController.IsGameOver);
		Host.Run(0.2f);
		Assert.Equal("crashed", DialogImage());
	}

	[Fact]
	public void HittingSomethingShowsFireThenCrashes()
	{
		StartLevel();
		GameObject jet = Make("Jet", typeof(Hitting));
		jet.GetComponent<Hitting>().fire = Hidden("Fire");
		// An untagged wall collision shows the fire at once and crashes between 4.9 and 5.1 s.
		jet.SendMessage("OnCollisionEnter", new Collision(Zone("Wall", "Untagged")));
		Assert.True(Shown("Fire"));
		Host.Run(4.9f);
		Assert.False(GameController.IsGameOver);
		Host.Run(0.2f);
		Assert.Equal("crashed", DialogImage());
	}

	[Fact]
	public void WaterFreesTheJetCameraWhereItStood()
	{
		StartLevel();
		GameObject jet = Make("Jet", typeof(Hitting));
		jet.transform.position = new Vector3(100, 50, 200);
		Transform camera = Make("Jet Camera").transform;
		camera.parent = jet.transform;
		// Under an unrotated jet at (100, 50, 200), the camera at local (0, 2, -6) sits at world
		// (100, 52, 194).
		camera.localPosition = new Vector3(0, 2, -6);
		Collider water = Zone("Water", "water");
		// A water-tagged hit unparents the camera but keeps its world position, disables the water
		// collider and crashes after about 3 s.
		jet.SendMessage("OnCollisionEnter", new Collision(water));
		Assert.Null(camera.parent);
		AssertNear(new Vector3(100, 52, 194), camera.position);
		Assert.False(water.enabled);
		Host.Run(2.9f);
		Assert.False(GameController.IsGameOver);
		Host.Run(0.2f);
		Assert.Equal("crashed", DialogImage());
	}
}
