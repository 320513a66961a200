/*
 * Wraps MoPubAndroid calls in static helpers so game screens can manage one banner and several
 * interstitials. Interstitials are requested with an ad unit ID plus a location key, then shown or
 * destroyed by that location key. DestroAllAds uses every key in the location list below to
 * release them along with the banner.
 */
using UnityEngine;



public class MoPubAds 
{
	#region Ads LIST ID

	public static string _bannerAdUnitId		 		= "YOUR_BANNER_AD_UNIT_ID";
	public static string _interstitialOnStartId 		= "YOUR_INTERSTITIAL_ON_START_AD_UNIT_ID"; //IN SELECTION SCREEN
	public static string _interstitialOnPauseReturn 	= "YOUR_INTERSTITIAL_ON_PAUSE_RETURN_AD_UNIT_ID"; //IN PAUSE SCREEN - return
	public static string _interstitialOnExit 			= "YOUR_INTERSTITIAL_ON_EXIT_AD_UNIT_ID"; //IN GAME OVER SCREEN - exit
	public static string _interstitialOnSelectionId 	= "YOUR_INTERSTITIAL_ON_SELECTION_AD_UNIT_ID"; //IN SELECTION SCREEN
	public static string _interstitialOnPause 			= "YOUR_INTERSTITIAL_ON_PAUSE_AD_UNIT_ID"; //IN PAUSE SCREEN - restart
	public static string _interstitialOnGpEndId 		= "YOUR_INTERSTITIAL_ON_GAMEPLAY_END_AD_UNIT_ID"; //IN GAME OVER SCREEN - restart


	#endregion

	#region Location List

	public static string _locDefault 					= "0";
	public static string _locMainMenuScene				= "1";
	public static string _locSelectionScene				= "2";
	public static string _locGameOver					= "3";
	public static string _locGamePauseRestart 			= "4";
	public static string _locGameExit			 		= "5";
    public static string _locGamePauseReturn			= "6";
    

	#endregion


    /// <summary>
    /// Creates the banner only on the first call; bannerInit then stays true, so later calls, even
    /// with another ad unit ID or position, do nothing.
    /// </summary>
    public static void initBanner (string adUnitId, MoPubAdPosition position)
    {
        if (!bannerInit)
        {
            bannerInit = true;

            MoPubAndroid.createBanner(adUnitId, position);
        }
    }
    /// <summary>
    /// Inverts the flag for the plugin: hideBanner(true) calls showBanner(false).
    /// </summary>
    public static void hideBanner (bool shouldHide)
	{	
		MoPubAndroid.showBanner (!shouldHide);
	}
			
	public static void setBannerKeywords(string keywords) {
		MoPubAndroid.setBannerKeywords (keywords);
	}
		
	public static void destroyBanner(){
		MoPubAndroid.destroyBanner ();
	}

	public static void loadAd(string adUnitId, string adLocation  ){
		MoPubAndroid.requestInterstitialAd(adUnitId, adLocation);
	}
		
	/// <summary>
	/// Only adLocation is passed to the plugin, the same key given to requestInterstitialAd in
	/// loadAd.
	/// </summary>
	public static void showAd(string adUnitId, string adLocation){ 
		MoPubAndroid.showInterstitialAd (adLocation); 
	}
		
	public static void destroyAd(string adLocation){
		MoPubAndroid.destroyInterstitialAd (adLocation);
	}

    /// <summary>
    /// Releases the banner, then the interstitial for each of the seven location keys; a new
    /// location key needs its own call here.
    /// </summary>
    public static void DestroAllAds()
    {
        destroyBanner();
        destroyAd(_locDefault);
        destroyAd(_locMainMenuScene);
        destroyAd(_locSelectionScene);
        destroyAd(_locGameOver);
        destroyAd(_locGamePauseRestart);
        destroyAd(_locGameExit);
        destroyAd(_locGamePauseReturn);
    }

	public static void reportApplicationOpen(){
		MoPubAndroid.reportApplicationOpen();
	}
    
	public static void showLogs(bool enable){
		MoPubAndroid.showLogs (enable);
	}

    /// <summary>
    /// Set by initBanner and never cleared in this class, so destroyBanner does not allow a second
    /// banner creation.
    /// </summary>
    static bool bannerInit = false;

}
