/*
 * Spawns Projectile at this object's position each time MouseControl raises OnMouseReleased. Its
 * velocity is the drag's start minus end position times velocityScale, so it flies opposite the
 * pull. The handler is subscribed only while this component is enabled.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider2D))]
public class FireProjectileMouse : MonoBehaviour {

	public GameObject Projectile;
	public float velocityScale = 0.5f;

	// Use this for initialization
	void Start () 
	{

	}

	void OnEnable()
	{
		MouseControl.OnMouseReleased += fireProjectile;
	}
	
	void OnDisable()
	{
		MouseControl.OnMouseReleased -= fireProjectile;
	}
	
	private void fireProjectile()
	{
		// Start (0,0) and end (-4,2) with scale 0.5 give a velocity of (2,-1).
		Vector2 startPosition = GameObject.FindGameObjectWithTag ("GameController").GetComponent<MouseControl> ().startTouchPosition;
		Vector2 endPosition = GameObject.FindGameObjectWithTag("GameController").GetComponent<MouseControl>().endTouchPosition;

		GameObject go = Instantiate(Projectile);
		
		go.transform.position = gameObject.transform.position;
		
		Vector2 direction = new Vector2(startPosition.x - endPosition.x, startPosition.y - endPosition.y);
		direction *= velocityScale;
		
		// The Projectile prefab must carry a Rigidbody2D.
		go.GetComponent<Rigidbody2D>().velocity = direction;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

}
