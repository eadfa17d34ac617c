// Stand-in for the Unity engine, which no registry serves: scenes, frames, input, stored
// preferences and random numbers. Boot, Frame, ReleaseKey and quitCalled are the stand-in's own,
// for the console player and the tests, which do the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		static (string name, Action build)[] scenes;
		static int? next_level;

		public static int loadedLevel;

		/// <summary>
		/// Set by Quit; the console player ends when it sees it.
		/// </summary>
		public static bool quitCalled;

		public static string loadedLevelName
		{
			get { return scenes[loadedLevel].name; }
		}

		/// <summary>
		/// Unloads every object, registers the scenes in build order, each with the code that builds
		/// its objects, and loads the first one at the next frame.
		/// </summary>
		public static void Boot(params (string name, Action build)[] build_order)
		{
			Unload(true);
			scenes = build_order;
			quitCalled = false;
			next_level = 0;
		}

		/// <summary>
		/// The loaded objects are replaced at the next frame, as the engine does.
		/// </summary>
		public static void LoadLevel(int index)
		{
			next_level = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.FindIndex(scenes, scene => scene.name == name));
		}

		public static void Quit()
		{
			quitCalled = true;
		}

		/// <summary>
		/// One frame: the scene load asked for since the last one, then Start for each script that
		/// has not started, then Update for all.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			if (next_level != null)
			{
				Unload(false);
				loadedLevel = next_level.Value;
				next_level = null;
				scenes[loadedLevel].build();
			}
			MonoBehaviour[] scripts = MonoBehaviour.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				GameObject.Call(script, "Start", null);
			}
			foreach (MonoBehaviour script in scripts)
			{
				GameObject.Call(script, "Update", null);
			}
			Input.released.Clear();
		}

		/// <summary>
		/// Drops the loaded objects, all or those not kept across loads, and sends them OnDestroy.
		/// </summary>
		static void Unload(bool all)
		{
			foreach (GameObject gone in GameObject.loaded.Where(o => all || !o.kept).ToArray())
			{
				GameObject.loaded.Remove(gone);
				gone.SendMessage("OnDestroy", null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// The step of the running frame, in seconds.
		/// </summary>
		public static float deltaTime;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();

		/// <summary>
		/// True in the frame after the console player released the key.
		/// </summary>
		public static bool GetKeyUp(KeyCode key)
		{
			return released.Contains(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			released.Add(key);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// An int from min up to max, max excluded; min when both are equal.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>
	/// Stored strings, kept in a plain text file in the working directory, a "key=value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = File.Exists(file)
						? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
						: new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		/// <summary>
		/// "" when the key is not set.
		/// </summary>
		public static string GetString(string key)
		{
			return Prefs.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(file);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.LoadLevel(sceneName);
		}
	}
}
