// Stand-in for the AdMob ad plug-in, which the game calls on Android only: it loads and shows no
// ad. Only the members that the game's scripts call.
public class AdmobAd {

	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Bottom }

	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadBannerAd(BannerAdType adType, AdLayout adLayout) { }
	public void ShowBannerAd() { }
	public void ShowInterstitialAd() { }
	public void LoadInterstitialAd(bool display) { }
}
