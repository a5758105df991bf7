/*
 * Creates one SoulPrefab instance at this object's position and rotation, either automatically in
 * Start or whenever Spawn is called.
 */
using UnityEngine;

public class SpawnSouls : MonoBehaviour {

	public GameObject SoulPrefab;

	public bool autoSpawn;
    public bool notSpawnAsChild;
	// Use this for initialization
	void Start () {
		if(autoSpawn == true){
			Spawn ();
		}
	}

	public void Spawn(){
        // Both branches spawn at the same pose. They differ only in whether the soul is parented.
        if (notSpawnAsChild == true)
        {
            GameObject newSoul = Instantiate(SoulPrefab, transform.position, transform.rotation);
        }
        else
        {
            GameObject newSoul = Instantiate(SoulPrefab, transform.position, transform.rotation);
            // Parenting makes the soul move and be destroyed together with this spawner.
            newSoul.transform.parent = this.transform;
        }

       
   
    }
}
