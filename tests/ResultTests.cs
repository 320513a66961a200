/*
 * Calls the GameCompleteScript result methods directly and checks the score, unlocked levels,
 * stored LevelNo and dialogs they leave. Whichever of LevelComp, LevelFail and TimeUp runs first
 * decides the outcome; later calls in that level change nothing. It also runs the Timer display
 * down to zero and checks that its time-up line is logged once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : Play
{
	[Fact]
	public void LevelCompAddsTheScoreUnlocksAndAdvances()
	{
		PlayerPrefs.SetInt("score", 100);
		PlayerPrefs.SetInt("UnLockedLevels", 2);
		Load(2, 3);
		Timer timer = Get<Timer>("Timer");
		timer.min = 1;
		timer.sec = 30.5f;
		GameCompleteScript result = Get<GameCompleteScript>("GameComplete");
		result.LevelComp();
		// With 1 minute 30.5 seconds left and 100 banked, the stored and shown score becomes 2460,
		// a gain of 2360.
		Assert.Equal(2460, PlayerPrefs.GetInt("score"));
		Assert.Equal("2460", Get<Text>("Score").text);
		// Completing level 3 with 2 unlocked raises both UnLockedLevels and LevelNo to 4, one past
		// the level.
		Assert.Equal(4, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Active("LevelComplete"));
		Assert.True(Active("Next"));
		Assert.False(Active("TimerText"));
		Assert.True(Active("FinalTime"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("showInterstitialAd at 3", Log);

		result.LevelFail();
		result.TimeUp();
		Assert.False(Active("LevelFailed"));
		Assert.False(Active("TimeUp"));
		Assert.Equal(2460, PlayerPrefs.GetInt("score"));

		Press("GameController", "RestartbtnClicked");
		// Restart puts LevelNo back to 3 and time to 1; restarting again after the reload keeps 3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal(1f, Time.timeScale);
		Wait(0.1f);
		Press("GameController", "RestartbtnClicked");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void ReplayKeepsLaterLevelsOpenAndLevelTenHidesNext()
	{
		PlayerPrefs.SetInt("UnLockedLevels", 4);
		Load(2, 1);
		Get<GameCompleteScript>("GameComplete").LevelComp();
		// Replaying level 1 with 4 unlocked leaves 4 and only moves LevelNo to 2.
		Assert.Equal(4, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Load(2, 10);
		Get<GameCompleteScript>("GameComplete").LevelComp();
		// Level 10 hides Next yet still stores 11 for both prefs; NextLevelBtnClicked then reloads
		// scene 2.
		Assert.False(Active("Next"));
		Assert.Equal(11, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));
		Press("GameController", "NextLevelBtnClicked");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void FailAndTimeUpKeepTheScoreAndOnlyTheFirstCounts()
	{
		PlayerPrefs.SetInt("score", 500);
		Load(2, 6);
		GameCompleteScript result = Get<GameCompleteScript>("GameComplete");
		result.LevelFail();
		result.LevelComp();
		Assert.True(Active("LevelFailed"));
		Assert.False(Active("LevelComplete"));
		Assert.Equal(500, PlayerPrefs.GetInt("score"));
		Assert.Equal(6, PlayerPrefs.GetInt("LevelNo"));
		Load(2, 6);
		Get<GameCompleteScript>("GameComplete").TimeUp();
		Get<GameCompleteScript>("GameComplete").LevelFail();
		Assert.True(Active("TimeUp"));
		Assert.False(Active("LevelFailed"));
		Assert.Equal("500", Get<Text>("Score").text);
	}

	[Fact]
	public void TimerCountsDownAndCallsTimeUpOnce()
	{
		Load(2, 6);
		Text text = Get<Text>("TimerText");
		// Two steps after loading, the countdown shows 09 : 58.
		Assert.Equal("09 : 58", text.text);
		Timer timer = Get<Timer>("Timer");
		timer.min = 3;
		timer.sec = 7.45f;
		Wait(Program.Step);
		// Minutes and whole seconds are shown as two digits, so 7.45 seconds shows 07.
		Assert.Equal("03 : 07", text.text);
		timer.min = 1;
		timer.sec = 0.5f;
		Wait(Program.Step);
		// At 1 minute 0.5 seconds, one step borrows a minute and shows 00 : 59.
		Assert.Equal("00 : 59", text.text);
		timer.sec = 1.5f;
		Wait(1f);
		Assert.Equal("00 : 00", text.text);
		Assert.True(Active("TimeUp"));
		Press("GameComplete", "warningdialoge");
		Wait(2f);
		// The timer sits at zero and warningdialoge is pressed, yet "up" is logged only once.
		Assert.Equal(1, Log.Split('\n').Count(l => l.Trim() == "up"));
	}
}
