// A stand-in for the Unity engine's services, audio, physics parts and the Android bridge, with only
// the members that the game's scripts, the example and the tests call. What goes out to the device
// (sounds, links, Java calls) is printed.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
		public static int frameCount;
	}

	public enum KeyCode { Escape }

	/// <summary>What the example sets stands for the player's input.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum SystemLanguage { English, German, Russian, Ukrainian, Unknown }

	public enum UserAuthorization { WebCam }

	public static class Application
	{
		/// <summary>The system's language, e.g. LANG=ru_RU.UTF-8 gives Russian.</summary>
		public static SystemLanguage systemLanguage = Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(" (")[0],
			out SystemLanguage language) ? language : SystemLanguage.Unknown;
		public static bool isEditor => false;
		public static void OpenURL(string url) => Debug.Log("open URL: " + url);
		public static void RequestUserAuthorization(UserAuthorization mode) => Debug.Log("authorization asked: " + mode);

		public static void Quit()
		{
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>The clips are blank, so a clip that does not loop is over as soon as it starts.</summary>
		public void Play()
		{
			isPlaying = loop;
			Debug.Log("sound: " + clip.name);
		}

		public void Stop() => isPlaying = false;
	}

	public class Camera : Behaviour { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
	}

	/// <summary>Physics is not simulated: the example delivers the contacts.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object { }

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}

	public class AndroidJavaObject { }

	/// <summary>The phone's Java side is a device: a call is printed and goes no further.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaClass(string className) => this.className = className;
		public T GetStatic<T>(string fieldName) => default;
		public void CallStatic(string methodName, params object[] args) => Debug.Log($"java: {className}.{methodName}({string.Join(", ", args)})");
	}
}
