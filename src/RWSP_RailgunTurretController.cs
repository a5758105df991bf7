using UnityEngine;

/// <summary>
/// Railgun turret. It faces CurrentTargetTransform and fires its bolt spawner once per reload:
/// after each shot the barrel changes for ChangeBarrelTime seconds, then the reload fills to 100
/// at BarrelReloadSpeed per second. RWSP_RailgunLevelMngr sets the level values and calls
/// UpdateRailgunLevel.
/// </summary>
public class RWSP_RailgunTurretController : MonoBehaviour
{
	public RWSP_RailgunLevelMngr LevelManager;
	public Transform CurrentTargetTransform;

	public int Level = 1;
	public float BarrelReloadSpeed = 25.0f;
	public float ChangeBarrelTime = 0.25f;
	public Color CurrentLevelColor;
	public Material CurrentLevelMaterial;
	public GameObject CurrentRailgunBlastPrefab;
	public GameObject CurrentRailgunHitPrefab;

	public Renderer[] LevelRenderers;
	public Light LevelLight;

	public float ReloadProgress;
	private float barrelTimer;
	private RWSP_RailgunBoltSpawner boltSpawner;

	void Awake()
	{
		LevelManager = GetComponent<RWSP_RailgunLevelMngr>();
		boltSpawner = GetComponentInChildren<RWSP_RailgunBoltSpawner>();
	}

	/// <summary>
	/// Hands the level's prefabs to the bolt spawner and shows the level's material and colour.
	/// </summary>
	public void UpdateRailgunLevel()
	{
		boltSpawner.RailgunBlastPrefab = CurrentRailgunBlastPrefab;
		boltSpawner.RailgunHitPrefab = CurrentRailgunHitPrefab;
		for (int i = 0; i < LevelRenderers.Length; i++)
		{
			LevelRenderers[i].sharedMaterial = CurrentLevelMaterial;
		}
		if (LevelLight != null)
		{
			LevelLight.color = CurrentLevelColor;
		}
	}

	void Update()
	{
		if (CurrentTargetTransform == null)
		{
			return;
		}

		transform.LookAt(CurrentTargetTransform);
		boltSpawner.transform.LookAt(CurrentTargetTransform);

		if (barrelTimer < ChangeBarrelTime)
		{
			barrelTimer += Time.deltaTime;
			return;
		}

		ReloadProgress += BarrelReloadSpeed * Time.deltaTime;
		if (ReloadProgress >= 100f)
		{
			ReloadProgress = 0f;
			barrelTimer = 0f;
			boltSpawner.FireRailgunBlast(CurrentTargetTransform.position);
		}
	}
}
