using UnityEngine;

public class Enemy_ShieldBehavior : MonoBehaviour {

	public bool isForBat = true;

	public AudioClip fizzleSound;


	public string ProjectileTag = "PlayerProjectile";

	public string IceProjectileTag = "IceProjectile";
	// Use this for initialization
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(isForBat) //special case here as the purple bat is supposed to have fire-power,
			//but for the rest of the game, we'll say bats are always immune to fire, as hitting the orbs makes no sense otherwise
		{
			HealthController healthCom = this.gameObject.GetComponent(typeof(HealthController)) as HealthController;
			bool hasElementImmunity = healthCom.immunities.Contains(DamageElementType.FIRE);
			if(!hasElementImmunity)
			{
				return;//dont 'give' the other things shield elements
			}
		}


		Debug.Log((coll.gameObject.tag == IceProjectileTag));
		if(coll.gameObject.tag == ProjectileTag || coll.gameObject.tag == IceProjectileTag)
			//they 'trip' the shield to 'break', while preventing any possible 'extra' orb spawning that may have come from the projectile.
		{
			CreateOnDestroy TormentedOrb = coll.gameObject.GetComponent<CreateOnDestroy>();
			
			if(TormentedOrb != null)
			{
				TormentedOrb.DisableCreate();
			}

			UnchildAllChildren.UnchildAll(coll.gameObject.transform, false);
			
			Destroy(coll.gameObject);

			Utilities.PlayWorldSound(fizzleSound, true);
		}

	}

}
