/*
 * Moves a projectile straight up at riseSpeed until it is riseDistance above its Y position at
 * Start, then stops it and sends it toward the object named hero at homingSpeed. Each frame,
 * Update picks the rising step or the aiming step. Once FIRE sets isFiring, neither step runs
 * again, so after that this script sets no further velocity.
 */
using UnityEngine;

public class GhostProjectile_MovementBehavior : MonoBehaviour {
    public float hangTime = 1.0f; 
    public float riseSpeed = 1.0f;
    public float homingSpeed = 3.0f;
    public float riseDistance = 40f;
    private Transform currentPosition;
    private float startingPosition;
    private GameObject Player;
    private bool isFiring;

    public AudioClip FiringSound;

    void Start() {
        startingPosition = this.gameObject.transform.position.y;
        currentPosition = this.gameObject.transform;
    }

    void Update() {
        Debug.Log("Starting Position: " + startingPosition);

        //if below the ideal height and not firing yet, keep rising
        currentPosition = this.gameObject.transform;
        if (currentPosition.position.y < startingPosition + riseDistance && !isFiring) {
            READY();
        }
            
        if (this.gameObject.transform.position.y >= startingPosition + riseDistance && !isFiring) {
            AIM();
        }
    }

    void READY () {
        Debug.Log("Rising");
        this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, riseSpeed);
        Debug.Log(currentPosition.position.y);
    }

    void AIM () {
        Debug.Log("stopped");
        this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);

        // The lookup is retried every frame until it succeeds; while no hero exists, the
        // projectile holds still at the top.
        if (Player == null)
            Player = GameObject.Find("hero");

        if (Player == null)
            return;

        if (Player != null) {
            FIRE();
        }
    }

    void FIRE () {

        isFiring = true;

        Utilities.PlayWorldSound(FiringSound);

        Debug.Log("FIIRE");

        // The direction is taken once, from where the player is at firing time. Normalizing it
        // keeps the speed at homingSpeed whatever the distance: an offset of (3, 4) becomes (0.6,
        // 0.8) times homingSpeed.
        float dx= Player.transform.position.x - transform.position.x;
        float dy= Player.transform.position.y - transform.position.y;

        Vector2 dir = new Vector2(dx, dy);
        dir.Normalize();

        GetComponent<Rigidbody2D>().velocity = new Vector2(dir.x * homingSpeed, dir.y * homingSpeed);
    }
}
