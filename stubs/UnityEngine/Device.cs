// Stand-ins for the device and the sign-in and leaderboard service (neither is rebuilt): the
// Android activity logs each call; its store answers unpaid unless a test's own call made the
// next purchase paid; nobody is signed in, so scores are not reported.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		static bool s_nextPurchasePaid;

		/// <summary>For tests only: the next purchase is answered paid, as a real store would.</summary>
		public static void MakeNextPurchasePaid() { s_nextPurchasePaid = true; }

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Device call " + methodName + " " + string.Join(",", args));
			if (methodName == "InAppPurchase" && s_nextPurchasePaid)
			{
				s_nextPurchasePaid = false;
				GameObject.Find("Native Extention").SendMessage("CompleteBuyWool", args[0]);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback) { callback(false); }
	}

	public class SocialPlatform
	{
		public LocalUser localUser = new LocalUser();
	}

	public static class Social
	{
		public static SocialPlatform Active = new SocialPlatform();

		public static LocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { callback(localUser.authenticated); }

		public static void ShowLeaderboardUI() { Debug.Log("ShowLeaderboardUI"); }
	}
}

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate() { }
	}
}
