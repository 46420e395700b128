/*
 * On each InputController.OnReleased event, spawns objectToSpawn at objectSpawnPosition. It does
 * so only when no Barrier-tagged trigger overlaps, the cooldown has run out, and the tap both
 * began and ended inside this object's circle collider.
 */
using UnityEngine;

[RequireComponent (typeof(CircleCollider2D))]
public class SpawnObjectWhenTapped : MonoBehaviour {
	
	public GameObject objectToSpawn;
	public Transform objectSpawnPosition; //To specify rotation
	public float TimeToRespawn = 2.0f;
	public InputController inputControllerLink;
	
	private bool collided = false;
	private float timeSinceSpawn = 0;
	
	private void OnEnable() {
		InputController.OnReleased += spawnTappedObject;
	}
	
	private void OnDisable() {
		InputController.OnReleased -= spawnTappedObject;
	}
	
	// Update is called once per frame
	void Update () {
		// The cooldown only counts down while no Barrier overlaps. It keeps going below zero, and
		// any value of zero or less passes the check in spawnTappedObject.
		if(!collided)
			timeSinceSpawn -= Time.deltaTime;
	}
	
	void OnTriggerStay2D(Collider2D collider) {
		if (collider.gameObject.tag == "Barrier") {
			collided = true;
		}
		Debug.Log ("Here");
	}
	
	void OnTriggerExit2D(Collider2D collider) {
		if (collider.gameObject.tag == "Barrier") {
			collided = false;
		}
	}
	
	void spawnTappedObject() {
		if(collided == true)
			return;
		
		if(timeSinceSpawn > 0)
			return;
		
		// Both ends are tested, so a drag into or out of the circle spawns nothing.
		if(!this.GetComponent<CircleCollider2D>().OverlapPoint(inputControllerLink.startPosition))
			return;
		
		if(!this.GetComponent<CircleCollider2D>().OverlapPoint(inputControllerLink.endPosition))
			return;
		
		Instantiate(objectToSpawn, objectSpawnPosition.position, objectSpawnPosition.rotation);
		timeSinceSpawn = TimeToRespawn;
	}
}
