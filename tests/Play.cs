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
		Player.Wait(1.6f);
		if (GameObject.Find("Return Button") != null)
			Player.Tap("Return Button");
	}

	public static GameManager Game { get { return GameManager.Instance; } }

	public static int Count<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Length; }

	public static enemyManager WaitForWolf()
	{
		for (int i = 0; i < 200 && NearestWolf() == null; i++)
			Player.Frame();
		return NearestWolf();
	}

	/// <summary>Plays the steps and gives back what the game logged meanwhile.</summary>
	public static string Logged(Action steps)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			steps();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>A wolf of that kind in play, or null.</summary>
	public static enemyManager Wolf(int kind)
	{
		enemyManager found = null;
		foreach (enemyManager wolf in UnityEngine.Object.FindObjectsOfType(typeof(enemyManager)))
		{
			if (wolf.enemyKind == kind)
				found = wolf;
		}
		return found;
	}

	/// <summary>The wolf nearest the houses that is still coming, or null.</summary>
	public static enemyManager NearestWolf()
	{
		enemyManager nearest = null;
		foreach (enemyManager wolf in UnityEngine.Object.FindObjectsOfType(typeof(enemyManager)))
		{
			if (wolf.currState != enemyManager.state.HITED && wolf.transform.position.z > 4f && wolf.transform.position.y < 3f && (nearest == null || wolf.transform.position.z < nearest.transform.position.z))
				nearest = wolf;
		}
		return nearest;
	}

	/// <summary>Shoots where the wolf will be when the shot arrives.</summary>
	public static void ShootWolf(enemyManager wolf)
	{
		Vector3 pos = wolf.transform.position;
		ShootAt(pos + wolf.rigidbody.velocity * ((pos.z - 1f) / peegmoController.Instance.bulletSpeed));
	}

	/// <summary>Keeps shooting the nearest wolf, as a player defending the sheep does.</summary>
	public static void Defend(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.4f)
		{
			enemyManager wolf = NearestWolf();
			if (wolf != null)
				ShootWolf(wolf);
			Player.Wait(0.33f);
		}
	}

	/// <summary>Pulls the slingshot so that the shot flies at the point on the ground.</summary>
	public static void ShootAt(Vector3 target)
	{
		Vector3 dir = (target - peegmoController.Instance.transform.position).normalized;
		Player.Swipe(400f, 300f, 400f - dir.x * 200f, 300f - dir.z * 200f);
	}
}
