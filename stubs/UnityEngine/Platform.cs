// Stand-in for the Unity engine (Unity is not rebuilt): PlayerPrefs kept in a file, Resources,
// the system language and WWW reading local files only.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Kept in the file named by the PLAYERPREFS variable, else PlayerPrefs.txt here, so
	/// that progress outlives the program. One entry a line: key, tab, value.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path;
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								s_values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return s_values;
			}
		}

		public static int GetInt(string key)
		{
			string value;
			int result;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : 0;
		}

		public static string GetString(string key)
		{
			string value;
			return key != null && Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			string old;
			if (Values.TryGetValue(key, out old) && old == value)
				return;
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> entry in Values)
				lines.Add(entry.Key + "\t" + entry.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Prefabs that the scene stand-in registers, text files under Resources/, and blank
	/// placeholders for missing art.</summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			Object asset;
			if (s_assets.TryGetValue(path, out asset))
				return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (File.Exists(file) && type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = new TextAsset();
				text.name = path;
				text.text = File.ReadAllText(file);
				return text;
			}
			if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				Texture2D blank = new Texture2D(4, 4);
				blank.name = path;
				return blank;
			}
			return null;
		}
	}

	public enum SystemLanguage { English, Korean, Japanese, Chinese }

	public static class Application
	{
		/// <summary>From LANG: ko Korean, ja Japanese, zh Chinese, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("ko"))
					return SystemLanguage.Korean;
				if (lang.StartsWith("ja"))
					return SystemLanguage.Japanese;
				if (lang.StartsWith("zh"))
					return SystemLanguage.Chinese;
				return SystemLanguage.English;
			}
		}
	}

	/// <summary>Reads a local file (file:// or a path) into a texture; anything that cannot be read
	/// here is done at once with a blank texture and an error. No network call is made.</summary>
	public class WWW : IDisposable
	{
		public readonly bool isDone = true;
		public readonly string error;
		public readonly Texture2D texture = new Texture2D(4, 4);

		public WWW(string url)
		{
			string path = url != null && url.StartsWith("file://") ? url.Substring(7) : url;
			try
			{
				texture.LoadImage(File.ReadAllBytes(path));
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		/// <summary>The file is read whole in the constructor, so nothing is left to release.</summary>
		public void Dispose() { }
	}
}
