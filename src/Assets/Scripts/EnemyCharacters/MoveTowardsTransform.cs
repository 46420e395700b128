using UnityEngine;

[RequireComponent (typeof (Rigidbody2D))]

public class MoveTowardsTransform : MoveBehavior {

	public Transform PointToMoveTowards;

	/// <summary>
	///  This is to prevent 'orbiting' when the transform has to stop,
	/// 	(because it would make the object seem like it was circling a point)
	/// </summary>

	private Transform thisTransform;


	// Use this for initialization
	public override void Start () {


		thisTransform = this.gameObject.transform;
	}
	
	// Update is called once per frame
	public override void Update () {
	

		// Points from the target to this object, which is why the velocity below uses its
		// negation.
		Vector2 diffFromPoint = 
			new Vector2(thisTransform.position.x - PointToMoveTowards.position.x, thisTransform.position.y - PointToMoveTowards.position.y);

		//two ways of preventing erratic movement when going towards player

		//this snaps the object when its 'close' to what it was moving towards.
		if(diffFromPoint.magnitude < this.speed * Time.deltaTime)
		{
			// The remaining gap is shorter than one frame of travel, e.g. speed 5 at deltaTime
			// 0.02 covers 0.1 units. Snapping avoids overshooting and circling the point.
			thisTransform.position = PointToMoveTowards.position;
			diffFromPoint = Vector2.zero; //there: it stops, not flies on past the point
		}

		//"smooths" the 'stopping' movement by "Normalizing" (down?) the difference between the point
		//this object is moving away from
		gameObject.GetComponent<Rigidbody2D>().velocity = -diffFromPoint.normalized * this.speed;
		//get the rigidbody2D component of this script and use it's velocity value
	}


	public bool isAtPointToMoveTowards()
	{
		// Unity's Vector3 == allows a tiny tolerance, so this holds once the snap in Update has
		// run.
		return this.thisTransform.position == this.PointToMoveTowards.position;
	}

	public void changeTransformTarget(Transform newTransform)
	{
		this.PointToMoveTowards = newTransform;
	}
}
