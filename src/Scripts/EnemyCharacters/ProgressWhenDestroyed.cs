/*
 * Finds the progress bar by tag once at start and reports an enemy death to it when this object is
 * destroyed.
 */
using UnityEngine;

public class ProgressWhenDestroyed : MonoBehaviour {
	
	private ProgressBar progressionBar;

	// Use this for initialization
	void Start () 
	{
		GameObject progBarObject = GameObject.FindGameObjectWithTag("ProgressBar");
		
		// Without a bar, destruction reports nothing.
		if(progBarObject == null)
		{
			return;
		}
		
		progressionBar = progBarObject.GetComponent(typeof(ProgressBar)) as ProgressBar;
	}
	
	void OnDestroy()
	{
		if(progressionBar != null)
		{
			progressionBar.EnemyDied();
		}
	}

}
