/*
 * Spawns railgun blast visuals at this object and hit effects wherever a forward ray strikes
 * colliders. FireRailgunBlast raises a shot counter, places one to three blast prefabs along the
 * forward axis depending on that counter, then casts a 1000-unit ray and hands each hit point to
 * SpawnHitExplosion. Start must run first, since both methods use the transform it caches.
 */
using UnityEngine;

public class RWSP_RailgunBoltSpawner : MonoBehaviour 
{
	private Transform myTransform;
	public GameObject RailgunBlastPrefab;
	public GameObject RailgunHitPrefab;
	
	/// <summary>
	/// Raised before each shot, so with the default 1 the first call counts 2 and spawns two
	/// blasts, and every later call spawns three.
	/// </summary>
	public int NumberOfRailgunBlasts = 1;
		
	void Start () 
	{
		myTransform = gameObject.transform;
	}
	
	public void FireRailgunBlast(Vector3 targetPosition)
	{
		NumberOfRailgunBlasts += 1;
		
		Vector3 blastPosition =  myTransform.position;
		
		GameObject newRailgunBlast1;
		newRailgunBlast1 = 
			Instantiate(RailgunBlastPrefab, blastPosition, myTransform.rotation);
		
		newRailgunBlast1.name = "RailgunBlast_" + NumberOfRailgunBlasts;
		
		if(NumberOfRailgunBlasts > 1)
		{
			//POSITION SLIGHTLY AHEAD BY 25 (FIRST MEASUREMENT)
			blastPosition += myTransform.forward * 25;
			GameObject newRailgunBlast2;
			newRailgunBlast2 = 
				Instantiate(RailgunBlastPrefab, blastPosition, myTransform.rotation);
			
			newRailgunBlast2.name = "RailgunBlast2_" + NumberOfRailgunBlasts;
		}
		if(NumberOfRailgunBlasts > 2)
		{
			//POSITION SLIGHTLY AHEAD BY 50 (SECOND MEASUREMENT)
			blastPosition += myTransform.forward * 50;
			GameObject newRailgunBlast3;
			newRailgunBlast3 = 
				Instantiate(RailgunBlastPrefab, blastPosition, myTransform.rotation);
			
			newRailgunBlast3.name = "RailgunBlast3_" + NumberOfRailgunBlasts;
		}
		
		RaycastHit[] hits;
		//SHOOT RAY
		hits = Physics.RaycastAll(transform.position, transform.forward, 1000);
		int i = 0;
		if(hits.Length > 0)
		{
			RaycastHit hit = hits[i];
			Vector3 hitPoint = Vector3.zero;
			for(i = 0; i < hits.Length; i++)
			{
				hit = hits[i];
				hitPoint = hit.point;
				SpawnHitExplosion(hitPoint);
			}
		}
	}
	private void SpawnHitExplosion(Vector3 position)
	{
		// With no hit prefab assigned, hits spawn nothing.
		if(RailgunHitPrefab != null)
		{
			GameObject newRailgunHitExplosion;
			newRailgunHitExplosion = 
				Instantiate(RailgunHitPrefab, 
				position, 
				myTransform.rotation);
			
			newRailgunHitExplosion.name = "RailgunBlastHit";
		}
	}

	void Update () 
	{
		
	}
}
