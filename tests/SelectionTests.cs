/*
 * Checks level selection, scene 1: the unlocked count starting at 1, lock icons from the count
 * upward, the listener following the sound pref, its interstitial, and that choosing a level
 * stores LevelNo and loads gameplay.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : Play
{
	[Fact]
	public void FirstRunUnlocksOneLevelAndShowsTheAd()
	{
		PlayerPrefs.SetInt("sound", 1);
		Load(1);
		// With no saved count, 1 is stored, so only Lock1 is hidden.
		Assert.Equal(1, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.False(Active("Lock1"));
		for (int i = 2; i <= 10; i++) Assert.True(Active("Lock" + i));
		Assert.False(Get<AudioListener>("Listener").enabled);
		Assert.Contains("requestInterstitialAd YOUR_INTERSTITIAL_ON_SELECTION_AD_UNIT_ID at 2", Log);
		Assert.Contains("showInterstitialAd at 2", Log);
	}

	[Fact]
	public void LocksStartAtTheUnlockedCount()
	{
		PlayerPrefs.SetInt("UnLockedLevels", 3);
		Load(1);
		// With 3 unlocked, Lock3 is hidden and Lock4 shows.
		Assert.False(Active("Lock3"));
		Assert.True(Active("Lock4"));
		Assert.True(Get<AudioListener>("Listener").enabled);
	}

	[Fact]
	public void SelectLevelStoresItAndLoadsGameplay()
	{
		Load(1);
		Press("LevelSelection", "Next");
		// Next stores LevelNo 1.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		// Called without the step wait so Loading can be seen before scene 2 loads a step later.
		Program.Press("LevelSelection", "SelectLevel", "4");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Active("Loading"));
		Wait(Program.Step);
		Assert.Equal(2, Application.loadedLevel);
		Load(1);
		Press("LevelSelection", "Back", "Back");
		Assert.Equal(0, Application.loadedLevel);
	}
}
