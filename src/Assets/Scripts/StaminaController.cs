using UnityEngine;

public class StaminaController : MonoBehaviour {
    public float MaxStamina = 100.0f;//The max amount of stamina

    public float recoveryThreshold = 100.0f;//The amount of stamina needed to get out of the Recovery State

    public float regainDelay = 0.5f; //Time after last stamina drain till regeneration happens

    public float staminaRestoredPerSecond = 5.0f; //The amount of stamina restored per second

    public float currentStamina; //The current stamina.

    public bool infinateStaminaMode = true; //Testing - If true, stamina will always be at full. Cheat code

    public float inRecoveryRestoreMultiplier = 2.0f;

    public RegenerationMethod regenMethod = RegenerationMethod.SMOOTH_START_1;

    private float timeSinceLastStaminaDrain; //Previous Time

    public AudioClip drainedSound;
    public AudioClip refilledSound;

    [HideInInspector]
    public bool inRecovery; //Are we in the "Recovery State", resets when the refill speed is increased

    // Use this for initialization
    void Start () {
        currentStamina = MaxStamina;//Set to max stamina on startup
    }

    // Update is called once per frame
    void Update () {
        if ((timeSinceLastStaminaDrain > regainDelay) && (currentStamina != MaxStamina)) {//If No longer draining Stamina

            regenerateStamina();//Add Stamina regardless of current State

        }

        if (currentStamina != MaxStamina){            
            timeSinceLastStaminaDrain += Time.deltaTime;         //Update time since last stamina drain    
        }

        if(currentStamina >= recoveryThreshold) {
            if(inRecovery) {
                Utilities.PlayWorldSound(refilledSound, true);
            }
            //Reset the defaults so that we can use the same stamina controller for everything
            inRecovery = false;
        }

    }

    /// <summary>
    /// A function to subtract from the player's stamina
    /// </summary>
    /// <param name="amountLost"></param>
    public void drainStamina(int amountLost) {
        if (infinateStaminaMode) {//If we in cheat mode return
            return;
        }

        currentStamina -= amountLost; //Get rid of stamina
        timeSinceLastStaminaDrain = 0; // Reset Time

        if (currentStamina <= 0){
            inRecovery =  true;
            Utilities.PlayWorldSound(drainedSound, true);
        }
    }

    public void restoreStamina(float amountRestored) {
        currentStamina = Mathf.Clamp(currentStamina + amountRestored, 0, MaxStamina);
    }

    public float getCurrentStamina() {
        return currentStamina;
    }

    public bool hasStamina() {
        return currentStamina > 0 && !inRecovery; 
    }


    private void regenerateStamina() {
        float timeSinceCd = (timeSinceLastStaminaDrain - regainDelay);
        float restoreVal = staminaRestoredPerSecond * Time.deltaTime;
        if(regenMethod == RegenerationMethod.SMOOTH_START_1) {
            restoreVal *= Utilities.SmoothStart(timeSinceCd, 1);
        }
        if(inRecovery) {

            restoreVal *= inRecoveryRestoreMultiplier;
        }
        Debug.Log("RestorVal: ");
        restoreStamina(restoreVal);
    }

}
