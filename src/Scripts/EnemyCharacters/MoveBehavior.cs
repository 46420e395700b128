using UnityEngine;

/// <summary>
/// Base class of the enemies' movement: FreezeController and EnemyFiringPositionCheck change its speed.
/// </summary>
public class MoveBehavior : MonoBehaviour {

	public float speed;

	public virtual void Start () {
	}

	public virtual void Update () {
	}
}
