using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// At some point might be made more 'generic'
/// but for simplicity (also it was a bit of a forced use of MoveTowardsTransform)
/// this only works for the Outside_purple_bat enemy.
/// </summary>

[RequireComponent (typeof (Rigidbody2D))]
[RequireComponent (typeof (MoveTowardsTransform))]
public class MoveBatToWaypoints : MonoBehaviour {

	private Transform PlayerTransform;
	private MoveTowardsTransform moveTowardsTransControl;

	public string[] waypointNames = {"NONE","NONE","NONE","NONE","NONE","NONE","NONE","NONE"};

	private int currentWaypointIndex = 0;

	// Use this for initialization
	private List<GameObject> waypoints = new List<GameObject>();

	void Start () {

		PlayerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		
		// Only objects that are active and tagged Waypoint at Start can be matched by name.
		GameObject[] waypointArray = GameObject.FindGameObjectsWithTag("Waypoint");
		
		foreach(GameObject waypoint in waypointArray)
		{
			waypoints.Add(waypoint);
		}

		moveTowardsTransControl = this.gameObject.GetComponent(typeof(MoveTowardsTransform)) as MoveTowardsTransform ;


		// Picks the first target. Update then advances each time the bat reaches its current
		// target.
		setNextWaypoint();

	}
	
	// Update is called once per frame
	void Update () {
		
		if(moveTowardsTransControl.isAtPointToMoveTowards())
		{
			setNextWaypoint();
		}

	}


	private void setNextWaypoint()
	{
		// Past the end of the list, the bat chases the player from then on.
		if(currentWaypointIndex >= waypointNames.Length) //default to player.
		{
			moveTowardsTransControl.changeTransformTarget(PlayerTransform);
			return;
		}

		// "NONE" ends the route. The index is not advanced, so every later arrival lands here
		// again.
		if(waypointNames[currentWaypointIndex] == "NONE")
		{
			moveTowardsTransControl.changeTransformTarget(PlayerTransform);
			return;
		}


		// Takes the first waypoint with exactly this name.
		GameObject waypoint = waypoints.Find(x => x.name == waypointNames[currentWaypointIndex]);


		if(waypoint != null)
		{
			moveTowardsTransControl.changeTransformTarget(waypoint.transform);
			// Advanced only when the waypoint is found. A missing name is retried each time the
			// bat reaches the player.
			currentWaypointIndex += 1;
		}
		else //havent found it, might not really need the msg, but fyi!
			//just default to the player.
		{
			Debug.Log("Couldn't find waypoint: " + waypointNames[currentWaypointIndex]);
			moveTowardsTransControl.changeTransformTarget(PlayerTransform);
		}
	}
}
