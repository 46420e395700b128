/*
 * On start, reports levelUnlocked to the SaveSystem singleton and optionally unlocks bonus levels.
 * If no instance exists, it logs a message instead.
 */
using System;
using UnityEngine;

public class SaveProgressHelper : MonoBehaviour {

	public int levelUnlocked;
	public bool unlockBonusLevels;

	// Use this for initialization
	void Start () {
		try {
			SaveSystem.instance.setHighestLevel (levelUnlocked);
			if (unlockBonusLevels) {
				SaveSystem.instance.bonusLevelUnlocked ();
			}
		} catch (NullReferenceException) {
			Debug.Log ("Error: Save system not found.");
		}
	}
}
