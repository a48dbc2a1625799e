// Stand-in for the ad services' script (Unity Ads, AdColony, Chartboost, Leadbolt), which the game
// calls on Android only: it shows no ad. Only the members that the game's scripts call.
using System.Collections;

public class AdsTest {

	public static void InitializeUnityAds(bool testMode) { }
	public static void InitializeAdsColony() { }
	public static void InitializeChartboost() { }
	public static void ResetToggles() { }
	public static void ShowLeadboltAudioAD() { }
	public static void ShowLeadboltIntertestial() { }
	public static void ShowChatboost() { }

	public static IEnumerator displayunityads()
	{
		yield break;
	}

	public static IEnumerator DisplayColonyAds()
	{
		yield break;
	}
}
