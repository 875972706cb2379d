using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program on a fresh PlayerPrefs file and plays it as a player does.</summary>
public static class Play
{
	public static void Start(string lang = "en_US.UTF-8")
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		Environment.SetEnvironmentVariable("LANG", lang);
		Player.Boot();
	}

	public static void ToLobby()
	{
		Player.Wait(3.8f);
		Player.Tap("Tap To Play");
	}

	/// <summary>From the lobby into a round, past the first game's help.</summary>
	public static void StartRound()
	{
		Player.Tap("Start Button");
		Player.Wait(1.2f);
		if (GameObject.Find("Return Button") != null)
			Player.Tap("Return Button");
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>Pulls the slingshot so that the shot flies at the point on the ground.</summary>
	public static void ShootAt(Vector3 target)
	{
		Vector3 dir = (target - peegmoController.Instance.transform.position).normalized;
		Player.Swipe(400f, 300f, 400f - dir.x * 200f, 300f - dir.z * 200f);
	}
}
