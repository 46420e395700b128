using UnityEngine;

public class MoveEnemyOnGround : MoveBehavior {
	
	// Use this for initialization
	public override void Start () {
	
	}
	
	// Update is called once per frame
	public override void Update () {
	
		Rigidbody2D objPhysics = this.GetComponent<Rigidbody2D>();
		objPhysics.velocity = new Vector2(-this.speed, objPhysics.velocity.y);
	
	}


}
