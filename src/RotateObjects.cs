using UnityEngine;

/// <summary>
/// Spins this object continuously about its own vertical axis.
/// </summary>
public class RotateObjects : MonoBehaviour
{
    public int Speed = 100;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes Speed degrees per second, so Speed 100 turns 100 degrees each
        // second whatever the frame rate.
        transform.Rotate(Vector3.down * Speed * Time.deltaTime);
    }
}
