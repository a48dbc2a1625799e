/*
 * Builds small rigs of named objects for the world's scripts, the excavator, the joystick-driven
 * character, walking citizens, the snow rescue, snow pushing, colour changing, a spinner and the
 * follow camera, and drives each on the host clock. Helpers wire a script's public fields to
 * created or hidden objects and run one frame so the scripts start before the test acts. Rates of
 * turning and moving are read off positions after whole runs of 0.02 s frames.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class WorldTests : EngineTest {

	/// <summary>
	/// Loads level 4 and adds an excavator whose turn is limited to -45 left and 30 right; the
	/// hidden heaps, particles and camera are what digging and dropping show.
	/// </summary>
	static ExcavatprControl Excavator()
	{
		StartLevel();
		Make("camTrget");
		ExcavatprControl digger = Make("Excavator", typeof(Animation), typeof(ExcavatprControl)).GetComponent<ExcavatprControl>();
		digger.rotateryTop = Make("Blade");
		digger.bladeHeap = Hidden("BladeHeap");
		digger.bladeParticles = Hidden("BladeParticles");
		digger.innerHeap = Hidden("TruckHeap");
		digger.outerHeap = Make("SourceHeap");
		digger.innerCam = Hidden("DiggerCam");
		digger.maxRight = 30;
		digger.maxLeft = -45;
		Host.Frame(0.02f);
		return digger;
	}

	/// <summary>
	/// Presses a control, holds it for the given number of 0.02 s frames, then releases it.
	/// </summary>
	static void Hold(System.Action down, System.Action up, int frames)
	{
		down();
		Host.Run(frames * 0.02f);
		up();
	}

	[Fact]
	public void ExcavatorWinsWithItsThirdLoad()
	{
		ExcavatprControl digger = Excavator();
		for(int load = 0; load < 3; load++) {
			// While digging the follow distance is 9; after 2.1 s the blade carries a heap and the
			// distance is 15.
			digger.digging();
			Assert.Equal(9, Follow.distance);
			Host.Run(2.1f);
			Assert.True(Shown("BladeHeap"));
			Assert.Equal(15, Follow.distance);
			// 76 frames of left turn bring currentValue to -38, 0.5 a frame, where dropping fills
			// the truck; the right hold brings it back for the next load.
			Hold(digger.leftDown, digger.leftUp, 76);
			Assert.Equal(-38, digger.currentValue);
			digger.dropping();
			Host.Run(5.1f);
			// Each drop raises the truck heap's y scale by 1, and three loads bring the source
			// heap's to 0.
			Assert.Equal(load + 1, GameObject.Find("TruckHeap").transform.localScale.y);
			Hold(digger.rightDown, digger.rightUp, 76);
		}
		Assert.Equal(0, GameObject.Find("SourceHeap").transform.localScale.y);
		// The win comes between 2 and 2.5 s after the last turn back.
		Host.Run(2f);
		Assert.False(GameController.IsGameOver);
		Host.Run(0.5f);
		Assert.Equal("1000", Text("ScoreGameOver"));
	}

	[Fact]
	public void ExcavatorDigsNearTheCentreDropsAfterADigAndTurnsWithinItsLimits()
	{
		ExcavatprControl digger = Excavator();
		// Dropping at -40 with nothing dug, and digging at 25, both do nothing, so neither heap
		// appears.
		digger.currentValue = -40;
		digger.dropping();
		digger.currentValue = 25;
		digger.digging();
		Host.Run(2.6f);
		Assert.False(Shown("TruckHeap") || Shown("BladeHeap"));
		// 50 right frames from 25 would reach 50 but stop at maxRight, 30.
		Hold(digger.rightDown, digger.rightUp, 50);
		Assert.Equal(30, digger.currentValue);
		// The camera switch is ignored until the tutorial is done.
		Help.helped = false;
		digger.camSwitch();
		Assert.False(Shown("DiggerCam"));
		Help.helped = true;
		digger.camSwitch();
		Assert.True(Shown("DiggerCam"));
	}

	/// <summary>
	/// Animation3 is set to 0.5 s and the coin animation to 1 s, which fixes the punch and cash
	/// timings.
	/// </summary>
	static MaxController Max(out Joystick stick)
	{
		stick = Make("Joystick", typeof(Joystick)).GetComponent<Joystick>();
		Make("middle");
		GameObject max = Make("Max", typeof(Animation), typeof(AudioSource), typeof(CharacterController), typeof(MaxController));
		max.animation["Animation3"].length = 0.5f;
		MaxController controller = max.GetComponent<MaxController>();
		controller.joystick = stick;
		controller.cashFall = Hidden("Cash", typeof(Animation));
		controller.cashFall.animation["coinAnimation"].length = 1;
		controller.citizen1Dead = Hidden("DeadCitizen");
		Host.Frame(0.02f);
		return controller;
	}

	[Fact]
	public void JoystickWalksRunsBacksAndTurnsButNotWhilePaused()
	{
		Application.platform = RuntimePlatform.Android;
		Joystick stick;
		Transform max = Max(out stick).transform;
		// Stick 0.4 forward walks 1.5 in 1 s; 0.55 runs 3.5 more, to 5; -0.5 backs 1.5, to 3.5.
		stick.position = new Vector2(0, 0.4f);
		Host.Run(1f);
		Assert.Equal(1.5f, max.position.z, 1);
		stick.position = new Vector2(0, 0.55f);
		Host.Run(1f);
		Assert.Equal(5f, max.position.z, 1);
		stick.position = new Vector2(0, -0.5f);
		Host.Run(1f);
		Assert.Equal(3.5f, max.position.z, 1);
		// Full right for 1.8 s turns the character to face +x.
		stick.position = new Vector2(1, 0);
		Host.Run(90 * 0.02f);
		AssertNear(new Vector3(1, 0, 0), max.forward);
		// While paused, the stick moves nothing.
		GameController.IsGamePaused = true;
		stick.position = new Vector2(0, 0.55f);
		Host.Run(1f);
		Assert.Equal(3.5f, max.position.z, 1);
	}

	[Fact]
	public void APunchKnocksOutACitizenForCashButNotAfterGameOver()
	{
		Joystick stick;
		MaxController max = Max(out stick);
		GameObject citizen = Make("citizen1", typeof(Animation), typeof(CharacterController), typeof(CharactersScript));
		citizen.GetComponent<CharactersScript>().charcterTargets = new[] { Make("Far") };
		citizen.GetComponent<CharactersScript>().charcterTargets[0].transform.position = new Vector3(0, 0, 50);
		Host.Frame(0.02f);
		// The citizen is 0.6 ahead and 1 up; game over blocks the punch, and at 2 ahead it misses.
		citizen.transform.position = max.transform.position + new Vector3(0, 1, 0.6f);
		GameController.IsGameOver = true;
		max.punching();
		Host.Run(1f);
		Assert.True(citizen.activeSelf);
		GameController.IsGameOver = false;
		citizen.transform.position = max.transform.position + new Vector3(0, 1, 2);
		max.punching();
		Host.Run(1f);
		Assert.True(citizen.activeSelf);
		citizen.transform.position = max.transform.position + new Vector3(0, 1, 0.6f);
		// In reach, one frame knocks the citizen out: it is deactivated with its scripts off, a
		// dead clone stands at its place, and the cash shows.
		max.punching();
		Host.Frame(0.02f);
		Assert.False(citizen.activeSelf);
		Assert.False(citizen.GetComponent<CharactersScript>().enabled || citizen.GetComponent<CharacterController>().enabled);
		AssertNear(citizen.transform.position, GameObject.Find("DeadCitizen(Clone)").transform.position);
		Assert.True(Shown("Cash"));
		// Once the 1 s coin animation has passed, the score holds 500 and one kill, and the cash
		// is hidden.
		Host.Run(1.1f);
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
		Assert.False(Shown("Cash"));
	}

	static CharactersScript Walker(params Vector3[] targets)
	{
		// Creates one target object per position, in path order.
		CharactersScript walker = Make("Walker", typeof(CharactersScript)).GetComponent<CharactersScript>();
		walker.charcterTargets = new GameObject[targets.Length];
		for(int i = 0; i < targets.Length; i++) {
			walker.charcterTargets[i] = Make("Target" + i);
			walker.charcterTargets[i].transform.position = targets[i];
		}
		// The scene sets the walker's serialized speed, as the engine does.
		typeof(CharactersScript).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(walker, 5f);
		return walker;
	}

	[Fact]
	public void CitizenWalksHisPathThenSpinsAndWinsOnce()
	{
		StartLevel();
		CharactersScript walker = Walker(new Vector3(0, 0, 5), new Vector3(5, 0, 5));
		// At speed 5 the walker covers the 5 to its first target in 1 s; by 3 s it has walked the
		// path, cought is set and the camera distance is 22.
		Host.Run(1f);
		Assert.Equal(1, walker.counter);
		Host.Run(2f);
		Assert.True(walker.cought);
		Assert.Equal(22, Follow.distance);
		// The win comes between 11 and 12.5 s.
		Host.Run(8f);
		Assert.False(GameController.IsGameOver);
		Host.Run(1.5f);
		Assert.Equal("1000", Text("ScoreGameOver"));
	}

	[Fact]
	public void SnowRescueDropsTheHeapsThenTheCallSendsTheCameraAlongThePath()
	{
		Application.LoadLevel(4);
		Collider heap = Zone("Heap", "heap");
		Parking parking = Make("Parking", typeof(AudioSource), typeof(Parking)).GetComponent<Parking>();
		parking.controls = GameObject.Find("Controls");
		parking.rescueCall = Hidden("RescueCall");
		parking.car = GameObject.Find("Car0");
		parking.innerCam = Make("ParkingCam");
		CharactersScript path = Walker(new Vector3(0, 0, 50));
		// The walker is disabled and used as the camera path, so it moves only once the call is
		// answered.
		path.enabled = false;
		parking.camPath = path.gameObject;
		Begin();
		Assert.False(heap.gameObject.activeSelf);
		// The chassis entering the parking shows the hidden heap with mass 500 and drag 0.1.
		parking.SendMessage("OnTriggerEnter", GameObject.Find("Chassis").GetComponent<Collider>());
		Assert.True(heap.gameObject.activeSelf);
		Assert.Equal(500, heap.rigidbody.mass);
		Assert.Equal(0.1f, heap.rigidbody.drag);
		// Between 3.9 and 4.1 s later the rescue call shows, the controls and steering go and the
		// car turns kinematic.
		Host.Run(3.9f);
		Assert.False(Shown("RescueCall"));
		Host.Run(0.2f);
		Assert.True(Shown("RescueCall"));
		Assert.False(Shown("Controls") || GameController.showSteering);
		Assert.True(parking.car.GetComponent<Rigidbody>().isKinematic);
		// Answering hides the call and the parking camera; the path moves 5 in 1 s, and the main
		// camera stays 12 behind it on z.
		parking.called();
		Assert.False(Shown("RescueCall") || Shown("ParkingCam"));
		Host.Run(1f);
		Assert.Equal(5, path.transform.position.z, 1);
		Assert.Equal(path.transform.position.z - 12, GameObject.Find("Main Camera").transform.position.z, 2);
	}

	[Fact]
	public void PushedSnowGrowsWithItsDistanceAndHidesAHeap()
	{
		GameObject snow = Make("Snow", typeof(Rigidbody), typeof(Snowdrag));
		Host.Frame(0.02f);
		// Pushing the snow 20 units forward, 1 a frame, gives a y scale of 2.
		for(int i = 0; i < 20; i++) {
			snow.transform.position = snow.transform.position + Vector3.forward;
			Host.Frame(0.02f);
		}
		Assert.Equal(2, snow.transform.localScale.y, 3);
		Collider heap = Zone("Heap", "heap");
		// A collision with a heap hides the heap.
		snow.SendMessage("OnCollisionEnter", new Collision(heap));
		Assert.False(heap.gameObject.activeSelf);
	}

	[Fact]
	public void BladeSnowShowsWhileTheTruckPushesFast()
	{
		Collider truck = Zone("Truck", "Truck");
		truck.gameObject.AddComponent<Rigidbody>();
		GameObject blade = Make("Blade", typeof(ParticleController));
		blade.transform.parent = truck.transform;
		GameObject snow = blade.GetComponent<ParticleController>().bladeSnow = Hidden("BladeSnow");
		// Inside the truck's trigger, blade snow shows at 3 units/s but not at 1.5; leaving hides
		// it.
		truck.rigidbody.velocity = new Vector3(0, 0, 1.5f);
		blade.SendMessage("OnTriggerStay", truck);
		Assert.False(snow.activeSelf);
		truck.rigidbody.velocity = new Vector3(0, 0, 3);
		blade.SendMessage("OnTriggerStay", truck);
		Assert.True(snow.activeSelf);
		blade.SendMessage("OnTriggerExit", truck);
		Assert.False(snow.activeSelf);
	}

	[Fact]
	public void ChangeColorSetsAChannelOfTheRendererOrElseTheLight()
	{
		GameObject box = Make("Box", typeof(Renderer), typeof(ChangeColor));
		GameObject lamp = Make("Lamp", typeof(Light), typeof(ChangeColor));
		// With a Renderer, SetRed changes only the material's red; without one, SetBlue changes
		// the light's blue; the other channels stay 1.
		box.GetComponent<ChangeColor>().SetRed(0.2f);
		lamp.GetComponent<ChangeColor>().SetBlue(0.3f);
		Assert.Equal(new Color(0.2f, 1, 1, 1), box.GetComponent<Renderer>().material.color);
		Assert.Equal(new Color(1, 1, 0.3f, 1), lamp.GetComponent<Light>().color);
		// A click sets some other colour, still opaque.
		box.GetComponent<ChangeColor>().OnPointerClick(new PointerEventData());
		Assert.NotEqual(new Color(0.2f, 1, 1, 1), box.GetComponent<Renderer>().material.color);
		Assert.Equal(1, box.GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void SpinnerTurnsItsSpeedInDegreesASecond()
	{
		GameObject spinner = Make("Spinner", typeof(Rotatescript));
		// 90 degrees a second for 1 s turns forward from +z to +x.
		spinner.GetComponent<Rotatescript>().Speed = 90;
		Host.Run(1f);
		AssertNear(new Vector3(1, 0, 0), spinner.transform.forward);
	}

	[Fact]
	public void CameraKeepsBehindAndAboveItsTargetUntilDisabled()
	{
		SmoothFollow follow = Make("Main Camera", typeof(SmoothFollow)).GetComponent<SmoothFollow>();
		Transform car = Make("Car").transform;
		// At (10, 0, 10) and turned 90 degrees the car faces +x, so 7 behind and 3 above is (3, 3,
		// 10).
		car.position = new Vector3(10, 0, 10);
		car.Rotate(0, 90, 0);
		follow.SetTarget(car);
		follow.distance = 7;
		follow.height = 3;
		Host.Frame(0.02f);
		AssertNear(new Vector3(3, 3, 10), follow.transform.position);
		Assert.True(follow.transform.forward.x > 0.9f);
		// Once disabled, the camera stays put when the car moves.
		follow.enabled = false;
		car.position = new Vector3(20, 0, 10);
		Host.Frame(0.02f);
		AssertNear(new Vector3(3, 3, 10), follow.transform.position);
	}
}
