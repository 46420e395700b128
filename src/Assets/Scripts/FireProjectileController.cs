using UnityEngine;

[RequireComponent(typeof(CircleCollider2D))]
public class FireProjectileController : MonoBehaviour {
    /// <summary>
    /// When true, shots fly along the drag. When false, they fly opposite it, like a pull back.
    /// toggleFireType flips it at runtime.
    /// </summary>
    public bool flingForwardToFire;
    /// <summary>
    /// Drag length in world units times this gives the launch speed before clamping.
    /// </summary>
    public float projectileSpeedScale  = 1.0f; //The scale from pixel drag to pixels per second. The maximum pixels per second speed
    public float projectileMaxSpeed = 25f;
    public float projectileMinSpeed;


    /// <summary>
    /// Compared with the drag before scaling, so it is in world units of drag.
    /// </summary>
    public float minPullDeadzone = 1.0f; //The minimum pull required to fire the projectile
    /// <summary>
    /// Angles come from Atan2 on the drag after back drags are flipped. A shot is valid when lower
    /// &lt;= angle &lt;= upper.
    /// </summary>
    [Range(1, 89)]
    public float upperDeadzoneAngle = 85;
    [Range(-89, 45)]
    public float lowerDeadzoneAngle = -40;
    /// <summary>
    /// Degrees by which each of the two charged back shots is turned, one each way.
    /// </summary>
    public float splitAngle = 15;

    public int staminaCostPerShot;

    public AudioClip firedProjectileSound;

	public GameObject projectileToFire; //The projectile to fire from this shooter
    public GameObject chargedProjectileToFire;
	public Transform projectileSpawnPosition; //The position to fire the projectile from
	public InputController inputControllerLink; //A link to the the user's input to get the values from
    
	private bool isStartPosSet; //Is the start position of the finger set yet?
	private StaminaController staminaControl; //The stamina controller to drain the stamina from (if we have one)
    private IncreaseScaleOverTime scaleCharged;

    public Vector2 playerInputVector = Vector2.zero; //The player's current aiming input, scaled to a projectile velocity

    // Use this for initialization
    void Start () {
        staminaControl = gameObject.GetComponent(typeof(StaminaController)) as StaminaController;

        scaleCharged = GetComponentInChildren(typeof(IncreaseScaleOverTime)) as IncreaseScaleOverTime;

    }

    void OnEnable() { //Subscribe to be notified of events
        // The shot rechecks the start overlap itself from startPosition and endPosition. It does
        // not depend on isStartPosSet, which disableStartPosition clears on the same release.
        InputController.OnReleased += this.fireProjectile;
        InputController.OnPressed += this.setStartPosition;
        InputController.OnReleased += this.disableStartPosition;
    }

    void OnDisable() { //Unsubscribe from events
        InputController.OnReleased -= this.fireProjectile;
        InputController.OnPressed -= this.setStartPosition;
        InputController.OnReleased -= this.disableStartPosition;
    }

    private void fireProjectile() {//When the user releases their touch
        if (PauseGame.isPaused) {
            return;
        }
        if (!isPositionOverlapping(inputControllerLink.startPosition)) { //Make sure the touch didn't start outside the bounds of this object.
            return;
        }
        Vector2 inputVelocity = getInputVelocity(inputControllerLink.endPosition);

        // A drag in the wrong direction comes back as zero from getInputVelocity, so it fails the
        // minimum-pull test here whenever minPullDeadzone is above zero.
        if (!isValidAngle(inputVelocity)) { //if the angle, or foward back velocity is incorrerct (i.e., going wrong way or forward with back projectile), return
            return;
        }

        Vector2 finalVelocity = getModifiedInputVelocity(inputVelocity); //Scale it

        shootProjectile(finalVelocity); //Shoot Finally
    }

    // Update is called once per frame
    void Update () {
	    if(!isStartPosSet) {
            return; //if the start position of the touch wasn't set, false
        }

        // currentPosition changes every frame while dragging, so the preview follows the finger.
        Vector2 inputVelocity = getInputVelocity(inputControllerLink.currentPosition);
        
        if (!isValidAngle(inputVelocity)) { //if the angle, or foward back velocity is incorrerct (i.e., going wrong way or forward with back projectile), return
            playerInputVector = Vector2.zero;
            return;
        }
        playerInputVector = getModifiedInputVelocity(inputVelocity);
	}

	/// <summary>
	/// Returns if the vector is in the bounds of the correct angle to fire the projectile or not
	/// </summary>
	/// <returns><c>true</c>, if angle was valid, <c>false</c> otherwise.</returns>
	/// <param name="inputVelocity">Input velocity.</param>
	private bool isValidAngle(Vector2 inputVelocity) {
		if (inputVelocity.magnitude < minPullDeadzone) { //Make sure it meets our minimum magnitude
			return false;
		}

		// Back drags are negated first, so both modes share one angle window. A back drag of (-3,
		// -2) becomes (3, 2), about 34 degrees, which is inside the default -40..85.
		float degrees = Utilities.Atan2Degrees (inputVelocity.y, inputVelocity.x);
		if (degrees <= upperDeadzoneAngle && degrees >= lowerDeadzoneAngle) {
			return true;
		}
		return false;
	}

    /// <summary>
    /// Checks to see if a position is overlapping this gameobject.
    /// </summary>
    /// <returns><c>true</c>, if position is overlapping, <c>false</c> otherwise.</returns>
    private bool isPositionOverlapping(Vector2 position) {
        CircleCollider2D circleCollider = (CircleCollider2D)GetComponent(typeof(CircleCollider2D));

        return circleCollider.OverlapPoint(position);
    }

    /// <summary>
    /// This function calculates the velocity of the projectile based on the user's input
    /// </summary>
    /// <returns>The input velocity. a zero vector if does not pass any checks</returns>
    private Vector2 getInputVelocity(Vector2 position) {
        var inputVelocity = position - inputControllerLink.startPosition;// Player's Velocity
        if (flingForwardToFire) {
            // x equal to 0 passes in both modes.
            if (inputVelocity.x < 0) { //As long as positive angle, we can fire forward
                return Vector2.zero;
            }
            return inputVelocity;
        }
        else {
            if (inputVelocity.x > 0) { //As long as negative angle, we can fire backwards
                return Vector2.zero;
            }
            return -inputVelocity;
        }
    }

    private Vector2 getModifiedInputVelocity(Vector2 inputVelocity) {
        // Drag (3,4) has length 5. At scale 10 that is speed 50, clamped to 25, so the velocity is
        // (15,20). The direction is kept and only the length changes.
        var finalVelocity = inputVelocity * projectileSpeedScale; //Scale the velocity up to the correct speed;

        float finalSpeed = Mathf.Clamp(finalVelocity.magnitude, projectileMinSpeed, projectileMaxSpeed); //Clamped final speed

        finalVelocity.Normalize();//Get direction
        finalVelocity *= finalSpeed;//Multiply by clamped speed

        return finalVelocity;
    }

    private void shootProjectile(Vector2 velocity) {
        // Without a StaminaController shots are free. With one, an empty pool cancels the whole
        // shot, including sound and animation.
        if (staminaControl) { //If we have a stamina controller
            if (staminaControl.hasStamina()) {
                staminaControl.drainStamina(staminaCostPerShot);
                Debug.Log("Drained Stamina");
            } else {
                return; //We can't now, cooldown
            }
        }
        GameObject projectileObject;


        // A charged shot needs a charged prefab, a child IncreaseScaleOverTime, and that scale at
        // its maximum. Forward mode then fires one projectile and back mode fires two.
        if (chargedProjectileToFire != null && scaleCharged != null && scaleCharged.MaxReached) {
            if (flingForwardToFire) { //If we have a projectile and a scale and the scale is max, and we're the spring gun

                projectileObject = Instantiate(chargedProjectileToFire, projectileSpawnPosition.position, projectileSpawnPosition.rotation);
                projectileObject.GetComponent<Rigidbody2D>().velocity = velocity;
            } else {
                projectileObject = Instantiate(chargedProjectileToFire, projectileSpawnPosition.position, projectileSpawnPosition.rotation);
                // Turning about z keeps the speed. With splitAngle 15, an aim at 0 degrees gives
                // shots at 15 and -15 degrees.
                Vector2 rotatedVelocityFirst = Quaternion.Euler(0, 0, splitAngle) * (Vector3)velocity;
                projectileObject.GetComponent<Rigidbody2D>().velocity = rotatedVelocityFirst;

                projectileObject = Instantiate(chargedProjectileToFire, projectileSpawnPosition.position, projectileSpawnPosition.rotation);
                Vector2 rotatedVelocitySecond = Quaternion.Euler(0, 0, -splitAngle) * (Vector3)velocity;
                projectileObject.GetComponent<Rigidbody2D>().velocity = rotatedVelocitySecond;
            }
        }
        else { //We don't have a scale or a charged projectile or we're the ice gun and it's not charged
            projectileObject = Instantiate(projectileToFire, projectileSpawnPosition.position, projectileSpawnPosition.rotation);
            projectileObject.GetComponent<Rigidbody2D>().velocity = velocity;
        }

        Utilities.PlayWorldSound(firedProjectileSound);


        // Needs an Animator on this object. The trigger is "fire" in back mode and "ice" in
        // forward mode.
        Animator anm = GetComponent<Animator>();//Tell the animator to update

        if (!flingForwardToFire) {
            anm.SetTrigger("fire");
        } else {
            anm.SetTrigger("ice");
        }

	}

    /// <summary>
    /// This will change the type of projectile fired from back to forward and reverse, switching from fire to ice.
    /// </summary>
    public void toggleFireType() {
        // DrawAimingLine chooses its controller only in Start, so it keeps following this same
        // component after the flip.
        flingForwardToFire = !flingForwardToFire;
    }

	/// <summary>
	/// Called when the player presses on a part of the screen to set the start position of the touch id
	/// </summary>
	private void setStartPosition() {

		// Only presses on this shooter's collider start aiming. Other presses leave the Update
		// preview idle.
		if (!GetComponent<CircleCollider2D> ().OverlapPoint (inputControllerLink.startPosition)) { //If we didn't hit the shooter's circle collider, return.
			return;
		}
		isStartPosSet = true; //Yes we want to set the start position of the touch to the argument given
        GetComponent<Animator>().SetBool("firing", true);
    }

    /// <summary>
    /// Called when the user removes their finger from a touch or is done with a click to prevent further updates
    /// </summary>
    private void disableStartPosition() { //Called When the mouse is released or touch is ended to disable this component
        // Runs on every release, including ones that started elsewhere.
        isStartPosSet = false;
        playerInputVector = Vector2.zero;
        GetComponent<Animator>().SetBool("firing", false);

    }
}
