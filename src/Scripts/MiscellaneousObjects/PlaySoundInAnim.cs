using UnityEngine;

public class PlaySoundInAnim : MonoBehaviour {

    // for the skeleton, the sounds were not really specialized between movements
    // for exammple: why would the heavyattacks have different sounds than lightattacks?

    //Skeletion, playerattack, healing
    public AudioClip SoundOne;
    public AudioClip SoundTwo;
    public AudioClip SoundThree;

	//called by the kid_dance animations
	public void PlaySoundOne()
	{
		Utilities.PlayWorldSound(SoundOne, true);
	}
	public void PlaySoundTwo()
    {
        Utilities.PlayWorldSound(SoundTwo, true);
    }

    public void PlaySoundThree()
    {
        Utilities.PlayWorldSound(SoundThree, true);
    }

	//prevents playing while skull/pumpkin explosion happens.
	public void PauseMusic()
	{
		SoundManager.instance.PauseMusic();
	}

	public void UnPauseMusic()
	{
		SoundManager.instance.UnpauseMusic();
	}

}
