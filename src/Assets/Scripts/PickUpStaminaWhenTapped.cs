using UnityEngine;

[RequireComponent(typeof(CircleCollider2D))]
public class PickUpStaminaWhenTapped : MonoBehaviour {

    private GameObject PlayerRef;
    private StaminaController PlayerStamina;

    public InputController inputControllerLink;
    public float staminaToRestore = 1f;
    public AudioClip pickupSound;
	// Use this for initialization
	void Start () {
        // Needs an object tagged "Player" with a StaminaController when Start runs; if none is
        // found, the next line throws.
        PlayerRef = GameObject.FindGameObjectWithTag("Player");
        PlayerStamina = PlayerRef.GetComponent(typeof(StaminaController)) as StaminaController;
        // A link set in the inspector is kept. Otherwise the player's InputController is used.
        if(inputControllerLink == null) {
            inputControllerLink = PlayerRef.GetComponent(typeof(InputController)) as InputController;
        }
    }

    void OnEnable() { //Subscribe to events
        InputController.OnPressed += this.pickUpEnergy;
    }

    void OnDisable() { //Unsubscre from events
        InputController.OnPressed -= this.pickUpEnergy;
    }

    /// <summary>
    /// If the hit was on the stamina, picks it up.
    /// </summary>
    private void pickUpEnergy() {
        if (!GetComponent<CircleCollider2D>().OverlapPoint(inputControllerLink.startPosition)) {//We didn't tap on the stamina pickup
            return;
        }
        PlayerStamina.restoreStamina(staminaToRestore);
        Utilities.PlayWorldSound(pickupSound, false);
        // Children are detached first so they outlive the Destroy below.
        UnchildAllChildren.UnchildAll(this.transform, false);
        Destroy(gameObject);

    }
}
