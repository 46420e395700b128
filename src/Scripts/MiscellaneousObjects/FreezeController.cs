/*
 * Freezes this object when freezeHit is called: shows the ice block, scales any MoveBehavior speed
 * and can drop fire immunity. Update adds frozen time and calls defrost after timeTillThaw
 * seconds, restoring speed and immunity. A hit while frozen deals ice damage through
 * HealthController instead.
 */
using UnityEngine;

[RequireComponent (typeof (HealthController))]

public class FreezeController : MonoBehaviour {

	public GameObject iceBlockSprite;

	public float timeFrozen = 0;

	public bool isFrozen = false;

	public bool makeVulnerableToFireWhenFrozen = false;
    private bool wasntVulnerableToFireAtStart = false;
    public float timeTillThaw = 5f;

	[Range(0f, 1f)]
	public float frozenMovementSpeedMulitpiler = 0f;

	private float baseMovementSpeed;

	private HealthController healthControl;
	private MoveBehavior moveControl;

    public AudioClip freezingSound;
    public AudioClip unfreezingSound;
	//makes it invulnerable to attacks if it's set to TRUE, BUT NOT invulnerable through HealthController
	[HideInInspector]
	public bool invulnerable = false;


    private int damage = 1;




//=><=--UNITY CALLS BELOW--=><=




	// Use this for initialization
	void Start () 
	{
		iceBlockSprite.SetActive(false);
		
		moveControl = this.gameObject.GetComponent(typeof(MoveBehavior)) as MoveBehavior;

		if(moveControl)
		{
			// Speed is captured once here, so defrost restores this value even if speed changed
			// later.
			baseMovementSpeed = moveControl.speed;
		}

		healthControl = this.gameObject.GetComponent(typeof(HealthController)) as HealthController;

		// True when the immunity list holds FIRE at start, so immunity is only removed and
		// restored for objects that began immune.
		wasntVulnerableToFireAtStart = healthControl.immunities.Contains(DamageElementType.FIRE);
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(isFrozen)
		{

			timeFrozen += Time.deltaTime;

			if(timeFrozen >= timeTillThaw)
			{
				defrost();
			}
		}
	}








	public void freezeHit()
	{

		//if invulnerable, don't freeze or anything
		if(invulnerable)
		{
			return;
		}

        if(isFrozen)
		{
            // The thaw timer is not reset by this hit.
            healthControl.takeDamage(damage, DamageElementType.ICE);
		}
		else
		{
			timeFrozen = 0;
			isFrozen = true;

			iceBlockSprite.SetActive(true);

            Utilities.PlayWorldSound(freezingSound, true);

			if(moveControl)
			{
				// Example: base speed 4 with multiplier 0.5 gives 2 while frozen; the default 0
				// stops it.
				moveControl.speed = baseMovementSpeed * frozenMovementSpeedMulitpiler;
			}

			if(makeVulnerableToFireWhenFrozen && wasntVulnerableToFireAtStart)
			{
				healthControl.immunities.Remove(DamageElementType.FIRE);
			}
		}
	}



	private void defrost()
	{
		isFrozen = false;
		iceBlockSprite.SetActive(false);
        
        Utilities.PlayWorldSound(unfreezingSound, true);

		if(moveControl)
		{
			moveControl.speed = baseMovementSpeed;
		}

		if(makeVulnerableToFireWhenFrozen && wasntVulnerableToFireAtStart)
		{
			healthControl.immunities.Add(DamageElementType.FIRE);
		}
	}
}
