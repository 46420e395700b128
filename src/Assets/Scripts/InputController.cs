using UnityEngine;

public class InputController : MonoBehaviour {
    /// <summary>
    /// Subscribers attach to the static events without a reference to this instance. They then read
    /// positions from an instance they link to.
    /// </summary>
    public delegate void InputAction();
    public static event InputAction OnPressed;//Broadcasted when the player presses with any input
    public static event InputAction OnReleased;//Broadcasted when the player lets go of the screen 
    [HideInInspector]
    public Vector2 startPosition = -Vector2.one;//The start position of the touch
    [HideInInspector]
    public Vector2 endPosition = -Vector2.one; //The end position of the touch
    [HideInInspector]
    public Vector2 currentPosition = -Vector2.one; //The current position of the end of the touch

    /// <summary>
    /// Checks for touching and clicking
    /// </summary>
    private void Update() {
        if (Input.touchCount == 0) { //A touch also reaches the mouse, so it is read once, as a touch
            setMouse();
        }
        // Does nothing when there are no touches.
        setTouch();
    }

    /// <summary>
    /// Checks for a click on the first finger and sets the position of the click
    /// </summary>
    private void setMouse() {
        if (Input.GetMouseButtonDown(0)) { //On a first mouse, set the position
            // Set before the event is raised, so handlers read the new position.
            startPosition = getMouseWorldPosition();
            if (OnPressed != null) {
                OnPressed();
            }
        }
        if (Input.GetMouseButtonUp(0)) {
            endPosition = getMouseWorldPosition();
            if (OnReleased != null) {
                OnReleased();
            }
        }
        currentPosition = getMouseWorldPosition();
    }

    /// <summary>
    /// Checks for a touch on the screen for finger id 0 and sets the position of the start or end of the touch
    /// </summary>
    private void setTouch() {
        if (Input.touchCount > 0) {
            // Only the first touch drives input; other fingers are ignored.
            Touch firstTouch = Input.touches[0];
            if (firstTouch.phase == TouchPhase.Began) {
                startPosition = Utilities.screenToWorldUnits(firstTouch.position);
                if (OnPressed != null) {//Ignore this: Checks if event is null and if not calls it
                    OnPressed();
                }

            }
            else if (firstTouch.phase == TouchPhase.Ended) { //As long as the last position set wasn't from this event
                // startPosition is never reset, so this only drops a release that comes before any
                // press.
                if (startPosition != -Vector2.one) {//Check if another was detected and sent

                    endPosition = Utilities.screenToWorldUnits(firstTouch.position);

                    if (OnReleased != null) {//Ignore this: Checks if event is null and if not calls it
                        OnReleased();
                    }
                }

            }
            // Updated only while a touch exists. With no touch, the mouse path updates it every
            // frame.
            currentPosition = Utilities.screenToWorldUnits(firstTouch.position);

        }
    }

    /// <summary>Gets the mouse position in pixels
    /// 
    /// </summary>
    /// <returns>The mouse position in pixels.</returns>
    private Vector2 getMousePosition() {
        Vector2 mousePosInPixels;
        mousePosInPixels.x = Input.mousePosition.x;
        mousePosInPixels.y = Input.mousePosition.y;
        return mousePosInPixels;
    }


    /// <summary>
    /// Gets the mouse position in world units.
    /// </summary>
    /// <returns>The mouse position in world units.</returns>
    private Vector2 getMouseWorldPosition() {
        return Utilities.screenToWorldUnits(getMousePosition());
    }

    

}
