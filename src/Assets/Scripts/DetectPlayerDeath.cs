using UnityEngine;

/// <summary>
/// A script to detect if player has died to restart the level
/// </summary>
public class DetectPlayerDeath : MonoBehaviour
{
    public string Tag = "Player";
    public float Delay = 1.5f;

    private float waitTime;
	
	void Update ()
    {
	    if(GameObject.FindGameObjectsWithTag(Tag).Length == 0) {
            print("here");
            waitTime += Time.deltaTime;
            if(waitTime >= Delay) {
                Destroy(this.gameObject);
            }
        }
	}
}
