/*
 * On start, spawns one random prefab from powerups as a child at this object's position and
 * rotation. It then schedules this object, child included, for destruction after 60 seconds.
 */
using UnityEngine;

namespace CompleteProject
{
	public class SpawnPowerupsOnKill : MonoBehaviour {

		public GameObject[] powerups;
		EnemyHealth scriptHealth;

		void Start () {
			SpawnPower ();
		}

		public void SpawnPower()
		{
			// The integer overload excludes the upper bound, so the index runs 0 to Length - 1.
			int index = Random.Range (0, powerups.Length);
			GameObject itempower  = Instantiate(powerups[index], transform.position, transform.rotation); 
			itempower.transform.parent = transform;
			Destroy (gameObject ,60);
		}

		// Update is called once per frame
		void Update () {

		}
	}
}
