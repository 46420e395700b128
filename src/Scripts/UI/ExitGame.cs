using UnityEngine;

public class ExitGame : MonoBehaviour {

	public ExitGame () {
	
	}
	
	public void exitTheGame() {
		Application.Quit ();
	}
}
