using UnityEngine;

/// <summary>
/// Sends the grenade shell it sits on toward a target at throwSpeed.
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
            transform.LookAt(target);
        }
        body.velocity = transform.forward * throwSpeed;
    }
}
