/*
 * Shows StaminaControl's stamina as "current/max" text, coloured inRecoveryColor during recovery
 * and normalColor otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Text))]
public class Energy_HUDController_Rough : MonoBehaviour {
	
	public StaminaController StaminaControl;
	
	public Color inRecoveryColor = new Color(1,0,0);
	public Color normalColor = new Color(0,0,1);
	
	private Text text;
	private float maxStamina;
	private float currentStamina;
	
	// Use this for initialization
	void Start () {
		// The maximum is read once, so later changes to it are not shown.
		maxStamina = StaminaControl.MaxStamina;
		currentStamina = StaminaControl.currentStamina;
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		currentStamina = StaminaControl.currentStamina;
		// Convert.ToInt32 rounds half to even, so 6.5 shows as 6 and 7.5 as 8.
		text.text = System.Convert.ToInt32(currentStamina) + "/" + maxStamina;
		if (StaminaControl.inRecovery) {
			text.color = inRecoveryColor;
		} else {
			text.color = normalColor;
		}
	}
}
