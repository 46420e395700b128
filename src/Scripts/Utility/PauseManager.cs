using UnityEngine;

/// <summary>
/// Thin wrappers so UI buttons can reach the static PauseGame methods.
/// </summary>
public class PauseManager : MonoBehaviour {

	public void PauseTheGame() {
		PauseGame.TogglePause ();
	}

	public void ResumeTheGame() {
		PauseGame.ForceResume ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
