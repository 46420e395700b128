/*
 * Drives the alpha of the attached Image from a StaminaController. While the controller is in
 * recovery, the alpha pulses between MinAlpha and 1 at AlphaRate per second; otherwise it fades to
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class StaminaWarningFlash : MonoBehaviour {
    //Declaring a variables
    public StaminaController StaminaControl;

    private bool inRecovery = false;

    private float alpha = 0.0f;

    public float AlphaRate = 2.0f;

    public float MinAlpha = 0.5f;

    private float increasing = 1.0f;

    //Image to edit the alpha of.
    Image im;

    // Use this for initialization
    void Start () {

        im = GetComponent<Image>(); //Get the image from our obj;

    }

    void Update() {

        inRecovery = StaminaControl.inRecovery;

        if(inRecovery) {

            // Exact comparisons work here because the clamp below snaps alpha onto either bound,
            // which reverses the direction at each end.
            if(alpha == 1.0f) {
                increasing = -1.0f;
            } else if (alpha == MinAlpha && increasing == -1.0f) {
                increasing = 1.0f;
            }

            alpha += (increasing) * AlphaRate * Time.deltaTime;

            alpha = Mathf.Clamp(alpha, MinAlpha, 1.0f);

        } else { //Not in Recovery
            alpha -= AlphaRate * Time.deltaTime;

            alpha = Mathf.Clamp01(alpha);
            // Reset so the next recovery pulse starts by brightening.
            increasing = 1.0f;
        }

        im.color  = new Color(im.color.r, im.color.g, im.color.b, alpha);
    }

      
       
    }
