// Part of the stand-in for the Unity engine (not Unity itself): scene loads, which the engine carries out at the end of the frame.
using System;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		internal bool unloading;

		public string name { get; internal set; }
		/// <summary>
		/// A default Scene reports loaded here; in Unity it is invalid and isLoaded is false.
		/// </summary>
		public bool isLoaded => !unloading;
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager {
		//Raised after a load; the host builds the scene's objects on it
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName) {
			Engine.RequestLoad(sceneName);
		}

		public static Scene GetActiveScene() {
			return new Scene { name = Engine.sceneName };
		}

		internal static void Loaded(string name) {
			sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
		}

		internal static void ClearHandlers() {
			sceneLoaded = null;
		}
	}
}
