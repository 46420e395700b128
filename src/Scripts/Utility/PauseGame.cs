/*
 * Static pause state. TogglePause flips it, setting Time.timeScale to 0 or 1 and pausing or
 * resuming SoundManager effects. ForceResume always ends unpaused, whatever the current state.
 */
using System;
using UnityEngine;

public static class PauseGame {

	public static bool isPaused = false;
	public static void TogglePause() {
		isPaused = !isPaused;
		
		if (isPaused) {
			Time.timeScale = 0;
		
			// A missing SoundManager instance throws NullReferenceException, which is logged so
			// the time scale change still holds.
			try {
				SoundManager.instance.PauseSFX ();
			} catch (NullReferenceException) {
				Debug.Log ("Error: Sound manager not found. Make sure one was placed in the level.");
			}
		} else {
			Time.timeScale = 1;

			try {
				SoundManager.instance.UnpauseSFX ();
			} catch (NullReferenceException) {
				Debug.Log ("Error: Sound manager not found. Make sure one was placed in the level.");
			}
		}
	}

	public static void ForceResume() {
		isPaused = false;
		Time.timeScale = 1;
		try {
			SoundManager.instance.UnpauseSFX ();
		} catch (NullReferenceException) {
			Debug.Log ("Error: Sound manager not found. Make sure one was placed in the level.");
		}
	}
}
