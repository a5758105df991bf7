using UnityEngine;

/// <summary>
/// Sends the grenade shell it sits on toward a target at throwSpeed, level with the point it is
/// thrown from.
/// </summary>
public class throwgranade : MonoBehaviour
{
    public float throwSpeed = 20f;

    public void GranadeThrow(Transform target)
    {
        Rigidbody body = GetComponent<Rigidbody>();

        // With no target the grenade flies straight ahead.
        if (target != null)
        {
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
        }
        body.velocity = transform.forward * throwSpeed;
    }
}
