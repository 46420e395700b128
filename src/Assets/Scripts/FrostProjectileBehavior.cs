using UnityEngine;

/// <summary>
/// Handle collisions with enemies only and colliding with the world
/// </summary>
public class FrostProjectileBehavior : MonoBehaviour {
    public string enemyTriggeringTag; //The enemy we should Freeze
    public bool pierceEnemies = false; //Should we die when we hit an enemy to be destroyed

    public AudioClip hitEnemySound; //Play a sound when we freeze

   /// <summary>
   /// The collision and trigger handlers do the same thing, so the projectile works with either
   /// collider setup.
   /// </summary>
   void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == enemyTriggeringTag) {
            FreezeController freeze = coll.gameObject.GetComponent(typeof(FreezeController)) as FreezeController;
            if (freeze) {
                freeze.freezeHit();
                Utilities.PlayWorldSound(hitEnemySound, true);
            }
            // A target with the right tag but no FreezeController still stops a non-piercing
            // projectile.
            if (!pierceEnemies) { //If we're not supposed to pass through enemies on hit, then destroy ourselves
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == enemyTriggeringTag) {
            FreezeController freeze = coll.gameObject.GetComponent(typeof(FreezeController)) as FreezeController;
            if (freeze) {
                freeze.freezeHit();
                Utilities.PlayWorldSound(hitEnemySound, true);
            }
            if (!pierceEnemies) {//If we're not trying to pass through, destroy ourselves
                Destroy(gameObject);
            }
        }
    }
}
