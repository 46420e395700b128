/*
 * On every enable, asks SaveSystem.instance which of levels 1 to 8 are unlocked. Each btnLevelN
 * button is made interactable only if its level is, so locked levels show but cannot be pressed.
 * The bonus-level button is deactivated whenever it is found. All buttons are located by object
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectHelper : MonoBehaviour 
{
	void OnEnable() {
		// Running on each enable means reopening the menu reflects levels unlocked since it was
		// last shown.
		setUpLevelSelect ();
	}

	public void setUpLevelSelect()
	{
		// Levels are queried by 1-based number, matching the digit in each button's name.
		bool level1 = SaveSystem.instance.isLevelUnlocked (1);
		bool level2 = SaveSystem.instance.isLevelUnlocked (2);
		bool level3 = SaveSystem.instance.isLevelUnlocked (3);
		bool level4 = SaveSystem.instance.isLevelUnlocked (4);
		bool level5 = SaveSystem.instance.isLevelUnlocked (5);
		bool level6 = SaveSystem.instance.isLevelUnlocked (6);
		bool level7 = SaveSystem.instance.isLevelUnlocked (7);
		bool level8 = SaveSystem.instance.isLevelUnlocked (8);
		bool batHell = SaveSystem.instance.isBonusLevelUnlocked ();

		// Find returns only active objects, so every btnLevel object must be active at this point
		// or go is null.
		GameObject go = GameObject.Find ("btnLevel1");
		Button tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level1;

		go = GameObject.Find ("btnLevel2");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level2;

		go = GameObject.Find ("btnLevel3");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level3;

		go = GameObject.Find ("btnLevel4");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level4;

		go = GameObject.Find ("btnLevel5");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level5;

		go = GameObject.Find ("btnLevel6");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level6;

		go = GameObject.Find ("btnLevel7");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level7;

		go = GameObject.Find ("btnLevel8");
		tempButton = go.GetComponent (typeof(Button)) as Button;
		tempButton.interactable = level8;

		go = GameObject.Find ("btnLevelBatHell");
		if (go != null) { //Find sees it no more once it is hidden
			go.SetActive (false); //Temp
		}
	}
}
