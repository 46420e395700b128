/*
 * Instantiates the shot prefab at shotSpawn's position and rotation on every
 * MouseControl.OnMouseReleased, while enabled.
 */
using UnityEngine;

public class SpawnItem : MonoBehaviour {

	public GameObject shot;
	public Transform shotSpawn;

    private void OnEnable()
    {
        MouseControl.OnMouseReleased += spawnItem;
    }

    private void OnDisable()
    {
        MouseControl.OnMouseReleased -= spawnItem;
    }

	void spawnItem()
	{
		Instantiate (shot, shotSpawn.position, shotSpawn.rotation);
	}
}
