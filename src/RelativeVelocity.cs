/*
 * Each frame, sets this rigidbody's velocity to the velocity of the object tagged Finn, scaled per
 * axis. For example, a multiplier of (0.5, 1) halves the horizontal speed. If no such object
 * exists, it does nothing.
 */
using UnityEngine;

public class RelativeVelocity : MonoBehaviour
{
    public Vector2 velocityMultiplier;

    private GameObject target;

    private void Start()
    {
        target = GameObject.FindGameObjectWithTag("Finn");
    }

    private void Update()
    {
        if(target)
            rigidbody.velocity = new Vector3(target.rigidbody.velocity.x * velocityMultiplier.x, target.rigidbody.velocity.y * velocityMultiplier.y, 0);
    }
}
