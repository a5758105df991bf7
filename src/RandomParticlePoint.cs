/*
 * When edited, restarts the particles and children, simulating normalizedTime seconds.
 */
using UnityEngine;

public class RandomParticlePoint : MonoBehaviour {
    [Range(0, 1)]
    public float normalizedTime;

    void OnValidate() {
        GetComponent<ParticleSystem>().Simulate(normalizedTime, true, true);
    }
}
