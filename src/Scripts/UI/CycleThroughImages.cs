/*
 * Steps a SpriteRenderer through imagesToCycle when CycleForward or CycleBackwards is called.
 * Update counts down a cooldown of cycleDelay seconds between steps. Stepping past the last image
 * activates fadeToActivate, and stepping before the first activates fadeToActivateBack if it is
 * set. Each of these sets a huge delay that blocks further steps.
 */
using UnityEngine;

[RequireComponent (typeof(SpriteRenderer))]
public class CycleThroughImages : MonoBehaviour {

	public Sprite[] imagesToCycle;
	public float cycleDelay = 0.5f;
	public GameObject fadeToActivate;
	public GameObject fadeToActivateBack;

	private float currentDelay;
	private int currentLocation;
	private SpriteRenderer renderComponent;
	private bool canCycle = true;

	// Use this for initialization
	void Start () {
		renderComponent = GetComponent<SpriteRenderer> ();
		// currentLocation starts at 0, so imagesToCycle needs at least one sprite.
		renderComponent.sprite = imagesToCycle [currentLocation];
		currentDelay = cycleDelay;
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown stops once it reaches zero, and from then on canCycle stays true until the
		// next step.
		if (currentDelay > 0)
			currentDelay -= Time.deltaTime;
		if (currentDelay <= 0)
			canCycle = true;
	}

	public void CycleForward() {
		if (!canCycle)
			return;
		if (currentLocation >= imagesToCycle.Length - 1) {
			fadeToActivate.SetActive(true);
			canCycle = false;
			// Moving forward from the last image fades instead of wrapping, and the long delay
			// stops repeated presses.
			currentDelay = 100000;
		} else {
			currentLocation++;
			renderComponent.sprite = imagesToCycle[currentLocation];
			canCycle = false;
			currentDelay = cycleDelay;
		}
	}

	public void CycleBackwards() {
		if (!canCycle)
			return;
		if (currentLocation <= 0) {
			// With no back fade assigned, a back press at the first image does nothing and starts
			// no cooldown.
			if(fadeToActivateBack == null)
				return;

			fadeToActivateBack.SetActive(true);
			canCycle = false;
			currentDelay = 1000000;
			return;
		}

		currentLocation--;
		renderComponent.sprite = imagesToCycle [currentLocation];
		canCycle = false;
		currentDelay = cycleDelay;
	}
}
