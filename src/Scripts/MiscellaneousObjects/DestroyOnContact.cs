/*
 * Destroys whatever collides with this object, whatever its tag.
 */
using UnityEngine;

public class DestroyOnContact : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D coll)
	{
		Destroy(coll.gameObject);
	}

}
