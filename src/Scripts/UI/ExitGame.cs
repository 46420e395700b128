/*
 * Quits the application when exitTheGame is called; the Unity editor ignores it.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	public void exitTheGame() {
		Application.Quit ();
	}
}
