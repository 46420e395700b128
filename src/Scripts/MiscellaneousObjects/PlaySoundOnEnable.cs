using UnityEngine;

public class PlaySoundOnEnable : MonoBehaviour {

	public AudioClip Sound;

	void Start()
	{
		//we have to use 'playonawake' as its really the easiest way to have a sound
		//'bypass' the false-> true issue when enabling a component on @start
		//BUT i'm starting to notice the rather not-so-obvious problem with this being...
		//that sounds remember their settings if they are never destroyed
		if(Sound != null)
		{
			Utilities.PlayWorldSound(Sound, false);
		}
	}
}
