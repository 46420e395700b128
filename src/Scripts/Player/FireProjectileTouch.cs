/*
 * Spawns Projectile at this object's position each time TouchControlPullBack raises
 * OnTouchReleased. Its velocity is the touch's start minus end position times velocityScale, so it
 * flies opposite the pull. The handler is subscribed only while this component is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class FireProjectileTouch : MonoBehaviour
{
    public GameObject Projectile;
    public float velocityScale = 0.5f;

    private void OnEnable()
    {
        TouchControlPullBack.OnTouchReleased += fireProjectile;
    }

    private void OnDisable()
    {
        TouchControlPullBack.OnTouchReleased -= fireProjectile;
    }

    private void fireProjectile()
    {
        // Start (1,1) and end (3,-1) with scale 0.5 give a velocity of (-1,1).
        Vector2 startPosition = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchControlPullBack>().startTouchPosition;
        Vector2 endPosition = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchControlPullBack>().endTouchPosition;

        GameObject go = Instantiate(Projectile);

        go.transform.position = gameObject.transform.position;

        Vector2 direction = new Vector2(startPosition.x - endPosition.x, startPosition.y - endPosition.y);
        direction *= velocityScale;

        // The Projectile prefab must carry a Rigidbody2D.
        go.GetComponent<Rigidbody2D>().velocity = direction;
    }
}
