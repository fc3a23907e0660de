// Stand-in for Unity's static services: Time, Screen, Application, Input, PlayerPrefs, Debug.
// The host sets the screen size, the reachability and the preferences file, and feeds the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
		/// <summary>
		/// Always 0; Unity returns 0 only when it cannot determine the screen's dpi.
		/// </summary>
		public static float dpi { get { return 0; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// Always true, while platform always reports LinuxPlayer; in Unity isEditor is true only
		/// inside the editor, where platform gives an editor value such as WindowsEditor or
		/// OSXEditor.
		/// </summary>
		public static bool isEditor { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get; internal set; }
		public static bool hasQuit { get; internal set; }

		public static void LoadLevel(string name) { Engine.s_levelToLoad = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }

		public static void Quit()
		{
			hasQuit = true;
			Engine.Print("Quit");
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return Engine.s_levelToLoad == null; } }
	}

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		// State of the current frame, set by Engine.Frame from the host's one event.
		internal static bool s_down, s_held, s_up;
		internal static bool s_releasedThisFrame;
		internal static Vector2 s_guiPoint;
		internal static KeyCode s_key;

		/// <summary>Pointer position with Unity's bottom-left origin.</summary>
		public static Vector3 mousePosition { get { return new Vector3(s_guiPoint.x, Screen.height - s_guiPoint.y, 0); } }

		/// <summary>
		/// Only button 0 can report true in these three methods; Unity also reports the right and
		/// middle buttons as 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButton(int button) { return button == 0 && s_held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && s_key == key; }

		/// <summary>
		/// The mouse counts as one touch while it is held or released this frame; in a desktop
		/// Unity player touchCount stays 0 for the mouse.
		/// </summary>
		public static int touchCount { get { return s_held || s_up ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			return new Touch { position = mousePosition };
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;

		/// <summary>The file the preferences are kept in; set by the host.</summary>
		public static string FilePath { get { return s_path; } set { s_path = value; s_values = null; } }
		static string s_path = "prefs.txt";

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_values != null) return s_values;
				s_values = new Dictionary<string, string>();
				if (File.Exists(s_path))
					foreach (var line in File.ReadAllLines(s_path))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) s_values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return s_values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static void Save()
		{
			File.WriteAllLines(s_path, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("Log: " + message); }
	}

	/// <summary>Exists only so that device code compiles; off-device it throws, as Unity does.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw new Exception("AndroidJavaObject is only available on Android"); }
		public T Call<T>(string methodName, params object[] args) { throw new Exception("AndroidJavaObject is only available on Android"); }
		public void Call(string methodName, params object[] args) { throw new Exception("AndroidJavaObject is only available on Android"); }
		public T GetStatic<T>(string fieldName) { throw new Exception("AndroidJavaObject is only available on Android"); }
		public T Get<T>(string fieldName) { throw new Exception("AndroidJavaObject is only available on Android"); }
		public T CallStatic<T>(string methodName, params object[] args) { throw new Exception("AndroidJavaObject is only available on Android"); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
