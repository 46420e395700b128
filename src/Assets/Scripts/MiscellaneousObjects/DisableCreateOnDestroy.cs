using UnityEngine;

//DESCRIPTION: This script enables quite a bit of control over the orb creation to cancel out orbs
//that were not 'cheating', as the Particle System estimation wasnt enough, plus its not controlled via script.

[RequireComponent (typeof (NewLevelFade))]

public class DisableCreateOnDestroy : MonoBehaviour {

	public CreateOnDestroy CoDToDisable;

	private NewLevelFade fader;

	// Use this for initialization
	void Start () {

		fader = this.GetComponent<NewLevelFade>();

	}
	
	// Update is called once per frame
	void Update () {

		if(fader.isFading)
		{
			CoDToDisable.DisableCreate();
		}
	}
}
