/*
 * Spawns a copy of ObjectToCreate when this object is destroyed, at the object's position shifted
 * by XOffset and YOffset. If creation is disabled, it plays fizzleSound instead. Creation starts
 * disabled when startDisable is set, and other scripts switch it with EnableCreate and
 * DisableCreate.
 */
using UnityEngine;

public class CreateOnDestroy : MonoBehaviour {
    public GameObject ObjectToCreate;
    public float XOffset;
    public float YOffset;
    [Range(0f, 1f)]
    public float probability = 1f;
    public bool randomize;
    public bool startDisable = true;
    private bool disabled;
    public bool CanBeDisabled = true;
    public AudioClip fizzleSound;
    // Use this for initialization
    void Start () {
        if (startDisable) {
            disabled = true;
        }
    }


    void OnDestroy() {
        if(disabled) {
            Utilities.PlayWorldSound(fizzleSound);
             return;
        }
        if(randomize) {
            if(!Utilities.isPercentChance(probability)) {
                return;
            }
        }
        GameObject obj = Instantiate(ObjectToCreate);
        Vector3 position = new Vector3(XOffset, YOffset, 0);
        // The offset is relative to the destroyed object, so offset (0, 1) at (3, 2) spawns at (3,
        // 3).
        position += this.gameObject.transform.position;
        obj.transform.position = position;
    }

    public void DisableCreate() {
        // When CanBeDisabled is false this call does nothing, while EnableCreate always clears the
        // flag.
        if (CanBeDisabled) {
            disabled = true;
        }
    }

    public void EnableCreate() {
        disabled = false;
    }
}
