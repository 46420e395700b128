using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts from an empty world; what it builds wakes at the first frame, as a loaded scene does.
//The camera maps 48 screen pixels to a world unit, world 0,0 at the screen's bottom-left corner.
public abstract class SceneTest {
	/// <summary>
	/// Engine and static singletons are reset so that no state from an earlier test leaks in. The
	/// camera sits at 800/96 ≈ 8.33 units, half of the 800/48 ≈ 16.7 units across.
	/// </summary>
	protected SceneTest() {
		Engine.Reset();
		SoundManager.instance = null;
		SaveSystem.instance = null;
		PauseGame.isPaused = false;
		Add<Camera>(Obj("Main Camera", 800 / 96f, 5, "MainCamera"));
	}

	/// <summary>
	/// The world position is set before parenting, so a child keeps the coordinates it was given.
	/// </summary>
	protected static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		if (parent) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component {
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	protected static SoundManager Sound() {
		GameObject go = Obj("SoundManager");
		return Add<SoundManager>(go, s => {
			s.efxSource = Add<AudioSource>(go);
			s.efxRandSource = Add<AudioSource>(go);
			s.musicSource = Add<AudioSource>(go);
			s.neverOffSource = Add<AudioSource>(go);
		});
	}

	/// <summary>
	/// The music source is not searched.
	/// </summary>
	protected static bool Played(AudioClip clip) {
		SoundManager s = SoundManager.instance;
		return new[] { s.efxSource, s.efxRandSource, s.neverOffSource }.Any(a => a.oneShots.Contains(clip));
	}

	protected static void Frame() {
		Engine.RunFrame(1 / 60f);
	}

	/// <summary>
	/// Coordinates are in world units; times 48 gives screen pixels. The frame lets components read
	/// the input.
	/// </summary>
	protected static void Press(float x, float y) {
		Input.PressMouse(x * 48, y * 48);
		Frame();
	}

	protected static void Drag(float x, float y) {
		Input.MoveMouse(x * 48, y * 48);
		Frame();
	}

	protected static void Release(float x, float y) {
		Input.ReleaseMouse(x * 48, y * 48);
		Frame();
	}
}
