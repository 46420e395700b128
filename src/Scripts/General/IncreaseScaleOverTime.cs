/*
 * Grows or shrinks this object's local X and/or Y scale each frame at ScalePerSecond times
 * increasingMod, keeping it between MinScale and MaxScale. The sign of increasingMod picks the
 * direction, and zero freezes the object. When a bound is hit, the matching flag is set. If the
 * matching destroy option is on, the object is then removed once DestroyDelay more seconds have
 * passed. The Z scale is written as 1 every frame.
 */
using UnityEngine;

public class IncreaseScaleOverTime : MonoBehaviour {

	public float ScalePerSecond = 0.25f;
	public float MaxScale = 2.0f;
	public float MinScale = 0.1f; //must be less than MaxScale
	/// <summary>
	/// Counts seconds spent at a reached bound while a destroy option is on; Increasing and
	/// Decreasing share this one counter.
	/// </summary>
	private float TimeElapsed;

	[HideInInspector]
	public bool MaxReached = false;
	[HideInInspector]
	public bool MinReached = false;

	public bool XScale = true;
	public bool YScale = true;

	public bool DestroyOnMax = true; //If false, the game object will remain at full scale and never be destroyed
	public bool DestroyOnMin = true;
	public float DestroyDelay = 0.5f;

	public float increasingMod = 1.0f;


	void Update () {
		if (increasingMod == 0) {
			return;
		}

		if (increasingMod > 0) {
			Increasing ();
		} 
		else {
			Decreasing ();
		}
	}

	void Increasing () {
		// Clearing the opposite flag lets an object that hit MinScale grow again when
		// increasingMod turns positive.
		MinReached = false;
		if (!MaxReached) {
			float newXScale = this.gameObject.transform.localScale.x;
			float newYScale = this.gameObject.transform.localScale.y;
			// With ScalePerSecond 0.25, increasingMod 1 and a 0.02 s frame, each enabled axis
			// grows by 0.005.
			float scaleChange = Time.deltaTime * ScalePerSecond * increasingMod;

			if (XScale) {
				newXScale += scaleChange;
				newXScale = Mathf.Clamp (newXScale, MinScale, MaxScale);
			}
			if(YScale) {
				newYScale += scaleChange;
				newYScale = Mathf.Clamp (newYScale, MinScale, MaxScale);
			}

			this.gameObject.transform.localScale = new Vector3 (newXScale, newYScale, 1.0f);

			// Clamp returns MaxScale exactly once it is passed, so exact equality is reliable
			// here, and either axis reaching it is enough.
			if (newXScale == MaxScale || newYScale == MaxScale) {
				MaxReached = true;
			}
		} else if (DestroyOnMax) {
			TimeElapsed += Time.deltaTime;
			if(TimeElapsed >= DestroyDelay) {
				Destroy (this.gameObject);
			}
		}
	}

	void Decreasing() {
		MaxReached = false;

		if(!MinReached) {
			float newXScale = this.gameObject.transform.localScale.x;
			float newYScale = this.gameObject.transform.localScale.y;
			// increasingMod is negative here, so the += below shrinks: 0.25 * -2 * 0.02 gives
			// -0.01 per frame.
			float scaleChange = Time.deltaTime * ScalePerSecond * increasingMod;
			
			if (XScale) {
				newXScale += scaleChange;
				newXScale = Mathf.Clamp (newXScale, MinScale, MaxScale);
			}
			if(YScale) {
				newYScale += scaleChange;
				newYScale = Mathf.Clamp (newYScale, MinScale, MaxScale);
			}
			
			this.gameObject.transform.localScale = new Vector3 (newXScale, newYScale, 1.0f);
			
			if (newXScale == MinScale || newYScale == MinScale) {
				MinReached = true;
			}
		} else if (DestroyOnMin) {
			TimeElapsed += Time.deltaTime;
			if(TimeElapsed >= DestroyDelay) {
				Destroy (this.gameObject);
			}
		}
	}
}
