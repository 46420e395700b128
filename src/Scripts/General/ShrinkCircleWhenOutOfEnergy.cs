/*
 * Drives the sibling IncreaseScaleOverTime from StaminaController.inRecovery. Entering recovery
 * makes increasingMod negative, lowers MinScale to shrinkSize and disables
 * ExpandInteractableCircle. Leaving recovery restores a positive rate capped at the saved minimum.
 * Once localScale.x reaches that minimum, the saved range comes back and the expander is
 * re-enabled.
 */
using UnityEngine;

[RequireComponent (typeof(IncreaseScaleOverTime))]
public class ShrinkCircleWhenOutOfEnergy : MonoBehaviour {

	public StaminaController StaminaController;

	public float shrinkSize = 0.2f;
	public float DecreasingMod = 2.0f;

	private IncreaseScaleOverTime inc;
	private ExpandInteractableCircle manager;
	private float MaxSize = 1.25f;
	private float MinSize = 0.5f;
	private float increasingRateNormal = 1.0f;
	private bool wasDecreasing = false;


	// Use this for initialization
	void Start () {
		inc = GetComponent<IncreaseScaleOverTime> ();
		manager = GetComponent<ExpandInteractableCircle> ();
		// The original range is copied here, before Update starts changing MaxScale and MinScale.
		MaxSize = inc.MaxScale;
		MinSize = inc.MinScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (StaminaController.inRecovery && wasDecreasing == false) {
			inc.increasingMod = -DecreasingMod;
			inc.MinScale = shrinkSize;
			wasDecreasing = true;
			manager.enabled = false;
		} 
		if (!StaminaController.inRecovery && wasDecreasing == true) {
			inc.increasingMod = DecreasingMod;
			// Setting MaxScale to MinSize caps regrowth at the minimum until the check below
			// widens the range again.
			inc.MaxScale = MinSize;
			inc.MinScale = MinSize;
			wasDecreasing = false;
		}
		if (!StaminaController.inRecovery) {
			if (gameObject.transform.localScale.x >= MinSize) {
				inc.MaxScale = MaxSize;
				inc.MinScale = MinSize;
				manager.enabled = true;
			}
		}
	}
}
