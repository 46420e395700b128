/*
 * Destroys each GameObject listed in destroyBuddies once, when this component starts.
 */
using UnityEngine;

public class DestroyObjectsWhenEnabled : MonoBehaviour {

	public GameObject[] destroyBuddies;

	// Use this for initialization
	void Start () {
	    
		foreach(GameObject go in destroyBuddies) {
			Destroy(go);
		}
	}
}
