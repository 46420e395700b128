/*
 * Each frame, sets this UI Image's sprite from HealthImages, indexed by the player's health modulo
 * the array length. The HealthController is found through the Player tag when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Image))]
public class Health_HUDController : MonoBehaviour {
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
		// With 4 images, health 3 shows index 3 and health 4 wraps to index 0.
		GetComponent<Image> ().sprite = HealthImages [PlayerHealthController.health % imageNumber];
		
	}
}
