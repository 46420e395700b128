/*
 * Spawns a GhostPrefab copy at this object's position when spawnGhost is called, at most once per
 * cdTime seconds. Update advances the timer.
 */
using UnityEngine;

public class SpawnGhosts : MonoBehaviour {

    public GameObject GhostPrefab;

    private float currentTime;

    public float cdTime = 2f;

    void Update () {
        currentTime += Time.deltaTime;
        // The cap keeps the timer bounded while no spawn happens.
        currentTime = Mathf.Min(currentTime, 100000f);
    }

    /// <summary>
    /// Spawns a ghost on given cooldown
    /// </summary>
    public void spawnGhost() {
        if (currentTime > cdTime) {
            currentTime = 0f;
            GameObject copy = Instantiate(GhostPrefab);
            copy.transform.position = this.gameObject.transform.position;
        }
    }
}
