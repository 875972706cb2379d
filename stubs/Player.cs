// The player stand-in: the short example that does Unity's part. It builds the scenes, runs the
// frame loop at a fixed 1/30 s of simulated time, and reads the player's typed commands:
//   tap NAME               a tap (OnClick) on the active object of that name or path
//   swipe X1 Y1 X2 Y2      a press, then a release one frame later, in screen pixels
//   wait SECONDS           lets the game run
//   look                   prints the scene and its active labels, name and text
//   background             the app goes to the background (OnApplicationPause)
//   quit
// Tests use the same loop through these methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public static class Player
{
	public const float FrameTime = 1f / 30f;

	static List<KeyValuePair<FieldInfo, object>> s_launchValues;

	public static void Main(string[] args)
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Run(line.Trim()))
				break;
		}
	}

	/// <summary>A fresh start of the program: no objects, every static value as at launch (as
	/// Unity's reload gives), the scenes built and the first frame run. PlayerPrefs are read
	/// again from their file.</summary>
	public static void Boot()
	{
		if (s_launchValues == null)
		{
			s_launchValues = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type type in typeof(Player).Assembly.GetTypes())
			{
				if (type.IsGenericTypeDefinition || type.IsDefined(typeof(CompilerGeneratedAttribute)))
					continue;
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
						s_launchValues.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> launch in s_launchValues)
			launch.Key.SetValue(null, launch.Value);
		Engine.Clear();
		UnityEngine.Random.s_random = new System.Random(0);
		SceneBuilder.Build();
		Frame();
	}

	public static void Frame() { Engine.Frame(FrameTime); }

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
			Frame();
	}

	/// <summary>Sends OnClick to the active object, unless its collider is switched off.</summary>
	public static bool Tap(string name) { return Tap(GameObject.Find(name), name); }

	public static bool Tap(GameObject go, string name = null)
	{
		if (go == null || (go.collider != null && !go.collider.enabled))
		{
			Console.WriteLine("Nothing to tap: " + name);
			return false;
		}
		go.SendMessage("OnClick");
		Frame();
		return true;
	}

	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		Input.mousePosition = new Vector3(x1, y1, 0f);
		Input.s_down = true;
		Frame();
		Input.mousePosition = new Vector3(x2, y2, 0f);
		Input.s_up = true;
		Frame();
	}

	public static void Background()
	{
		Engine.BroadcastAll("OnApplicationPause", true);
		Frame();
	}

	/// <summary>The active scene, then each active label that shows text.</summary>
	public static string Look()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in UIController.Instance.m_sceneRoots)
		{
			if (root != null && root.activeSelf)
				sb.AppendLine("scene: " + root.name);
		}
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
		{
			if (label.enabled && !string.IsNullOrEmpty(label.text))
				sb.AppendLine(label.name + ": " + label.text);
		}
		return sb.ToString();
	}

	static bool Run(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string rest = line.Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "tap": Tap(rest); break;
				case "swipe": Swipe(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])); break;
				case "wait": Wait(Number(words[1])); break;
				case "look": Console.Write(Look()); break;
				case "background": Background(); break;
				case "quit":
					Engine.BroadcastAll("OnApplicationQuit", null);
					return false;
				default: Console.WriteLine("Commands: tap NAME, swipe X1 Y1 X2 Y2, wait SECONDS, look, background, quit"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("Commands: tap NAME, swipe X1 Y1 X2 Y2, wait SECONDS, look, background, quit");
		}
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
