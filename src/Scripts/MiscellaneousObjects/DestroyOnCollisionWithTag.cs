using UnityEngine;


public class DestroyOnCollisionWithTag : MonoBehaviour 
{
	/// <summary>
	/// Determines if the object has a chance of dealing damage to the player.
	/// If it cannot deal damage (i.e it has been set 'on' parent, etc) invulnerable will be 'true',
	/// and any scripts which handle the 'vulnerability' state of the object
	/// (i.e: PhasingBehavior, with the spawned orbs)
	/// can the invulnerable flag to accuratly long info about when/when-not this object can deal damage
	/// </summary>
	[HideInInspector]
	public bool invulnerable = false;
	//--------------------


	/// <summary>
	/// If both are equal to an empty 'string' character (""), the the object will not ever destroy.
	/// </summary>
	public string TriggeringTag1;
	public string TriggeringTag2;
	
	//if this is true, this script won't unchild the children
	//of 'this' object, meaning anything attached to the '
	public bool DestroyChildren = true;

	//if this isnt null, it will play this sound -upon destroying this object.
	//a potentially portal problem is this: if destroying this through some 'deathzone' --particle systems destroying particle systems
	//can also produce a noise.
	public AudioClip whenDestroyedSound;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnCollisionEnter2D(Collision2D coll) {

		if(invulnerable)
		{
			return;
		}

        if(coll.gameObject.tag == TriggeringTag1 || coll.gameObject.tag == TriggeringTag2)
        {
			
			//if they do not want the parent to destroy the children (i.e: particles coming from this have fullfilled their necessity	

			Debug.Log("Hit something");
			if(!DestroyChildren)
			{
				UnchildAllChildren.UnchildAll(this.transform, true);
			}

			Utilities.PlayWorldSound(whenDestroyedSound, true);
            Destroy(gameObject);
            
        }
        Debug.Log("Boop");

    }

}
