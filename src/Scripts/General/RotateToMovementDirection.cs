using UnityEngine;

public class RotateToMovementDirection : MonoBehaviour {

	private Rigidbody2D rigidBody;

	// Use this for initialization
	void Start () {
		rigidBody = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 direction = rigidBody.velocity.normalized;
		if (direction == Vector2.zero) { //standing still: keep the last heading
			return;
		}
		// Heading in degrees from the +x axis: velocity (0,1) gives 90, turning the object about
		// z.
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		gameObject.transform.eulerAngles = new Vector3(0, 0, angle);

	}
}
