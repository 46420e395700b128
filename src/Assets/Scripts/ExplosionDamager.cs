using UnityEngine;

public class ExplosionDamager : MonoBehaviour {

    public bool doDamageToPlayer; //If we're the player shooter explosion, do bad things

    public int damage = 1; //The damage to do

    public bool doDamageToEnemies = true;
	
	/// <summary>
	/// Needs a trigger collider. Only the tags "Enemy" and "Player" can be hit, each behind its own
	/// flag. All damage is FIRE.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll) {
        if (isTagValid(coll.gameObject.tag)) {
            HealthController health = coll.gameObject.GetComponent(typeof(HealthController)) as HealthController;
            if (health) {//If the object has health, damage it
                health.takeDamage(damage, DamageElementType.FIRE);
            }

        }
    }

    private bool isTagValid(string tag) {
        if(doDamageToEnemies && tag == "Enemy") {
            return true;
        }

        if(doDamageToPlayer && tag == "Player") {
            return true;
        }
        return false;
    }

}
