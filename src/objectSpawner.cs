/*
 * Instantiates copies of ObjectTospawn, automatically on Start when autoSpawn is set, either once
 * or quantity times at random x and z offsets. With notSpawnAsChild, each copy goes at this
 * transform plus the offset (x, y, z). Otherwise it goes at a random spawnlocations entry plus the
 * offset and is parented here. With Spawn_On_terrain, its y is replaced by the active terrain's
 * sampled height. The x, y and z fields hold the current offset and keep their last values.
 */
using UnityEngine;

public class objectSpawner : MonoBehaviour {

	public GameObject ObjectTospawn;
	public Transform[] spawnlocations;
	public bool autoSpawn;
	public bool Spawn_On_terrain;
	public bool notSpawnAsChild;


	public bool multiple_Spawns;
	public float quantity;
	public float Position_x;
	public float Position_z;

	public float x;
	public float y;
	public float z;

	float averageloctospawn;

	// Use this for initialization
	void Start () {

		if (autoSpawn) {
			if (multiple_Spawns) {
				Multiple_Items_Spawn ();
			} else {
				Spawn ();
			}
		}

	}

	public void Multiple_Items_Spawn()
	{
		// quantity is a float, so a value of 2.5 still gives three spawns; each offset falls
		// within ±Position_x and ±Position_z, and y keeps its set value.
		for (int i = 0; i < quantity; i++) {
			x = Random.Range (-Position_x, Position_x);
			z = Random.Range (-Position_z, Position_z);
			Spawn ();
		}
	}



	/// <summary>
	/// Half the area per item: Position_x 10, Position_z 20 and quantity 4 give 200 / 4 / 2 = 25.
	/// </summary>
	public float calculation()
	{
		float area = Position_x * Position_z;
		float areaPerItem = area / quantity;
		averageloctospawn = areaPerItem / 2;
		return averageloctospawn;
	}

	public void Spawn () 
	{
		Debug.Log ("spawned");
		//-----------------------------------------------------
		if (notSpawnAsChild) {
			GameObject itempower  = Instantiate(ObjectTospawn, transform.position + new Vector3(x,y,z), transform.rotation); 
			if (Spawn_On_terrain) {
				itempower.transform.position = new Vector3 (itempower.transform.position.x, Terrain.activeTerrain.SampleHeight (itempower.transform.position), itempower.transform.position.z);	//set obj y on terrain
			}
		} else {
			// spawnlocations needs at least one entry; the index runs 0 to Length - 1.
			int locationtospawn = Random.Range (0, spawnlocations.Length);
			GameObject itempower  = Instantiate(ObjectTospawn, spawnlocations[locationtospawn].position + new Vector3(x,y,z), spawnlocations[locationtospawn].rotation); 
			itempower.transform.parent = transform;	
			if (Spawn_On_terrain) {
				itempower.transform.position = new Vector3 (itempower.transform.position.x, Terrain.activeTerrain.SampleHeight (itempower.transform.position), itempower.transform.position.z);	//set obj y on terrain
			}
		}

	}

	/// <summary>
	/// Lays items out on a cross at distance a. With quantity 9, d is 2: item 0 sits at the centre,
	/// 1 and 2 at +a on x, 3 and 4 at -a on x, 5 and 6 at +a on z, and 7 and 8 at -a on z. Items
	/// past 4d keep the previous offset.
	/// </summary>
	void backup()
	{
		float a = calculation ();
		int d = ((int)(quantity-1)/4);
		for (int i = 0; i <quantity; i++) {
			
			Debug.Log ("x = " + x + "  z= " + z + " i= " + i+ " a= " + d*i);
			if (i == 0) {
				x = 0;
				z = 0;
				Debug.Log ("1");
			}




			if (i > 0 && i <=d) {
				x = 1*a;
				z = 0;
				Debug.Log ("2");
			}
			if (i > d && i <= d*2) {
				x = -1*a;
				z = 0;
				Debug.Log ("3");
			}	
			if (i > d*2 && i <= d*3) {
				z = 1*a;
				x = 0;
				Debug.Log ("4");
			}
			if (i > d*3 && i <= d*4) {
				z = -1*a;
				x = 0;
				Debug.Log ("5");
			}
			Spawn ();	
		}
	}
}
