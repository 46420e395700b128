/*
 * Mirrors the player's StaminaController on this object's Slider. The maximum is set once from
 * MaxStamina in Start. Every frame, the value is refreshed and the bar image is tinted
 * recoveryColor while inRecovery and normalColor otherwise. The controller is found through the
 * Player tag when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stamina_HUDController : MonoBehaviour {
	
	public StaminaController StaminaControl;
	
	public Image healthBarImage;
	
	/// <summary>
	/// Defaults: green normally, red during recovery.
	/// </summary>
	public Color normalColor = new Color(0,1,0);
	public Color recoveryColor = new Color (1, 0, 0);
	
	private Slider staminaSlider;
	
	
	
	
	// Use this for initialization
	void Start () {
		if (StaminaControl == null) {
			StaminaControl = (StaminaController)GameObject.FindGameObjectWithTag ("Player").GetComponent (typeof(StaminaController));
		}
		
		staminaSlider = (Slider)gameObject.GetComponent (typeof(Slider));
		// MaxStamina is read only here, so later changes to it do not rescale the bar.
		staminaSlider.maxValue = StaminaControl.MaxStamina;
		staminaSlider.value = StaminaControl.currentStamina;
		healthBarImage.color = normalColor;
	}
	
	// Update is called once per frame
	void Update () {
		staminaSlider.value = StaminaControl.currentStamina;
		if (StaminaControl.inRecovery) {
			healthBarImage.color = recoveryColor;
		} else {
			healthBarImage.color = normalColor;
		}
	}
}
