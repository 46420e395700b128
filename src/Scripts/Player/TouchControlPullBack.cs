/*
 * Watches only the first touch each frame. It stores that touch's screen position when it begins
 * and when it ends, and raises the matching static event.
 */
using UnityEngine;

public class TouchControlPullBack : MonoBehaviour 
{
	public delegate void TouchAction();
	public static event TouchAction OnTouchPressed;
	public static event TouchAction OnTouchReleased;

	public Vector2 startTouchPosition = -Vector2.one;
	public Vector2 endTouchPosition = -Vector2.one;
	public float baseSpeedMultiplier = 1.0f;
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount > 0) 
		{		
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				startTouchPosition = touch.position;
				if (OnTouchPressed != null) 
				{
					OnTouchPressed();
				}
			} 

			else if (touch.phase == TouchPhase.Ended && startTouchPosition.x >= 0)
			{
				endTouchPosition = touch.position;

				if (OnTouchReleased != null) 
				{
					OnTouchReleased();
				}
			}
		}
	}
}
