/*
 * Covers the main menu, scene 0, and the services it starts: ad requests and shows as logged, the
 * saved sound preference, the play, rate, more-games and exit buttons, the remove-ads purchase,
 * and the analytics objects. Host supplies the quit flag and the list of active objects, and the
 * captured log shows calls into ads, URLs and Android Java classes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuOpensWithAdsAndSavedSound()
	{
		Load(0);
		Assert.Contains("MoPub createBanner", Log);
		// Interstitials are requested with their location numbers, 1 for start and 5 for exit, and
		// the start one is shown as the menu opens.
		Assert.Contains("requestInterstitialAd YOUR_INTERSTITIAL_ON_START_AD_UNIT_ID at 1", Log);
		Assert.Contains("requestInterstitialAd YOUR_INTERSTITIAL_ON_EXIT_AD_UNIT_ID at 5", Log);
		Assert.Contains("showInterstitialAd at 1", Log);
		Assert.True(Get<AudioListener>("Listener").enabled);
		Assert.True(Active("SoundOn"));
		Assert.False(Active("SoundOff"));
		Assert.DoesNotContain("AndroidJava", Log);
	}

	[Fact]
	public void MenuOpensMutedPausedAndOnAndroid()
	{
		// A sound pref of 1 means muted; with the game paused no interstitial is shown, and on
		// Android the exit dialog class is created.
		PlayerPrefs.SetInt("sound", 1);
		Constants.gamePause = true;
		Application.platform = RuntimePlatform.Android;
		Load(0);
		Assert.DoesNotContain("showInterstitialAd", Log);
		Assert.False(Get<AudioListener>("Listener").enabled);
		Assert.True(Active("SoundOff"));
		Assert.False(Active("SoundOn"));
		Assert.Contains("AndroidJavaClass com.unity.exitdialog.MainActivity.instance", Log);
		Assert.Contains("CreateExitDialog", Log);
	}

	[Fact]
	public void PlayLoadsLevelSelection()
	{
		Load(0);
		// Called without the step wait so the pressed scale and click sound are checked before
		// scene 1 loads a step later.
		Program.Press("MainMenu", "PlayBtnClicked", "Play");
		Assert.Equal(0.8f, Obj("Play").transform.localScale.x);
		Assert.Equal(1, Get<AudioSource>("SoundManager").oneShots);
		Wait(Program.Step);
		Assert.Equal(1, Application.loadedLevel);
		Load(0);
		// ButtonUnPressed puts the scale back to 1.
		Press("MainMenu", "ButtonUnPressed", "Play");
		Assert.Equal(1f, Obj("Play").transform.localScale.x);
	}

	[Fact]
	public void SoundOffFlipsPrefListenerAndButtons()
	{
		Load(0);
		// SoundOff toggles: from unmuted it stores 1 and disables the listener, and pressing it
		// again stores 0 and enables it.
		Press("MainMenu", "SoundOff", "SoundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.False(Get<AudioListener>("Listener").enabled);
		Assert.True(Active("SoundOff"));
		Assert.False(Active("SoundOn"));
		Press("MainMenu", "SoundOff", "SoundOff");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.True(Get<AudioListener>("Listener").enabled);
		Assert.True(Active("SoundOn"));
	}

	[Fact]
	public void MuteSilencesEverySoundPathAndTheVehicle()
	{
		foreach (int muted in new[] { 1, 0 })
		{
			// Reset between the muted and unmuted runs so each loads level 6 from the same start.
			Host.Reset();
			PlayerPrefs.SetInt("sound", muted);
			Load(2, 6);
			SoundManager sound = Get<SoundManager>("SoundManager");
			Assert.Equal(muted == 0, sound.source1.isPlaying);
			Assert.Equal(muted == 0, Obj("TrolleyTractor").GetComponent<EVP.VehicleAudio>().enabled);
			int before = sound.source.oneShots;
			foreach (string path in new[] { "BlastSoundPlay", "hornSound", "playClickSound", "playGameOverClip", "playGameCompClip", "playCarBreak", "FireSound", "MetalFireSound", "TextTypingSound", "CivilianDeathSound" })
			{
				// Called by reflection; unmuted they add ten one-shots in total, muted none.
				typeof(SoundManager).GetMethod(path).Invoke(sound, null);
			}
			Assert.Equal(muted == 1 ? 0 : 10, sound.source.oneShots - before);
			foreach (string path in new[] { "playCollision", "drillSoundPlay", "cutterSoundPlay" })
			{
				// Stopped first so isPlaying shows whether this call started the source.
				sound.source.Stop();
				typeof(SoundManager).GetMethod(path).Invoke(sound, null);
				Assert.Equal(muted == 0, sound.source.isPlaying);
			}
		}
	}

	[Fact]
	public void FeedbackAndMoreGamesOpenTheirLinks()
	{
		Load(0);
		Press("MainMenu", "RateBtnClicked", "Rate");
		Assert.Contains("Application.OpenURL mailto:", Log);
		Press("MainMenu", "MorefunBtnClicked", "MoreFun");
		Assert.Contains("Application.OpenURL market://search", Log);
	}

	[Fact]
	public void ExitAsksShowsAdAndQuits()
	{
		Load(0);
		Press("MainMenu", "exitpress", "Exit");
		Assert.True(Active("ExitDialog"));
		Assert.Contains("showInterstitialAd at 5", Log);
		Press("MainMenu", "exitNo");
		Assert.False(Active("ExitDialog"));
		Assert.False(Host.quit);
		Press("MainMenu", "exityes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUnlessTheStoreAnswersPaid()
	{
		Load(0);
		Press("MainMenu", "RemoveAds");
		// Without a paid answer from InAppStore the pref stays 0 and the button stays.
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Assert.True(Active("RemoveAdsButton"));

		InAppStore.answerPaid = true;
		Press("MainMenu", "RemoveAds");
		Wait(Program.Step);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(Active("RemoveAdsButton"));
		// Clears the log so the checks below see only what the later loads and restart log.
		Drain();
		Load(0);
		Load(1);
		Load(2, 1);
		Press("GameController", "pausebtnClicked");
		Press("GameController", "PauseRestartbtnClicked");
		// Once paid, no interstitial or banner is requested anywhere.
		Assert.DoesNotContain("Interstitial", Log);
		Assert.DoesNotContain("createBanner", Log);
	}

	[Fact]
	public void AnalyticsStaysOneInstanceAndLogsEachScene()
	{
		Load(0);
		Load(1);
		Load(0);
		Wait(Program.Step);
		// Loading the menu again leaves one object with each analytics component; the newer one is
		// destroyed with the logged message.
		Assert.Equal(1, Host.Active().Count(g => g.GetComponent<GoogleAnalytics>() != null));
		Assert.Equal(1, Host.Active().Count(g => g.GetComponent<GoogleAnalyticsV4>() != null));
		Assert.Contains("Another Instance Exists So Destroying Current", Log);
		string[] screens = Log.Split('\n').Where(l => l.StartsWith("GoogleAnalyticsV4 LogScreen")).Select(l => l.Trim()).ToArray();
		Assert.Equal(new[] { "GoogleAnalyticsV4 LogScreen Main_Menu", "GoogleAnalyticsV4 LogScreen Level_Selection", "GoogleAnalyticsV4 LogScreen Main_Menu" }, screens);
		foreach (GameAnalytics_Events e in new[] { GameAnalytics_Events.InAppPurchased, GameAnalytics_Events.LevelEnded, GameAnalytics_Events.LevelStarted, GameAnalytics_Events.VehicleSelected })
		{
			GoogleAnalytics.instance.SendEvent(e);
			// SendEvent logs the test category and action, the event name and value 1.
			Assert.Contains("LogEvent Event_TEST_CAT Event_TEST_ACTION " + e + " 1", Log);
		}
	}

	[Fact]
	public void AnalyticsMadeWithoutTheSceneObjectWakesOnce()
	{
		// Read with no scene loaded, so instance creates the object; the second read returns the
		// same one and Awake logs once.
		GoogleAnalytics made = GoogleAnalytics.instance;
		Assert.Same(made, GoogleAnalytics.instance);
		Assert.Single(Log.Split('\n'), l => l.StartsWith("Awake Called"));
	}
}
