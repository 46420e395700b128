using UnityEngine;

public class LockScreenToLandscape : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
