using System.Linq;
using Xunit;

public class AdsTests : Play
{
	[Fact]
	public void BannerIsCreatedOnceAndInterstitialsGoByLocation()
	{
		MoPubAds.initBanner("first", MoPubAdPosition.TopCenter);
		// A second init must not create another banner, so "second" never shows in the log.
		MoPubAds.initBanner("second", MoPubAdPosition.TopLeft);
		Assert.Contains("createBanner first TopCenter", Log);
		Assert.DoesNotContain("second", Log);
		// hideBanner(true) hides the banner, so it logs showBanner False.
		MoPubAds.hideBanner(true);
		Assert.Contains("showBanner False", Drain());
		MoPubAds.hideBanner(false);
		Assert.Contains("showBanner True", Drain());
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		MoPubAds.destroyAd(MoPubAds._locGameOver);
		Assert.Equal(new[] { "requestInterstitialAd YOUR_INTERSTITIAL_ON_GAMEPLAY_END_AD_UNIT_ID at 3", "showInterstitialAd at 3", "destroyInterstitialAd at 3" }, Lines());
		MoPubAds.DestroAllAds();
		// DestroAllAds destroys the banner, then every location from 0 to 6 in order.
		Assert.Equal(new[] { "destroyBanner", "destroyInterstitialAd at 0", "destroyInterstitialAd at 1", "destroyInterstitialAd at 2", "destroyInterstitialAd at 3", "destroyInterstitialAd at 4", "destroyInterstitialAd at 5", "destroyInterstitialAd at 6" }, Lines());
	}

	string[] Lines()
	{
		// Strips the "MoPub " prefix that each logged call carries, then splits the drained log
		// into trimmed lines.
		return Drain().Replace("MoPub ", "").Trim().Split('\n').Select(l => l.Trim()).ToArray();
	}
}
