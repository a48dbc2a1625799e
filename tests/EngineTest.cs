using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run of the game: a new engine, the example's scenes, and the
/// scripts' statics as a new run has them.
/// </summary>
public abstract class EngineTest {

	protected EngineTest()
	{
		Host.Reset();
		Host.buildScene = Scenes.Build;
		GameController.IsGameOver = GameController.IsGamePaused = GameController.showSteering = false;
		Help.helped = false;
	}

	protected static GameController Game { get { return GameObject.Find("Main Camera").GetComponent<GameController>(); } }
	protected static SmoothFollow Follow { get { return GameObject.Find("Main Camera").GetComponent<SmoothFollow>(); } }

	/// <summary>
	/// Runs the level's first frame and presses OK, after which the level runs.
	/// </summary>
	protected static GameController Begin()
	{
		Host.Frame(0.02f);
		Game.hideObjective();
		return Game;
	}

	protected static GameController StartLevel(int scene = 4)
	{
		Application.LoadLevel(scene);
		return Begin();
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		return Scenes.Make(name, components);
	}

	protected static GameObject Hidden(string name, params Type[] components)
	{
		return Scenes.Hidden(name, components);
	}

	protected static Collider Zone(string name, string tag)
	{
		GameObject zone = Make(name, typeof(BoxCollider));
		zone.tag = tag;
		return zone.GetComponent<Collider>();
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static void Click(string name)
	{
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
	}

	protected static string DialogImage()
	{
		return GameObject.Find("GameOverImage").GetComponent<Image>().sprite.name;
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}
}
