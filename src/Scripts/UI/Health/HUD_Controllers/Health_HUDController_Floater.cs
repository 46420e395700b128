/*
 * Each frame, sets this SpriteRenderer's sprite from HealthImages, indexed by the player's health
 * modulo the array length. The HealthController is found through the Player tag when none is
 * assigned.
 */
using UnityEngine;

[RequireComponent (typeof(SpriteRenderer))]
public class Health_HUDController_Floater : MonoBehaviour {
	public Sprite[] HealthImages;
	public HealthController PlayerHealthController;
	
	private int imageNumber;
	
	// Use this for initialization
	void Start () {
		if (PlayerHealthController == null) {
			PlayerHealthController = (HealthController) GameObject.FindGameObjectWithTag ("Player").GetComponent (typeof(HealthController));
			imageNumber = HealthImages.Length;
		} else {
			imageNumber = HealthImages.Length;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// With 3 images, health 2 shows index 2 and health 5 shows index 2.
		GetComponent<SpriteRenderer> ().sprite = HealthImages [PlayerHealthController.health % imageNumber];
		
	}
}
