/*
 * Drives an options menu's music and sound-effect buttons. When enabled, it finds the objects
 * named btnMusic and btnSFX and sets their ToggleImageSprite from SoundManager.instance's current
 * flags. Its public methods flip those flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoundOptionsHelper : MonoBehaviour {
    
    void OnEnable() {
        GameObject currentObject = GameObject.Find("btnMusic");
        ToggleImageSprite toggleSprite = currentObject.GetComponent(typeof(ToggleImageSprite)) as ToggleImageSprite;
        toggleSprite.SetSprite(SoundManager.instance.canPlayMusic);

        currentObject = GameObject.Find("btnSFX");
        toggleSprite = currentObject.GetComponent(typeof(ToggleImageSprite)) as ToggleImageSprite;
        toggleSprite.SetSprite(SoundManager.instance.canPlaySFX);
    }

    public void ToggleSFX_OnOff() {
        try {
            // When SoundManager.instance is missing, the NullReferenceException is caught and
            // logged, and the caller carries on.
            SoundManager.instance.ToggleCanPlaySFX();
        } catch (System.NullReferenceException) {
            Debug.Log("Error: Sound manager not found. Make sure one was placed in the level.");
        }
    }

    /// <summary>
    /// Sets the variable in SoundManager to toggle if Music should be played.
    /// </summary>
    public void ToggleMusic_OnOff() {
        try {
            SoundManager.instance.ToggleCanPlayMusic();
        } catch (System.NullReferenceException) {
            Debug.Log("Error: Sound manager not found. Make sure one was placed in the level.");
        }
    }
}
