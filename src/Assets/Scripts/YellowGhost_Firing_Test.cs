/*
 * While firing is active, counts time and sets the Animator's fire trigger every firingSpeed
 * seconds. fireProjectile spawns projectileToFire at FiringLocation's position and rotation, and
 * activateFiring starts the cycle and clears the moving flag.
 */
using UnityEngine;

// This is a test script to run for revision
public class YellowGhost_Firing_Test : MonoBehaviour
{
    public GameObject projectileToFire;
    public GameObject FiringLocation;
    public float timeElapsed;
    public float firingSpeed = 6f;
    private bool firingActive;

    void Start()
    {
        // Starts at the game time rather than zero, so a ghost started 10 s into play fires on its
        // first active frame when firingSpeed is 6.
        timeElapsed = Time.time;
    }

 
    void Update()
    {
            if (firingActive) {
                timeElapsed += Time.deltaTime;

                if (timeElapsed > firingSpeed) {
                    Debug.Log("FIIIIIRE");

                    GetComponent<Animator>().SetTrigger("fire");
                    timeElapsed = 0;
                }
            }
    }

    public void fireProjectile() {
        Transform spawnPoint = FiringLocation.transform;
        Object.Instantiate(projectileToFire, spawnPoint.position, spawnPoint.rotation);
    }

    public void activateFiring() {
        firingActive = true;
        GetComponent<Animator>().SetBool("moving", false);
    }
}
