// Part of the stand-in for the Unity engine (not Unity itself): time, input, camera, screen, log, prefs and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Reset() {
			deltaTime = time = 0;
			timeScale = 1f;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	//The host sets the mouse and touches for the next frame; a press or release lasts that frame only
	public static class Input {
		static bool down, up;
		static Touch[] current = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();

		/// <summary>
		/// Only button 0 ever reports a press or release here; Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		public static void PressMouse(float x, float y) {
			MoveMouse(x, y);
			down = true;
		}

		public static void MoveMouse(float x, float y) {
			mousePosition = new Vector3(x, y, 0);
		}

		public static void ReleaseMouse(float x, float y) {
			MoveMouse(x, y);
			up = true;
		}

		//The first touch also drives the mouse, as Unity's simulateMouseWithTouches does by default
		public static void SetTouch(TouchPhase phase, float x, float y) {
			current = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
			MoveMouse(x, y);
			down |= phase == TouchPhase.Began;
			up |= phase == TouchPhase.Ended;
		}

		internal static void EndFrame() {
			down = up = false;
			current = new Touch[0];
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		//Orthographic: the screen's height spans twice orthographicSize, centred on the camera
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			// Camera rotation is ignored here; Unity maps the point through the camera's whole
			// transform.
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * width, c.y + (position.y / Screen.height - 0.5f) * height, c.z + position.z);
		}
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen {
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public static class Application {
		//Set by Quit: the host stops
		public static bool quitRequested;

		public static void Quit() {
			quitRequested = true;
		}
	}

	//Kept in memory for the process
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	//The game's log: standard error
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogException(Exception exception) {
			Console.Error.WriteLine(exception);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute {
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) {
			m_Type0 = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public readonly float min, max;

		public RangeAttribute(float min, float max) {
			this.min = min;
			this.max = max;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
