/*
 * Exercises the gameplay scene through presses on GameController, LevelManager, VehicleManager and
 * SelectVehicle: level setup and objective typing, each level's tool and vehicle, vehicle
 * switching, driving controls, pause and restart, the rate-us flow and the crash dialog. Ad and
 * store calls are checked in the console Log that Play captures. Most tests use level 6, where the
 * TrolleyTractor is driven.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
	/// <summary>
	/// Local position that reset returns the TrolleyTractor to in level 6; forward travel is
	/// measured from its z.
	/// </summary>
	static readonly Vector3 spawn = new Vector3(-11.13f, 0.99f, -4.19f);

	[Fact]
	public void LevelSetupShowsAndTypesTheObjective()
	{
		Load(2, 6);
		// Gameplay hides the banner, as the MoPub log line shows.
		Assert.Contains("MoPub showBanner False", Log);
		Assert.True(Active("Level6"));
		Assert.False(Active("Level5"));
		Assert.True(Active("ObjectiveDialog"));
		Assert.True(Get<Animation>("ObjectiveBox").isPlaying);
		Assert.False(Active("WheatField"));
		Assert.True(Active("WheatBundles"));
		Text text = Get<Text>("ObjectiveText");
		// About 0.14 seconds in, two characters of the objective have been typed.
		Wait(0.14f);
		Assert.Equal("Go", text.text);
		Wait(3.5f);
		Assert.StartsWith("Go towards the Green Parking spot", text.text);
		Wait(2.5f);
		// Six seconds in, the objective is cleared and its box hidden.
		Assert.Equal("", text.text);
		Assert.False(Active("ObjectiveBox"));

		// StartCountMethod shows GO for under a second and then sets Constants.gameStart.
		Press("LevelManager", "StartCountMethod");
		Assert.True(Active("GO"));
		Wait(1f);
		Assert.False(Active("GO"));
		Assert.True(Constants.gameStart);
	}

	[Fact]
	public void EachLevelSetsItsToolTotalsAndVehicle()
	{
		// Indexed by level minus one; levels with tooltype 0 have no patch totals checked.
		int[] tool = { 1, 2, 3, 4, 0, 0, 1, 3, 0, 0 };
		string[] vehicle = { "Tractor", "Tractor", "Tractor", "Tractor", "Harvester", "TrolleyTractor", "Tractor", "Tractor", "Harvester", "TrolleyTractor" };
		for (int n = 1; n <= 10; n++)
		{
			Load(2, n);
			Assert.Equal(tool[n - 1], Constants.tooltype);
			if (tool[n - 1] > 0)
			{
				// Tool levels from 7 up have 30 patches over two tasks; the earlier ones have 10
				// patches and one task.
				Assert.Equal(n >= 7 ? 30 : 10, LevelManager.totalpatch);
				Assert.Equal(n >= 7 ? 2 : 1, LevelManager.totaltask);
			}
			// WheatBundles is active only on levels 6 and 10, the trolley levels.
			Assert.Equal(n == 6 || n == 10, Active("WheatBundles"));
			Assert.Equal(vehicle[n - 1], GameObject.FindGameObjectWithTag("Maincar").name);
			Assert.True(Active(vehicle[n - 1]));
		}
	}

	[Fact]
	public void TypingDropsALineSentWhileOneIsTyping()
	{
		Load(2, 6);
		TextTypingscript typing = Get<TextTypingscript>("Typing");
		Text text = Get<Text>("SmallObjectiveText");
		// Sent while the level objective is still typing, so it is dropped and SmallObjectiveText
		// stays empty.
		typing.GetString("xy", text);
		Wait(1f);
		Assert.Equal("", text.text);
		Wait(5f);
		// Five seconds on, nothing is typing, so this line shows: one letter after 0.06 seconds,
		// both after 0.2, cleared and hidden a second later.
		typing.GetString("ab", text);
		Wait(0.06f);
		Assert.Equal("a", text.text);
		Assert.True(Active("SmallObjective"));
		Wait(0.14f);
		Assert.Equal("ab", text.text);
		Wait(1f);
		Assert.Equal("", text.text);
		Assert.False(Active("SmallObjective"));
	}

	[Fact]
	public void VehicleIsChosenAndHandedOn()
	{
		Load(2, 1);
		GameObject tractor = Obj("Tractor");
		Assert.Equal("Maincar", tractor.tag);
		Assert.Same(tractor.GetComponent<EVP.VehicleStandardInput>(), Get<GameController>("GameController").CarInput);
		Assert.Same(tractor.transform.FindChild("campos").GetChild(0), Get<FreeRotateCamera>("MainCamera").target);
		Assert.Equal(new Vector3(-64.59f, -29.0f, -54.33f), Obj("Parked3").transform.position);
		// Four NextVehicle presses move from the Tractor to the Harvester; the old vehicle is
		// untagged and deactivated, and input and camera target follow the new one.
		for (int i = 0; i < 4; i++) Press("VehicleManager", "NextVehicle");
		GameObject harvester = Obj("Harvester");
		Assert.Equal("Maincar", harvester.tag);
		Assert.True(harvester.activeSelf);
		Assert.Equal("Untagged", tractor.tag);
		Assert.False(tractor.activeSelf);
		Assert.Same(harvester.GetComponent<EVP.VehicleStandardInput>(), Get<GameController>("GameController").CarInput);
		Assert.Same(harvester.transform.FindChild("campos").GetChild(0), Get<FreeRotateCamera>("MainCamera").target);

		// SeLectVehicle takes the parked index as a string: choosing 5 untags Parked3, NextVehicle
		// moves on to Parked6, and choosing 2 untags Parked6.
		Press("SelectVehicle", "SeLectVehicle", "3");
		Press("SelectVehicle", "SeLectVehicle", "5");
		Assert.Equal("Untagged", Obj("Parked3").tag);
		Assert.Equal("Maincar", Obj("Parked5").tag);
		Assert.Same(Obj("Parked5").transform.FindChild("campos").GetChild(0), Get<FreeRotateCamera>("MainCamera").target);
		Press("SelectVehicle", "NextVehicle");
		Assert.Equal("Untagged", Obj("Parked5").tag);
		Assert.Equal("Maincar", Obj("Parked6").tag);
		Press("SelectVehicle", "SeLectVehicle", "2");
		Assert.Equal("Untagged", Obj("Parked6").tag);
	}

	[Fact]
	public void ControlsDriveBrakeReverseAndSteer()
	{
		Load(2, 6);
		Transform vehicle = Obj("TrolleyTractor").transform;
		Press("GameController", "AccelerationStart");
		Wait(1f);
		// One second of acceleration carries the trolley between 4.5 and 5.5 units along z from
		// spawn.
		Assert.InRange(vehicle.position.z - spawn.z, 4.5f, 5.5f);
		// The back lights are the first child under Componets.
		GameObject backlights = vehicle.FindChild("Componets").GetChild(0).gameObject;
		Press("GameController", "ApplyBreak");
		Assert.True(backlights.activeSelf);
		float z = vehicle.position.z;
		Press("GameController", "AccelerationStart");
		Wait(0.5f);
		// With the brake on, accelerating for half a second does not move the vehicle at all.
		Assert.Equal(z, vehicle.position.z);
		Press("GameController", "RemoveBreak");
		Assert.False(backlights.activeSelf);
		// From forward, GearNeutral switches to reverse, and the accelerator then moves z
		// backwards.
		Press("GameController", "GearNeutral");
		Assert.True(Active("GearReverse"));
		Assert.False(Active("GearForward"));
		z = vehicle.position.z;
		Press("GameController", "AccelerationStart");
		Wait(0.5f);
		Assert.True(vehicle.position.z < z);
		Press("GameController", "AccelerationStop");
		Press("GameController", "GearNeutral");
		// Called without the step wait so the steering axis is set before any step passes.
		Program.Press("GameController", "AccelerationStart", null);
		Input.axes["Horizontal"] = 1f;
		Wait(1f);
		// A second of full right steer while accelerating turns the trolley to 40 to 50 degrees of
		// yaw.
		Assert.InRange(vehicle.eulerAngles.y, 40f, 50f);
		Wait(3f);
		int horn = Get<AudioSource>("SoundManager").oneShots;
		Press("GameController", "hornclicked");
		// The horn adds one one-shot to the SoundManager audio source.
		Assert.Equal(horn + 1, Get<AudioSource>("SoundManager").oneShots);
	}

	[Fact]
	public void PauseResumeAndRestart()
	{
		Load(2, 6);
		Press("GameController", "pausebtnClicked");
		// Pausing stops time, swaps the controls for PauseDialog and counts one towards rate-us.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PauseDialog"));
		Assert.False(Active("GeneralControls"));
		Assert.Equal(1, Constants.rateuscounter);
		Press("GameController", "ResumebtnClicked");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PauseDialog"));
		Assert.True(Active("GeneralControls"));
		GameObject before = Obj("GameController");
		Press("GameController", "PauseRestartbtnClicked");
		Assert.Contains("showInterstitialAd at 4", Log);
		// Restart reloads scene 2, so the earlier GameController is destroyed and tests false.
		Assert.False(before);
		Assert.Equal(2, Application.loadedLevel);
		Wait(0.1f);
		// taphere dismisses the objective dialog.
		Press("GameController", "taphere");
		Assert.False(Active("ObjectiveDialog"));
		Press("GameController", "AccelerationStart");
		Wait(1f);
		Press("GameController", "AccelerationStop");
		Press("GameController", "reset", "CrashDialog");
		Assert.Equal(spawn, Obj("TrolleyTractor").transform.localPosition);
		Press("GameController", "NextLevelBtnClicked");
		// From a running level 6 this loads scene 1, level selection.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuShowsRateUsAfterTwoPauses()
	{
		Load(2, 6);
		// Three pauses leave the counter at 2.
		for (int i = 0; i < 3; i++) Press("GameController", "pausebtnClicked");
		Assert.Equal(2, Constants.rateuscounter);
		// With the counter at 2, the first MainMenu press shows the ad and RateUsDialog and resets
		// the counter while staying in scene 2; the second press loads scene 0.
		Press("GameController", "MainMenubtnClicked");
		Assert.Contains("showInterstitialAd at 6", Log);
		Assert.True(Active("RateUsDialog"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, Constants.rateuscounter);
		Press("GameController", "MainMenubtnClicked");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RateUsOpensTheStorePageOrDismisses()
	{
		Load(2, 6);
		Press("RateUs", "ILikeIt");
		// ILikeIt opens the store page and returns to the menu; Dismise returns to the menu as
		// well.
		Assert.Contains("Application.OpenURL market://details?id=", Log);
		Assert.Equal(0, Application.loadedLevel);
		Load(2, 6);
		Press("RateUs", "Dismise");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CrashOffersRewindOrFails()
	{
		Load(2, 6);
		Obj("CrashDialog").SetActive(true);
		// Rewind hides the crash dialog and controllers and shows RewindPlay.
		Press("GameController", "StartRewindBtnClick");
		Assert.True(Active("RewindPlay"));
		Assert.False(Active("CrashDialog"));
		Assert.False(Active("Controllers"));
		Obj("CrashDialog").SetActive(true);
		// Declining with crossbtn shows LevelFailed instead.
		Press("GameController", "crossbtn");
		Assert.False(Active("CrashDialog"));
		Assert.True(Active("LevelFailed"));
	}
}
