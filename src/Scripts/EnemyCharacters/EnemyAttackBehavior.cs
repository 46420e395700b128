using UnityEngine;


/// <summary>
/// Base class for any attack behaviors that any enemy might have. Customizeable but also limits
/// what behaviors it can attack, mainly so that enemies cant say, attack environment, in this case.
/// </summary>
public class EnemyAttackBehavior : MonoBehaviour 
{
	//==============
	//= CONSTANTS
	//==============

		//If true, when this hits a tag of attackTargetTag1, it will deduct HP.
		public bool doAttackHealth= true;
		//if 'doAttackHealth' == false, set this to disable health value deduction.
		public int attackDamage = 1;
		//if true, this will deduct stamina points from something (if applicable)
		public bool doAttackStamina = false;
		//if 'doAttackStamina' == false, set this to disable stamina value deduction
		public int staminaDamage = 0;
		//time before it can deduct health ('hp') from the attack target again
		public float attackRateInSeconds= 2.0f;

		//if a collision tags correspond to attackTargetTag[1/2],
		//it will attack based on the type.

		//DEFAULT ATTACK: these should remain as "Player"/"Environment" --as AttackTarget is 
		//	--firstly needed to attack player.
		//DESCRIPTION: If one attackTag is 'Player' while the other tag is 'Environment', an enemy will attack a player
		//but NOT destroy the level.
		public string attackTargetTag1 = "Player";
		public string attackTargetTag2 = "Barrier";


		//if the tag1/2 is equal to [1/2], then:
		public bool destroyAfterAttackingTag1 = true;
		//tag potential reasoning: Enemy attacks barrier but will be destroyed by tag2 as its not intended to
		//chip away forever.
		public bool destroyAfterAttackingTag2 = false;

		public AudioClip attackSound;
		



	//==============
	//= LOGIC
	//==============

		private float timeSinceLastAttack;



	// Use this for initialization
	void Start () 
	{		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counts down without limit. An attack is allowed once it is zero or below, and it starts
		// at 0, so the first contact can hit at once.
		timeSinceLastAttack -= Time.deltaTime;
	}






	/// <summary>
	/// Called on every physics step while touching, so the cooldown holds sustained contact to one
	/// hit per attackRateInSeconds.
	/// </summary>
	private void OnCollisionStay2D(Collision2D coll)
	{
		//since having 'this' enemy gameobject remain in contact would
		//mean damage for how ever long, we check that if that hasn't happened do the
		//'cool down' period (we also check that there is a valid tag)

		if (timeSinceLastAttack > 0.0f) 
		{
			return;
		}

		string objTag = coll.gameObject.tag;



		if(isValidTag(objTag))
		{
			//overridable function? the 'attackTarget' virtual function -> to denote the type of damage/attack
			//that an enemy with this component might have different
			if(this.doAttackHealth)
			{
				// Without a HealthController this returns before the cooldown is set, so the next
				// contact step tries again. The stamina attack and the destroy are skipped too.
				if(!AttackTarget(coll.gameObject))
				{
					return;
				}
				Utilities.PlayWorldSound(attackSound, true);
			}

			// With both flags on, this runs after a landed health hit, and the same clip may play
			// a second time.
			if(this.doAttackStamina)
			{
				if(!StaminaAttack(coll.gameObject))
				{
					timeSinceLastAttack = attackRateInSeconds; //a health attack may have landed: it waits its rate too
					return;
				}
				Utilities.PlayWorldSound(attackSound, true);
			}
			
			// Destroy takes effect at frame end, so the cooldown below is still set.
			DestroyAfterAttack(objTag);
			timeSinceLastAttack = attackRateInSeconds;
		}
	}


	/// <summary>
	/// Only the two configured tags can be attacked, matched exactly.
	/// </summary>
	private bool isValidTag(string tag)
	{
		if(tag == this.attackTargetTag1)
		{
			return true;
		}
		if(tag == this.attackTargetTag2)
		{
			return true;
		}

		return false;
	}






	//==============
	//= ATTACK CONTROL
	//==============


		private void DestroyAfterAttack(string tag)
		{
			//check the 'destroyAfterAttackTag[1/2]' for which enemy things to destry
			//enemy after hit by tag [1/2]


			if(tag == attackTargetTag1 && destroyAfterAttackingTag1)
			{
				// A hit on a tag whose flag is false leaves the enemy alive to attack again after
				// the cooldown.
				Destroy(this.gameObject);
			}
			if(tag == attackTargetTag2 && destroyAfterAttackingTag2)
			{
				Destroy(this.gameObject);
			}
		}

		private bool AttackTarget(GameObject target)
		{
			HealthController health = target.GetComponent(typeof(HealthController)) as HealthController;

			if(health == null)
			{
				Debug.Log("Target: " + this.tag + " didn't have a health controller. Canceling attack.");
				return false;
			}


			// Contact damage carries no element type.
			health.takeDamage(this.attackDamage, DamageElementType.NONE);	
			
			return true;
		}

		private bool StaminaAttack(GameObject target)
		{
			StaminaController stamina = target.GetComponent(typeof(StaminaController)) as StaminaController;

			if(stamina == null)
			{
				Debug.Log("Target: " + this.tag + " didn't have a stamina controller. Canceling attack.");
				return false;
			}

			stamina.drainStamina(staminaDamage);

			return true;
		}

}
