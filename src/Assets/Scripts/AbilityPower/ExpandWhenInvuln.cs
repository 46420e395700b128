using UnityEngine;

[RequireComponent(typeof (IncreaseScaleOverTime))]
public class ExpandWhenInvuln : MonoBehaviour {

	private IncreaseScaleOverTime IncreaseComponent;

	public string InvulnTag = "PlayerProjectile";

	// Use this for initialization
	void Start () {
		IncreaseComponent = GetComponent<IncreaseScaleOverTime>();
	}
	
	// Update is called once per frame
	void Update () {

		//if the increase component (IncreaseScaleOverTime) says its at its max, then set the increaseMod to -1 (the ratio at which to increase)
		//but we use -1 since we want to decrease. this makes it so it only will increase when 'IncreaseScale()' is called

		if(IncreaseComponent.MaxReached)
		{
			IncreaseComponent.increasingMod = -1;
		}	
	}


	public void IncreaseScale()
	{
		Debug.Log("here");
		// Setting 1 lets growth resume. The first frame that reports MaxReached sets it back to
		// -1, so each call gives growth only up to the max.
		IncreaseComponent.increasingMod = 1;
	}

}
