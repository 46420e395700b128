/*
 * Grows or shrinks this object's IncreaseScaleOverTime through InputController's static press and
 * release events: a press starting inside the circle collider sets increasingMod to 1, and a
 * release sets it to -1.
 */
using UnityEngine;

[RequireComponent(typeof(IncreaseScaleOverTime))]
[RequireComponent(typeof(CircleCollider2D))]
public class ExpandInteractableCircle : MonoBehaviour {
    public InputController inputControllerLink;

	// Use this for initialization
	void OnEnable () {//Subscribe to events

        InputController.OnPressed += this.spanCircle;
        InputController.OnReleased += this.despanCircle;
    }

    void OnDisable() {//Unsubscribe from events
        InputController.OnPressed -= this.spanCircle;
        InputController.OnReleased -= this.despanCircle;
    }

    private void spanCircle() {
        // startPosition is assigned before OnPressed is raised, so it holds this press's point.
        if (!GetComponent<CircleCollider2D>().OverlapPoint(inputControllerLink.startPosition)) {
            return; //We didn't hit it, exit
        }

        IncreaseScaleOverTime expander = GetComponent(typeof(IncreaseScaleOverTime)) as IncreaseScaleOverTime;
        expander.increasingMod = 1.0f;

    }


    private void despanCircle() {
       
        // This runs on every release, even when the press began outside the circle.
        IncreaseScaleOverTime expander = GetComponent(typeof(IncreaseScaleOverTime)) as IncreaseScaleOverTime;
        expander.increasingMod = -1.0f;

    }

}
