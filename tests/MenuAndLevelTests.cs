/*
 * Walks the splash, main menu, level selection and level scenes by build index and checks what
 * buttons and the game-over flow leave in the loaded level, Time.timeScale, PlayerPrefs and the
 * shown dialogs. Scene 0 is the splash, 1 the menu and 2 level selection; levels begin at 4 and 13
 * is the last. Host records opened URLs and a quit request, so the menu's outside calls can be
 * checked.
 */
using UnityEngine;
using Xunit;

public class MenuAndLevelTests : EngineTest {

	[Fact]
	public void SplashLoadsTheMenuAfterOneSecond()
	{
		// The splash is still on scene 0 at 0.9 s and has loaded the menu by 1.1 s.
		Application.LoadLevel(0);
		Host.Run(0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuButtonsAndTheExitDialog()
	{
		Application.LoadLevel(1);
		Host.Frame(0.02f);
		MainMenuScene menu = GameObject.Find("Menu").GetComponent<MainMenuScene>();
		menu.rateGame();
		Assert.StartsWith("market://details?id=", Host.openedURL);
		// While the exit dialog is shown, Play leaves the menu loaded; after No closes it, More
		// Games opens the developer page.
		menu.confomExit();
		Assert.True(Shown("ExitDialog"));
		menu.moreGames();
		menu.Playbutton();
		Assert.StartsWith("market://", Host.openedURL);
		Assert.Equal(1, Application.loadedLevel);
		menu.ExitbuttonNo();
		Assert.False(Shown("ExitDialog"));
		menu.moreGames();
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Host.openedURL);
		// Yes records a quit on the host, and Play then opens level selection.
		menu.ExitbuttonYes();
		Assert.True(Host.quit);
		menu.Playbutton();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void OnAndroidTheAdCallsLeaveTheGamesOwnResults()
	{
		Application.platform = RuntimePlatform.Android;
		int[] adsVid = new int[3];
		// Three menu loads on Android store ads_vid as 1, 0, 1, alternating from one load to the
		// next.
		for(int i = 0; i < 3; i++) {
			Application.LoadLevel(1);
			Host.Frame(0.02f);
			adsVid[i] = PlayerPrefs.GetInt("ads_vid");
		}
		Assert.Equal(new[] { 1, 0, 1 }, adsVid);
		Application.LoadLevel(2);
		Host.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		// Restart, Next and a win run on from level 4, ending on level 5 with a score of 1000.
		StartLevel().RestartGame();
		Begin().NextButton();
		Begin().GameOverMessage(1);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("1000", Text("ScoreGameOver"));
	}

	[Fact]
	public void LevelSelectionOpensAnUnlockedLevel()
	{
		Application.LoadLevel(2);
		Host.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(Shown("Lock1"));
		Assert.True(Shown("Lock2") && Shown("Lock10"));
		LevelSelectionScript selection = GameObject.Find("LevelSelection").GetComponent<LevelSelectionScript>();
		// With levels at 1 only Lock1 is hidden; index 0 opens build scene 4 and stores 4 as the
		// level.
		selection.CheckLevelIslocked(0);
		Assert.True(selection.Loading.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionIgnoresALockedLevel()
	{
		PlayerPrefs.SetInt("levels", 3);
		Application.LoadLevel(2);
		Host.Frame(0.02f);
		Assert.False(Shown("Lock3"));
		Assert.True(Shown("Lock4"));
		LevelSelectionScript selection = GameObject.Find("LevelSelection").GetComponent<LevelSelectionScript>();
		// With levels at 3, index 3 is still locked and the call is ignored.
		selection.CheckLevelIslocked(3);
		Assert.Equal(2, Application.loadedLevel);
		selection.backButton();
		Assert.Equal(1, Application.loadedLevel);
		Application.LoadLevel(2);
		Host.Frame(0.02f);
		GameObject.Find("LevelSelection").GetComponent<LevelSelectionScript>().selectLevel();
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartTypesTheCallWhileTheLevelIsFrozen()
	{
		Application.LoadLevel(4);
		// For the first 3 s timeScale is 0 and OK is hidden; by 7 s the call is typed out, OK
		// shows and the timer reads 50.
		Host.Run(3f);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("OK"));
		Host.Run(4f);
		Assert.Equal("The City Heights, Western Town is on fire, please help.", Text("CallText"));
		Assert.True(Shown("OK"));
		Assert.Equal("50", Text("TimerText"));
		// OK hides the objective, turns steering on and restores full speed.
		Game.hideObjective();
		Assert.False(Shown("Objective"));
		Assert.True(GameController.showSteering);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FlightLevelShowsItsHelpForTwoSecondsThenThePlaneControls()
	{
		Application.LoadLevel(6);
		Host.Frame(0.02f);
		// flight is set after the first frame but before OK, so hideObjective shows FlightHelp for
		// 2 s, then the plane controls.
		Game.flight = true;
		Game.hideObjective();
		Assert.True(Shown("FlightHelp"));
		Host.Run(1.9f);
		Assert.False(Shown("PlaneControls"));
		Host.Run(0.2f);
		Assert.False(Shown("FlightHelp"));
		Assert.True(Shown("PlaneControls"));
	}

	[Fact]
	public void TimerCountsDownAndEndsTheLevelWithTimeUp()
	{
		StartLevel();
		// The 50 s timer reads 40 after 10 s and stores 10 seconds; time is up between 49.8 and
		// 50.2 s in total.
		Host.Run(10f);
		Assert.Equal("40", Text("TimerText"));
		Assert.Equal(10, PlayerPrefs.GetInt("Seconds"));
		Host.Run(39.8f);
		Assert.False(GameController.IsGameOver);
		Host.Run(0.4f);
		Assert.True(GameController.IsGameOver);
		Assert.Equal("TIMES-UP", DialogImage());
	}

	[Fact]
	public void TimerLeavesPausesOutAndMovesItsStart()
	{
		StartLevel();
		Timer timer = GameObject.Find("Timer").GetComponent<Timer>();
		Host.Run(10f);
		// The 5 s spent paused are not counted: 10 + 1 = 11 elapsed.
		timer.pause();
		Host.Run(5f);
		timer.resume();
		Host.Run(1f);
		Assert.Equal(11, timer.GetElapsedSeconds(), 1);
		// Increment takes seconds off the elapsed time (11 - 5 = 6) and stops at 0 (6 - 20);
		// Decrement adds them (0 + 3 = 3).
		timer.Increment(5);
		Assert.Equal(6, timer.GetElapsedSeconds(), 1);
		timer.Increment(20);
		Assert.Equal(0, timer.GetElapsedSeconds(), 1);
		timer.Decrement(3);
		Assert.Equal(3, timer.GetElapsedSeconds(), 1);
		timer.Decrement(30);
		Assert.Equal(0, timer.GetElapsedSeconds(), 1);
	}

	[Fact]
	public void PauseFreezesTheLevelButNotAfterGameOver()
	{
		GameController game = StartLevel();
		game.PauseGame();
		Assert.True(Shown("PauseDialoge"));
		Assert.Equal(0, Time.timeScale);
		game.ResumeGame();
		Assert.False(Shown("PauseDialoge"));
		Assert.Equal(1, Time.timeScale);
		// After game over the pause dialog no longer opens.
		game.GameOverMessage(3);
		game.PauseGame();
		Assert.False(Shown("PauseDialoge"));
	}

	[Fact]
	public void NavigationButtonsLoadTheirScenesAtFullSpeed()
	{
		// Each navigation button resets timeScale to 1, even from a paused level.
		StartLevel(5).PauseGame();
		Game.RestartGame();
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Host.Frame(0.02f);
		Game.NextButton();
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Host.Frame(0.02f);
		Game.MainMenuButton();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WinningShowsTheScoreAndUnlocksTheNextLevel()
	{
		// A win on scene 6 after 3 s shows 3 Sec, adds 1000 to the stored 500, and sets levels to
		// 4, the scene index minus 2, as scene 13 gives 11 below.
		PlayerPrefs.SetInt("Score", 500);
		GameController game = StartLevel(6);
		Host.Run(3f);
		game.GameOverMessage(1);
		Assert.True(Shown("GameOverDialoge"));
		Assert.Equal("3 Sec", Text("TimeGameOver"));
		Assert.Equal("1500", Text("ScoreGameOver"));
		Assert.Equal(4, PlayerPrefs.GetInt("levels"));
		Assert.True(Shown("Nextbutton"));
		Assert.False(Shown("Controls"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FailuresShowTheirImageAndKeepTheScoreAndLevels()
	{
		PlayerPrefs.SetInt("Score", 500);
		// Ids 2, 3 and 4 pick the time-up, crash and violation images; none changes the score or
		// unlocks a level.
		foreach(var (id, image) in new[] { (2, "TIMES-UP"), (3, "crashed"), (4, "voilation") }) {
			StartLevel(6).GameOverMessage(id);
			Assert.True(GameController.IsGameOver);
			Assert.Equal(image, DialogImage());
			Assert.Equal("500", Text("ScoreGameOver"));
			Assert.False(Shown("Nextbutton"));
			Assert.False(Shown("Controls"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void AnUnknownIdDoesNothingAndTheLastLevelHasNoNext()
	{
		GameController game = StartLevel(13);
		// Id 7 matches no case and leaves the game running.
		game.GameOverMessage(7);
		Assert.False(GameController.IsGameOver);
		Assert.False(Shown("GameOverDialoge"));
		// Winning scene 13, the last level, shows no Next button.
		game.GameOverMessage(1);
		Assert.False(Shown("Nextbutton"));
		Assert.Equal(11, PlayerPrefs.GetInt("levels"));
	}
}
