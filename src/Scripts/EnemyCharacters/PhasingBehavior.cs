using UnityEngine;


/// <summary>
/// Enemy behavior that makes them flash between being invulnerable (changes their alpha, and
/// changes damage-dealing status) and vulnerable.
/// </summary>
public class PhasingBehavior : MonoBehaviour 
{
	/// <summary>
	/// Controls what the alpha value is when the enemy is in 'Phased' mode
	/// </summary>
	[Range(0f, 1f)]
	public float phasedAlphaValue = .6f;

	/// <summary>
	/// Seconds an enemy is in the The 'Phased' mode
	/// </summary>
	public float timeInPhasedMode = 2f;

	/// <summary>
	/// Seconds an enemy is in normal mode, after
	/// </summary>
	public float timeInNormalMode = 3f;

	[HideInInspector]
	public bool inPhasedMode = false;
	/// <summary>
	/// Starting at 0 means an enemy begins in normal mode for timeInNormalMode seconds before its
	/// first phase.
	/// </summary>
	private float timeSinceModeSwitched = 0;


	private DestroyOnCollisionWithTag destroyOnCollisionWithTag;
	private HealthController healthController;
	private FreezeController freezeController;
	private SpriteRenderer objectsSprite;

	// Use this for initialization
	void Start () 
	{
		// Any of these three may be absent; setInvulnerabilities skips the missing ones.
		destroyOnCollisionWithTag = this.gameObject.GetComponent(typeof(DestroyOnCollisionWithTag)) as DestroyOnCollisionWithTag;
		healthController = this.gameObject.GetComponent(typeof(HealthController)) as HealthController;
		freezeController = this.gameObject.GetComponent(typeof(FreezeController)) as FreezeController;

		// Required. Both phase methods set its color without a null check, always white RGB with
		// only alpha changing.
		objectsSprite = this.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Resetting to 0 rather than subtracting the limit drops any overshoot, so each mode lasts
		// at least its set time.
		if(inPhasedMode && timeSinceModeSwitched >= timeInPhasedMode)
		{
			endPhasedMode();
			timeSinceModeSwitched = 0f;
		}
		else if(!inPhasedMode && timeSinceModeSwitched >= timeInNormalMode)
		{
			startPhasedMode();
			timeSinceModeSwitched = 0f;
		}

		

		timeSinceModeSwitched += Time.deltaTime;
	}

	#region PhasedMode

	/// <summary>
	/// Starts the phased mode, changing alpha and setting values such as destroy-on-collision's NOT destroy on collision.
	/// </summary>
	private void startPhasedMode()
	{
		//make sure components that can't hurt the player are disabled so theres no chance of it dealing damage in 'ghost mode'
		//and setting the vulnerabilities to 'true' to prevent the ghost respawning orbs when hit
		setInvulnerabilities(true);

		//lower the alpha value of the bat's sprite
		objectsSprite.color = new Color(1f, 1f, 1f, this.phasedAlphaValue);

		this.inPhasedMode = true;



	}

	
	

	/// <summary>
	/// Ends the phased mode, disabling/turning off stuff in the startPhasedMode
	/// </summary>
	private void endPhasedMode()
	{


		//make sure components that can't hurt the player are disabled so theres no chance of it dealing damage in 'ghost mode'
		//and setting the vulnerabilities to 'false' so the ghost can respawn orbs again
		setInvulnerabilities(false);
		
		//make the alpha back to 255 (full visibiltiy)
		
		objectsSprite.color = new Color(1f, 1f, 1f, 1f);
		
		
		this.inPhasedMode = false;



	}



	/// <summary>
	/// Disables any components specificed to prevent dealing damage to the player, to deal with hurting the player while this object is invulnerable,
	/// and sets the 'vulnerable' state of those components the same as the value passed into this function.
	/// </summary>
	/// <param name="isInvulnerable">If set to <c>true</c> is invulnerable.</param>
	private void setInvulnerabilities(bool isInvulnerable)
	{
		// The null checks let this behavior run on enemies that carry only some of these
		// components.
		if(destroyOnCollisionWithTag != null)
		{
			destroyOnCollisionWithTag.invulnerable = isInvulnerable;
		}
		
		if(healthController != null)
		{
			healthController.invulnerable = isInvulnerable;
		}

		if(freezeController != null)
		{
			freezeController.invulnerable = isInvulnerable;
		}
	}
	#endregion
}
