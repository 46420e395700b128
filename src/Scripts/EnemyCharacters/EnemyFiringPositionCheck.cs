using UnityEngine;

[RequireComponent (typeof (YellowGhost_Firing_Test))]

public class EnemyFiringPositionCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
		objectMovement =  gameObject.GetComponent(typeof(MoveBehavior)) as MoveBehavior  ;
		firingBehavior = gameObject.GetComponent(typeof(YellowGhost_Firing_Test)) as YellowGhost_Firing_Test;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll){
		Debug.Log("Trigger something");
		if (coll.gameObject.tag == FiringPositionTag ) {
			//if an enemy has this component that means they are intended to be inactive/have
			//SOME reduced movement properties
			objectMovement.speed = 0;
			firingBehavior.activateFiring();
		}
	}


	
	public string FiringPositionTag = "GhostFiringPosition";

	private MoveBehavior objectMovement;
	private YellowGhost_Firing_Test firingBehavior;
}
