// The start: does the host's part that Unity does for the game. It loads scene 0, runs frames at a
// fixed step and reads standard input a line at a time:
//   <object> <method> [argument]   calls a handler as the scene's button or animation event would
//                                  (the argument a number, an enum value's name or an object's
//                                  name); a public field of
//                                  that name is set instead where there is no such method
//   wait <seconds>                 runs frames
//   axis <name> <value>            sets an input axis; the name may hold spaces ("Mouse X")
//   touch <phase> <x> <y>          one finger at that point, in that phase, for one frame; the
//                                  mouse position is the same point, as Unity mirrors the first touch
//   show [word]                    lists each active object whose name holds the word
// A line it cannot read prints so, and the next line runs. It ends at the end of its input or on
// Application.Quit. PlayerPrefs are kept in a file in the user's local application-data folder.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const float Step = 0.02f;
	static readonly string Prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FarmingVehicles", "PlayerPrefs");

	public static void Main()
	{
		Debug.collapse = true;
		PlayerPrefs.Open(Prefs);
		Scenes.Register();
		Application.LoadLevel(0);
		Run(2 * Step);
		for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0 && words[0] == "show") Show(words.Length > 1 ? words[1] : "");
				else if (words.Length < 2) continue;
				else if (words[0] == "wait") Run(Number(words[1]));
				else if (words[0] == "axis") Input.axes[string.Join(" ", words, 1, words.Length - 2)] = Number(words[words.Length - 1]);
				else if (words[0] == "touch") Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true), Number(words[2]), Number(words[3]));
				else
				{
					Press(words[0], words[1], words.Length > 2 ? words[2] : null);
					Run(Step);
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
			{
				Console.WriteLine("Could not read \"" + line + "\": " + e.Message);
			}
		}
	}

	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new UnityEngine.Touch { position = new Vector2(x, y), phase = phase } };
		Input.mousePosition = new Vector3(x, y, 0);
		Run(Step);
		Input.touches = new UnityEngine.Touch[0];
	}

	static void Show(string word)
	{
		foreach (GameObject g in Host.Active().Where(g => g.name.Contains(word)))
		{
			string name = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent) name = t.gameObject.name + "/" + name;
			Text text = g.GetComponent<Text>();
			Console.WriteLine(name + " " + g.transform.position + (text ? " \"" + text.text + "\"" : ""));
		}
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step) && !Host.quit; i++) Host.Frame(Step);
	}

	public static void Press(string objectName, string member, string argument)
	{
		GameObject target = GameObject.Find(objectName);
		foreach (Component c in target ? target.GetComponents<Component>() : new Component[0])
		{
			MethodInfo method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == member);
			if (method != null && c is MonoBehaviour script)
			{
				ParameterInfo[] parameters = method.GetParameters();
				Host.Call(script, method, parameters.Select(p => Value(argument, p.ParameterType)).ToArray());
				return;
			}
			FieldInfo field = c.GetType().GetField(member);
			if (field != null && !field.IsStatic)
			{
				field.SetValue(c, Value(argument, field.FieldType));
				return;
			}
		}
		Debug.Log("No active object " + objectName + " with " + member);
	}

	static object Value(string argument, Type type)
	{
		if (argument == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
		if (type == typeof(GameObject)) return Host.Find(argument);
		if (type == typeof(string)) return argument;
		if (type == typeof(bool)) return argument != "0";
		if (type.IsEnum) return Enum.Parse(type, argument);
		return Convert.ChangeType(Number(argument), type);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
