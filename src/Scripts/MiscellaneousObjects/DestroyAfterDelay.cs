/*
 * Destroys its object once summed frame time exceeds Delay, so Delay 0 acts on the first frame;
 * its public methods destroy immediately.
 */
using UnityEngine;

public class DestroyAfterDelay : MonoBehaviour {

	private float timeAlive = 0;

	public float Delay = 10f;

	// Update is called once per frame
	void Update () {
	
		timeAlive += Time.deltaTime;

		if(timeAlive > Delay)
		{
			Destroy(this.gameObject);
		}
	}

	public void DestroyObject()
	{
		Destroy(this.gameObject);
	}

	public void DestroyCircleCollider()
	{
		Destroy(this.GetComponent<CircleCollider2D>());
	}
}
