/*
 * Flips a UI Image between Sprite1 (on) and Sprite2 (off), with IsOn holding the state. An
 * optional sound plays on each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof (Image))]
public class ToggleImageSprite : MonoBehaviour {

	public Sprite Sprite1;
	public Sprite Sprite2;

	public AudioClip ToggleOnSound;
	public AudioClip ToggleOffSound;

	[HideInInspector]
	public bool IsOn = true;

	public void ToggleSprites () 
	{
		// Each call inverts IsOn, so two calls return the image to its starting sprite.
		if (IsOn) {
			IsOn = false;
			this.GetComponent<Image>().sprite = Sprite2;
			// A missing clip is skipped, so either sound may be left unassigned.
			if(ToggleOnSound != null) {
				Utilities.PlayWorldSoundAlways(ToggleOnSound);
			}
		} else {
			IsOn = true;
			this.GetComponent<Image>().sprite = Sprite1;
			if(ToggleOffSound != null) {
				Utilities.PlayWorldSoundAlways(ToggleOffSound);
			}
		}
	}

	/// <summary>
	/// Sets the state and sprite directly and plays no sound.
	/// </summary>
	public void SetSprite(bool isOn) {
		IsOn = isOn;
		if (IsOn) {
			this.GetComponent<Image>().sprite = Sprite1;
		} else {
			this.GetComponent<Image>().sprite = Sprite2;
		}
	}
}
