/*
 * Gives the sibling MoveTowardsTransform the object tagged TargetTag as its target once, if it has
 * none.
 */
using UnityEngine;

[RequireComponent (typeof (MoveTowardsTransform))]

public class FindPlayerTransform : MonoBehaviour {

	private Transform PlayerTransform;

	public string TargetTag = "Player";

	// Use this for initialization
	void Start () {

		PlayerTransform = GameObject.FindGameObjectWithTag(TargetTag).transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		MoveTowardsTransform moveComp = GetComponent<MoveTowardsTransform>();
		if(moveComp.PointToMoveTowards == null)
		{
			moveComp.PointToMoveTowards = PlayerTransform;
			// Removes only this component, so the check stops after one hand-off.
			Destroy(this);
		}
	}
}
