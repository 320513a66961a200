using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh and drives the start's own scenes with the start's own presses.
public abstract class Play
{
	StringWriter log = new StringWriter();

	protected Play()
	{
		Scenes.Register();
		Host.Reset();
		typeof(MoPubAds).GetField("bannerInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Constants.gamePause = false;
		Constants.rateuscounter = 0;
		InAppStore.answerPaid = false;
		Console.SetOut(log);
	}

	protected static void Load(int scene, int level = 0)
	{
		if (level > 0) PlayerPrefs.SetInt("LevelNo", level);
		Application.LoadLevel(scene);
		Wait(2 * Program.Step);
	}

	protected static void Wait(float seconds) { Program.Run(seconds); }

	protected static void Press(string target, string method, string argument = null)
	{
		Program.Press(target, method, argument);
		Wait(Program.Step);
	}

	protected static GameObject Obj(string name) { return Host.Find(name); }

	protected static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }

	protected static bool Active(string name) { return Host.Find(name).activeInHierarchy; }

	protected string Log { get { return log.ToString(); } }

	// Takes what was logged so far, so that a later check sees only what came after.
	protected string Drain()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}
}
