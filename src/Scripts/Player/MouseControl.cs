/*
 * Polls the left mouse button each frame. On press and on release it stores the cursor's screen
 * position, then raises the static OnMousePressed or OnMouseReleased event that SpawnItem and
 * others subscribe to.
 */
using UnityEngine;

public class MouseControl : MonoBehaviour
{
    public delegate void MouseAction();
    public static event MouseAction OnMousePressed;
    public static event MouseAction OnMouseReleased;

    /// <summary>
    /// Both positions start at (-1,-1), outside any screen pixel, until a press or release writes
    /// them.
    /// </summary>
    public Vector2 startTouchPosition = -Vector2.one;
    public Vector2 endTouchPosition = -Vector2.one;
    public float baseSpeedMultiplier = 1.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 screenPosition = new Vector2();

            screenPosition.x = Input.mousePosition.x;
            screenPosition.y = Input.mousePosition.y;

            startTouchPosition = screenPosition;

            // Raising an event with no subscribers would throw, so it is skipped.
            if (OnMousePressed != null)
            {
                OnMousePressed();
            }
        }


        if (Input.GetMouseButtonUp(0))
        {
            Vector2 screenPosition = new Vector2();

            screenPosition.x = Input.mousePosition.x;
            screenPosition.y = Input.mousePosition.y;

            endTouchPosition = screenPosition;

			if (OnMouseReleased != null)
			{
				OnMouseReleased();
			}
		}
    }
}
