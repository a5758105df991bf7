/*
 * When edited, poses the Walk state on layer 0 at a random or chosen normalized time.
 */
using UnityEngine;

public class RandomAnimationPoint : MonoBehaviour {
    public bool randomize;
    [Range(0, 1)]
    public float normalizedTime;

    void OnValidate() {
        GetComponent<Animator>().Update(0);
        GetComponent<Animator>().Play("Walk", 0, randomize ? Random.value : normalizedTime);
    }
}
