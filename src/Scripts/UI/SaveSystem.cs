/*
 * Holds level progress, bonus unlock and sound and music flags in memory, loading stored values in
 * Start and writing each change to PlayerPrefs. The static instance field gives other scripts
 * access, and the object persists across scene loads. Flags are stored as ints where 1 means on.
 */
using UnityEngine;

public class SaveSystem : MonoBehaviour {

	public static SaveSystem instance = null;

	private int highestLevel;
	private int bonusLevel;

	private string soundKey = "sound";
	private string musicKey = "music";
	private string highestLevelKey = "highestLevel";
	private string bonusKey = "bonus";

	private int soundOn = 1;
	private int musicOn = 1;

	// Use this for initialization
	void Start () {
		// The first SaveSystem to start becomes the instance, and any later one destroys its own
		// GameObject.
		if (instance == null) { 
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);

		if(PlayerPrefs.HasKey(highestLevelKey)) {
			highestLevel = PlayerPrefs.GetInt(highestLevelKey);
		}

		if(PlayerPrefs.HasKey(soundKey)) {
			soundOn = PlayerPrefs.GetInt(soundKey);
		}

		if(PlayerPrefs.HasKey(musicKey)) {
			musicOn = PlayerPrefs.GetInt(musicKey);
		}

		if(PlayerPrefs.HasKey(bonusKey)) {
			bonusLevel = PlayerPrefs.GetInt(bonusKey);
		}
	}

	public void setHighestLevel(int levelValue) {
		// Progress only moves up: with highestLevel at 5, calls with 3 or 5 change nothing and a
		// call with 6 saves 6.
		if (levelValue <= highestLevel)
			return;

		highestLevel = levelValue;
		PlayerPrefs.SetInt (highestLevelKey, highestLevel);
	}

	public int getHighestLevel() {
		return highestLevel;
	}

	public bool isLevelUnlocked(int levelValue) {
		return (levelValue <= highestLevel ? true : false);
	}

	public void setSound(bool soundIsOn) {
		if(soundIsOn) {
			soundOn = 1;
		} else {
			soundOn = 0;
		}

		PlayerPrefs.SetInt (soundKey, soundOn);
	}

	public bool isSoundOn() {
		// Any stored value other than 1, not just 0, reads as off.
		return (soundOn == 1 ? true : false);
	}

	public void setMusic(bool musicIsOn) {
		if(musicIsOn) {
			musicOn = 1;
		} else {
			musicOn = 0;
		}
		
		PlayerPrefs.SetInt (musicKey, musicOn);
	}
	
	public bool isMusicOn() {
		return (musicOn == 1 ? true : false);
	}

	public void bonusLevelUnlocked() {
		bonusLevel = 1;
		PlayerPrefs.SetInt (bonusKey, bonusLevel);
	}

	public bool isBonusLevelUnlocked() {
		return (bonusLevel == 1 ? true : false);
	}
}
