using UnityEngine;
using System.Collections.Generic;


public class HealthController : MonoBehaviour {

	
	private CreateOnDestroy createComponent = null;

	public AudioClip hurt;
    public AudioClip death;
    public AudioClip shatter;
    public AudioClip immune;
	//we check that the object has this
	//if not, we don't destory it (even if its expected, we do the null check once instead of every time this tries to destroy something)

	//could maybe be more effieicntly controlled by a message or something.
	private Animator anim;





    public int health = 1;
    

    public WarningFlash warn;
	[HideInInspector]
	public bool isDead = false;

	//THINKOF: makes this object 100% invulnerable as a SCRIPT value (i.e not InspectorValue)
	//	-its made explicitly for PhasingBehavior's usage right about.
	[HideInInspector]
	public bool invulnerable = false;

	/*Determines if the object this component is attached would be destroyed after its health reaches 0.
	 *If set to false, some other script would need to handle the disabling of an object.
	*For example: the BAT scripts: 'PhasingBehavior' and 'FreezeController'
	*Since the orbs dont know of any reason of how to 'disable themself after death', this at least
	*allows them to determine if they could reap themselves (if 'createOnDestroy' has safeguards in place.)*/
	public bool destoryWhenDead = true;

	/*determines the elemental types of damage to ignore when trying to deal damage.
	by default, in the inspector, at least for now, this will always be an array of size 3...*/
	public DamageElementType[] immuneToElement = new DamageElementType[3];


	public bool unchildParticles = true;


	//used internally, so we know what elements we are immune to
	[HideInInspector]
	public List<DamageElementType> immunities = new List<DamageElementType>();

	void Awake()
	{
		foreach(DamageElementType immunity in immuneToElement)
		{
			immunities.Add(immunity);
		}

		anim = this.GetComponent<Animator>();
		createComponent = this.GetComponent<CreateOnDestroy>();
	}


    public void takeDamage(int damageValue, DamageElementType element = DamageElementType.NONE)
	{
		// if its immune to the element of damage OR invulnerable, we return.
		if(invulnerable || immunities.Contains(element))
		{
            Utilities.PlayWorldSound(immune, true);
			
			// this is the increasing damage for the pumpkin.
			ExpandWhenInvuln expandComponent = GetComponent<ExpandWhenInvuln>();

			if(expandComponent != null)
			{
				expandComponent.IncreaseScale();
			}

			return;
		}

		health -= damageValue;
		
		if (health <= 0)
		{
            isDead = true;
            if (element == DamageElementType.ICE)
            {
                Utilities.PlayWorldSound(shatter, true);
            }
            onDeath();
		}
		else
		{
            if (anim!=null)
                anim.SetTrigger("hurt");

			
			if(warn != null)
			{
				warn.Flash();
			}

			Utilities.PlayWorldSound(hurt, true);
		}
	}

    public void healDamage(int healValue)
	{
		health += healValue;

		if(this.isDead && health > 0)
		{
			this.isDead = false;
		}
	}

	public void kill()
	{
		health = 0;
		isDead = true;
		onDeath();
	}

	private void onDeath()
	{
		if(!isDead)
		{
			return;
		}

        Utilities.PlayWorldSound(death, true);
		

		if(anim != null)
            anim.SetTrigger("dead");

		if(destoryWhenDead)
		{

			//MIGHT BE the ideal position for possible 'burst' emmits.
			//because we want the things that are attached to existing while this gameobject doesnt.
			if(unchildParticles)
			{
				UnchildAllChildren.UnchildSpecific(this.gameObject.transform, "Particles", false);
			}


			if(createComponent != null)
			{
				
				createComponent.EnableCreate();
			}

			Destroy(this.gameObject);
		}
	}
}
