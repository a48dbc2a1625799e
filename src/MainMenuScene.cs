/*
 * Holds the main menu handlers. On Android it shows a bottom banner and an interstitial,
 * initialises several ad services and starts a video-ad coroutine. The buttons play a click sound
 * and then start play, open store pages or confirm quitting through an exit dialog.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {
	public GameObject Play;
	public GameObject Exit; 
	GameObject Rate;
	public GameObject More;
	public Camera ControllerCamera;
	private RaycastHit hit;
	public AudioClip click;
	public GameObject exitDailog;
	public GameObject yes;
	public GameObject no;
	// Use this for initialization
	void Start () {



		if(Application.platform== RuntimePlatform.Android ){
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner,
			                                AdmobAd.AdLayout.Bottom);
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().ShowInterstitialAd();
			AdsTest.InitializeUnityAds(false);
			AdsTest.InitializeAdsColony();
			AdsTest.ResetToggles();
			AdsTest.InitializeChartboost();
				// ads_vid flips between 0 and 1 on each Android start, so the two video-ad
				// coroutines take turns across launches. A missing key reads as 0.
				if(PlayerPrefs.GetInt("ads_vid")==0){
					StartCoroutine(AdsTest.displayunityads());
					PlayerPrefs.SetInt("ads_vid",1);
				}
				else
				{
					StartCoroutine(AdsTest.DisplayColonyAds());
					PlayerPrefs.SetInt("ads_vid",0);
				}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Playbutton(){
		// Play, more-games and exit-confirm do nothing while the exit dialog is showing.
		if(!exitDailog.activeSelf){
		audio.PlayOneShot(click);
		Application.LoadLevel(2);

		}
		
	}
	
	public void ExitbuttonYes(){
		audio.PlayOneShot(click);
		Application.Quit();
	}
	public void ExitbuttonNo(){
		audio.PlayOneShot(click);
		exitDailog.SetActive(false);
	}
	public void rateGame(){
		audio.PlayOneShot(click);
		Application.OpenURL("market://details?id=com.example.snowrescue");

	}
	public void moreGames(){
		if(!exitDailog.activeSelf){
		audio.PlayOneShot(click);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
		}
		
	}
	public void confomExit(){
		if(!exitDailog.activeSelf){
		audio.PlayOneShot(click);
		exitDailog.SetActive(true);
		}
		
}
}
