using UnityEngine;


public class SoundManager : MonoBehaviour 
{

	public AudioSource efxSource;
	//controlled by other scripts
	//ideally supposed to be for 'trigger' based audio source 
	public AudioSource efxRandSource;
	//suprisinly we may need this one for randomized sound
	public AudioSource musicSource;
	//sound controller for music only

	public AudioSource neverOffSource;

	/// <summary>
	/// Float Random.Range includes both ends, so pitch lands between 0.95 and 1.05, about ±5%.
	/// </summary>
	public float lowPitchRange = .95f;
	public float highPitchRange = 1.05f;
	public bool canPlaySFX = true;
	public bool canPlayMusic = true;

    /// <summary>
    /// Static. Set by the first Awake and never cleared here.
    /// </summary>
    public static SoundManager instance = null;



    private void Awake()
	{
		// The first instance becomes the singleton, and any later copy destroys its own
		// GameObject. The GameObject is kept across scene loads.
		if(instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{

			//is this the best way to do this ?
			GameObject.Destroy(gameObject);
		}
		//what is this again ?
		DontDestroyOnLoad (gameObject);
	}


	//------FUNCTIONS------

	/// <summary>
	/// Plays One Shot;
	/// -MUST BE PLAYED VIA A MONOBEHAVIOR OBJECT ON THIS GAMEOBJECT
	/// <para>PURPOSE OF THIS GAMEOBJECT = :To play music and 'other' audio sources @ the same time</para>
	/// <para> o: the purpose of this object */this script is that so it has an audio source to play audio clips, for example,
	/// 'SoundManager.instance.RandomizeSfx(getRandomArrayFootstep());' results in a call of this function.
	/// and therefore the gameobject's annoincement system. this sound is probably NOT created by this gameobject so remember to include soundSource variables for prefabs of sounds.
	///this is used for audio objects that are part of gamobjects that probably have more
	///specific exceptions for audio volume etc -> eg: 'volume falloff' rtc instances cases -MUST BE PLAYED VIA A MONOBEHAVIOR OBJECT ON THIS GAMEOBJECT
	/// </summary>
	/// <param name="clip">Clip.</param>
	public void PlaySingle(AudioClip clip)
	{
		// PlayOneShot layers over sounds already playing on efxSource rather than replacing them.
		efxSource.PlayOneShot(clip);
		Debug.Log("played something audio");

	}

	/// <summary>
	/// Randomizes the sfx but ONLY PLAYS ONE AUDIO CLIP.
	/// if you randomize a 'list' of audio clips, this 
	/// will not play a RANDOM sound from that list.
	/// as this sets the 'pitch' at a slightly lower or higher rate
	/// Audio clips are ALREADY played on this source is NO sound randomizing is used.
	///-this is used to auto spawn/made-when-triggered AudioObject(s) (with some prefabs) --which will pause their
	/// sound depending on its own pitch values
	/// 
	/// also useful for this gameobject because that means
	/// we dont need a 'RandomizePitch' component on the audio clips and play an already made sound.
	/// </summary>
	/// <param name="clip">Clip.</param>
	public void RandomizeSfx (AudioClip clip)
	{
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);

		// Pitch belongs to the source, so it also shifts anything still sounding on efxRandSource.
		efxRandSource.pitch = randomPitch;

		efxRandSource.PlayOneShot (clip);
		
	}

	/// <summary>
	/// Randomizes the sfx, but only picks a random sound /*it will still play when 'randomized'*/, the sounds are regularly played.
	/// -MUST BE PLAYED VIA A MONOBEHAVIOR OBJECT ON THIS GAMEOBJECT
	/// an alternative for this is to slightly randomize the 'a sound will satisfactorily play'
	/// element of the 'audio source' works better in places such as footsteps, like in walking2/3/4 ( //footsteps.cs example)
	/// </summary>
	/// <param name="clips">Clips.</param>
	public void RandomizeSfx (params AudioClip[] clips)
	{
		// Integer Random.Range excludes the max, giving 0 to Length-1. With an empty array the
		// index is 0 and the lookup below throws.
		int randomIndex = Random.Range (0, clips.Length);

		float randomPitch = Random.Range (lowPitchRange, highPitchRange);



		efxRandSource.pitch = randomPitch;
		// Assigning the clip and calling Play stops whatever efxRandSource was playing, unlike the
		// one-shot overload.
		efxRandSource.clip = clips[randomIndex];

		efxRandSource.Play ();
	}
    /// <summary>
    /// This plays a sound that will never be muted on the assumption if there is no music playing, then
    /// no mute should occur (this is mostly for doors etc, that may not have individual sources for illusion effect)
    /// may later expand to:
    /// -support randomized sfx?
    /// -support 'specific' type sfx? to control the audios time?
    /// </summary>
    /// <param name="clip"></param>
    public void PlaySingleAlways(AudioClip clip)
    {
        // neverOffSource is left out of every pause and mute method below.
        neverOffSource.PlayOneShot(clip);
    }
    #region Pausing/Muting/Toggling

    public void PauseSFX()
	{
		efxSource.Pause();
		efxRandSource.Pause();
	}

	public void UnpauseSFX()
	{
		this.efxSource.UnPause();
		this.efxRandSource.UnPause();
	}


	public void PauseMusic()
	{

		this.musicSource.Pause();
	}


	public void UnpauseMusic()
	{

		this.musicSource.UnPause();
	}

	/// <summary>
	/// Muting ignores the can-play flags; they only gate unmuting.
	/// </summary>
	public void MuteSound()
	{
		this.efxSource.mute = true;
		this.efxRandSource.mute = true;
		this.musicSource.mute = true;
	}


	public void MuteSFXOnly()
	{
		this.efxSource.mute = true;
		this.efxRandSource.mute = true;
	}
    
	public void MuteMusicOnly()
	{
		this.musicSource.mute = true;
	}

	public void UnmuteSound()
	{
	
		// A category the user has switched off stays muted here.
		if(canPlaySFX)
		{
			this.efxSource.mute = false;
			this.efxRandSource.mute = false;
		}
		if(canPlayMusic)
		{
			this.musicSource.mute = false;
		}

	}



	public void UnmuteSFXOnly()
	{
		if(canPlaySFX)
		{
			this.efxSource.mute = false;
			this.efxRandSource.mute = false;
		}
	}

	public void UnmuteMusicOnly()
	{

		if(canPlayMusic)
		{
			this.musicSource.mute = false;
		}
	}

	public void ToggleCanPlaySFX()
	{
		
		// Must flip before the calls below, because UnmuteSFXOnly checks the new value.
		this.canPlaySFX = !this.canPlaySFX;
		

		if(canPlaySFX)
		{
			UnmuteSFXOnly();
		
		}
		else
		{
			MuteSFXOnly();
		}

	}

	public void ToggleCanPlayMusic()
	{
		
		this.canPlayMusic = !this.canPlayMusic;
		

		if(canPlayMusic)
		{
			UnmuteMusicOnly();
		}
		else
		{
			MuteMusicOnly();
		}
	}
	#endregion
    
}
