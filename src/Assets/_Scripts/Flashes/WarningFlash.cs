/*
 * Fades the sprite's alpha up to maxAlpha and back to zero after each Flash call, following a
 * delay; Update drives the ramp and resets its state when finished.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class WarningFlash : MonoBehaviour {
	public float flashTime = 0.5f;
	private float alphaPerSecond;
	public float maxAlpha = 0.66f;
	private float alphaDirection = 1;
	private float alpha;
	private bool flashing;
	public float delay = 0.1f;
	private float delayTime;
	private SpriteRenderer spr;
	// Use this for initialization
	void Start () {
		// With flashTime 0.5 the rate is 2 alpha per second, so reaching 0.66 takes 0.33 seconds.
		alphaPerSecond = 1 / flashTime;
		spr = GetComponent<SpriteRenderer>();
	 }
	
	// Update is called once per frame
	void Update () {
		if(flashing){
			delayTime += Time.deltaTime;
			if(delayTime < delay){
				return;
			}
			if(alpha >= maxAlpha){
				alphaDirection = -1;
			}
			// Once alpha is back at zero on the way down, the state resets so the next Flash waits
			// out the delay again.
			if(alphaDirection == -1 && alpha <= 0){
				flashing = false;
				alphaDirection = 1;
				delayTime = 0;
				return;
			}
			alpha += alphaDirection * alphaPerSecond * Time.deltaTime;
			alpha = Mathf.Clamp(alpha, 0, maxAlpha);
			spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, alpha);
		}
	}
	public void Flash(){
		flashing = true;
	}
}
