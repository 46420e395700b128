using UnityEngine;


/// <summary>
/// Optional Drawing the aiming line script. If file void, DestroyScript.
/// </summary>
[RequireComponent(typeof(FireProjectileController))]
public class DrawAimingLine : MonoBehaviour {
    public float ScaleDivisor = 2.0f;//The amount to divide the value of the distance to the left edge by
    public float MinScale = 0.1f;//The minimum scale of the x

    public GameObject LineToDraw;
    private GameObject drawnLine;
    public bool flingForward = false;
    FireProjectileController controller; //The Player's input 
    private float projectileSpeedScale;

    // Use this for initialization
    void Start () {

        // Several FireProjectileControllers may sit on one object; the one whose
        // flingForwardToFire matches flingForward is used, and if more than one matches, the last
        // in component order wins.
        FireProjectileController[] controllers = GetComponents<FireProjectileController>();
        for (int i = 0; i < controllers.Length; i++) {
            if (flingForward) { //if drawing forward landing, find the forward fire controller
                if (controllers[i].flingForwardToFire) {
                    controller = controllers[i];
                }
            }
            else { //if drawing back landing, find the back fire controller
                if (!controllers[i].flingForwardToFire) {
                    controller = controllers[i];
                }
            }
        }
        

        if (controller == null) { //if the object does not have the controller, then destroy this script
            enabled = false; //Destroy waits for the frame's end: no Update before it
            Destroy(this);
            return;
        }
        // Copied once here, so a later change to the controller's scale does not change the line
        // length.
        projectileSpeedScale = controller.projectileSpeedScale;
	}
	
	// Update is called once per frame
	void Update () {
        Vector2 playerInput = controller.playerInputVector; //The player's input

        // Zero covers both "no press" and an aim outside the controller's deadzone or angle
        // window, since the controller zeroes playerInputVector in both cases.
        if (playerInput.magnitude == 0) {//if no players input but still line left
            if (drawnLine != null) {//if we still have a line active
                Destroy(drawnLine);//Destroy
            }
            return;//if we do not have input and we don't have a line, return
        }

        if(drawnLine == null) {//if we don't have a line yet and there was player input, create a line
            drawnLine = Instantiate(LineToDraw);
            drawnLine.transform.position = this.gameObject.transform.position;
        }

		// playerInputVector was already multiplied by projectileSpeedScale and clamped. Dividing
		// removes the scale: input 12 at scale 2 with divisor 2 gives an x scale of 3.
		float distanceToLeftEdge = playerInput.magnitude / projectileSpeedScale; //The distance to the left edge needed to not hit the edge
        distanceToLeftEdge /= ScaleDivisor;
        drawnLine.transform.localScale = new Vector3(distanceToLeftEdge, 1f, 1f);//Scales it accordingly

        Vector2 direction = playerInput.normalized;//Only direction that player wants to move
        // Rotates about z only; 0 degrees points the line along +x.
        float degrees = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;//Converts from radians to degrees
        drawnLine.transform.eulerAngles = new Vector3(0, 0, degrees);
	}
}
