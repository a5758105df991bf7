using System;
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
	/// <summary>
	/// Equips guns from weaponTypeOb, applies saved upgrades, fires shells or raycasts and shows
	/// ammo. Ammo, bulletText, audioShoot and weapons are all indexed by weapon type.
	/// </summary>
	public class PlayerShooting : MonoBehaviour
	{
        public bool AutoShootEnable;

		/// <summary>
		/// Working copy of Ammo for the current weapon type. FireWeapons reloads it; FireBullets and
		/// a hit in Shoot write it back.
		/// </summary>
		public int bullets;
        public int[] Ammo; 

        public Text[] bulletText;

		public Rigidbody[] m_Shell;                    // Prefab of the shell.
		public Transform m_FireTransform;               // Where the bazooka shells are spawned.

		[Serializable]
		public class WeaponsTypeT
		{
			public Gun[] Guns;
		}

		[Serializable]
		public class Gun
		{
            // V2.3 Variable declarations

            public GameObject Gun_Prefab;                  // Reference to Gun Prefab Game Object
            public Transform[] FireTransform_G;
            public Rigidbody Shell_m_Bullet;              // Reference to the shell to spawn

            public string Gun_Key;                        // Key to get data from Save and Load System
            public string Gun_Name;                        // Name of Gun
            public bool UnlockedState;                    // Player Unlocked Gun ?
            public string UnlockStateHash1;                // Hash to decod encod storage memory
            public string UnlockStateHash2;                // Hash to decod encod storage memory

            public string GetgunHasha;                    // Key a to load the selected gun
            public string GetgunHashb;                    // Key b to load the selected gun
        }

		public WeaponsTypeT[] weaponTypeOb;
		public int selectedWapon;
		public int selectedGun;

		public int PreviousselectedWapon;
		public int PreviousselectedGun;


		float timer;                                    // A timer to determine when to fire.
		Ray shootRay;                                   // A ray from the gun end forwards.
		RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
		int shootableMask;                              // A layer mask so the raycast only hits things on the shootable layer.
		ParticleSystem gunParticles;                    // Reference to the particle system.
		LineRenderer gunLine;                           // Reference to the line renderer.
		AudioSource gunAudio;                           // Reference to the audio source.
		Light gunLight;                                 // Reference to the light component.

		public float range = 100f;                      // The distance the gun can fire.
		public WeaponObject[] weapons;
		public int currentWeapon;

		public float currentRange;
		public float currentRate;
		public int currentDamage;

		public int WeaponType;
		private float Currentupgrade;

		public int NoooBulletsinOneRound;    // How many bullets will shoot in a round

		public AudioClip[] audioShoot;

		float effectsDisplayTime = 0.2f;                // The proportion of the timeBetweenBullets that the effects will display for.
		float bulletFireTime;
		/// <summary>
		/// Shells fired in the current round. Update resets it to 0 once it reaches
		/// BulletsPerRound.
		/// </summary>
		int shots = 1;                                  // Counting the number of bullets fired 
		public float timeBetweenRounds = 0.5f;          // Time between each shooting round

		float currentroundtime;

		/// V2.2 Changes

		Transform Target;                                       // V2.2 target the grenade is thrown at.
		ShellExplosionPlayer scriptplayerbullet;                // V2.2 to set the damage of bullet explosion
		throwgranade scriptGranade;                             // V2.2 to throw the grenade at the target

		public float m_MinLaunchForce = 15f;            // V2.2 The force given to the shell if the fire button is not held.
		public float m_MaxLaunchForce = 70f;            // V2.2 The force given to the shell if the fire button is held for the max charge time.

		ClickToMove Click_Script;                       // To set the invisible Collider Circle around player

		public SphereCollider player_collider;

		ManageGame scriptmanager;                       // Script of Game Manager
		bool WantedGunUnlockState;                  // Saves the State of Gun which is selected

        void Awake ()
		{
			shootableMask = LayerMask.GetMask ("Shootable");
			gunParticles = GetComponent<ParticleSystem> ();
			gunLine = GetComponent<LineRenderer> ();
			gunAudio = GetComponent<AudioSource> ();
			gunLight = GetComponent<Light> ();

			Click_Script = GetComponentInParent<ClickToMove> ();

			player_collider = GetComponentInChildren<SphereCollider> ();

            // Needs a scene object named "Gamemanager" with a ManageGame component, or the lookup
            // throws.
            scriptmanager = GameObject.Find ("Gamemanager").GetComponent<ManageGame>();

		}

        void Start()
		{
			LoadGunType (true, true);
			// Equips the gun that LoadGunType selected.
			ActivateGun (selectedWapon, selectedGun, false);

            if (AutoShootEnable) {
				player_collider.enabled = true;
            }

			// Trigger radius grows with range, e.g. currentRange 50 gives 15.
			player_collider.radius = currentRange/5 + 5f;
        }




		/// <summary>
		/// With select, only the gun whose Gun_Key matches the saved key stays active. If none
		/// matches, every gun is hidden and selectedWapon and selectedGun keep their old values.
		/// </summary>
		public void LoadGunType(bool select, bool unlock)
		{
			bool temp_unlock;

			for (int i = 0; i < weaponTypeOb.Length; i++)
			{
				for (int j = 0; j < weaponTypeOb[i].Guns.Length; j++)   // Guns of respective weapons
				{
					if (unlock)
					{
						temp_unlock = SaveGame.get_gun_state (weaponTypeOb [i].Guns [j].Gun_Key, weaponTypeOb [i].Guns [j].UnlockStateHash1, weaponTypeOb [i].Guns [j].UnlockStateHash2);

						if (temp_unlock) {
							weaponTypeOb [i].Guns [j].UnlockedState = temp_unlock;
							Debug.Log ("Weapon Type -- " + i + "   Gun Type -- " + j + " Unlocked");
						} else {
							weaponTypeOb [i].Guns [j].UnlockedState = temp_unlock;
							Debug.Log ("Weapon Type -- " + i + "   Gun Type -- " + j + " Locked");
						}
					}

					if (select)
					{
						string temp_gun;
						temp_gun = SaveGame.get_gun (weaponTypeOb [i].Guns [j].GetgunHasha, weaponTypeOb [i].Guns [j].GetgunHashb);

						if (temp_gun == weaponTypeOb [i].Guns [j].Gun_Key)
						{
							selectedWapon = i;
							selectedGun = j;

							WeaponType = i;
							weaponTypeOb [i].Guns [j].Gun_Prefab.SetActive (true);

							Debug.Log ("Selected Gun = " + weaponTypeOb [i].Guns [j].Gun_Name + "  ,  Weapon Type -- " + i + "   Gun Type -- " + j);
						} else {
							weaponTypeOb [i].Guns [j].Gun_Prefab.SetActive (false);

							Debug.Log ("Selected Gun = None");
						}
					}
				}
			}
		}

		public bool CheckGunUnlock(int WantedWeaponType, int WantedGun)
		{
			if (weaponTypeOb [WantedWeaponType].Guns [WantedGun].UnlockedState) {
				return true;
			} else {
				// A locked gun is reported to the player through the manager as well as returning
				// false.
				scriptmanager.ErrorWeaponLocked ();
				return false;
			}
		}

		public void ActivateGun(int weaponTypeData, int GunTypeData, bool tempEnable)
		{
			WantedGunUnlockState = CheckGunUnlock (weaponTypeData, GunTypeData);

			if (WantedGunUnlockState) {

				// Now its ready to be equiped immediately !!
			
				SaveGame.set_gun (weaponTypeOb [weaponTypeData].Guns [GunTypeData].Gun_Key, weaponTypeOb [weaponTypeData].Guns [GunTypeData].GetgunHasha, weaponTypeOb [weaponTypeData].Guns [GunTypeData].GetgunHashb);   // Equip gun Save 

				// Hides the guns of the type last equipped here. A tempEnable of a locked gun
				// changes selectedWapon but not the visible prefab, so selectedWapon may differ.
				for (int i = 0; i < weaponTypeOb [PreviousselectedWapon].Guns.Length; i++) {
					weaponTypeOb [PreviousselectedWapon].Guns [i].Gun_Prefab.SetActive (false);
                
					Debug.Log ("Disabled           ;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;; " + PreviousselectedWapon + " And " + i );
				}

				weaponTypeOb [weaponTypeData].Guns [GunTypeData].Gun_Prefab.SetActive (true);
                
				Debug.Log ("Enabled            ;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;; " + weaponTypeData + " And " + GunTypeData);

				selectedWapon = weaponTypeData;
				selectedGun = GunTypeData;
				PreviousselectedWapon = weaponTypeData;

				WeaponType = weaponTypeData;
				currentWeapon = weaponTypeData;

				LoadWeapon();
				}

			// Applies the stats even to a locked gun, without saving it or changing the visible
			// prefab. For an unlocked gun LoadWeapon runs twice.
			if (tempEnable) {
				selectedWapon = weaponTypeData;
				selectedGun = GunTypeData;

				WeaponType = weaponTypeData;
				currentWeapon = weaponTypeData;

				LoadWeapon();
			}
        }

		// Shooting System For Diff Gun Prefabs  :  For V.2.3

		public void FireBulletsFromGun()
		{          int WeaponTypeG_Length = weaponTypeOb[WeaponType].Guns[selectedGun].FireTransform_G.Length;

			// Index 2 is the bazooka. Every other type fires one shell per FireTransform_G entry.
			if (WeaponType != 2)    // other Guns than BAzooka
			{
				for (int i = 0; i < WeaponTypeG_Length; i++)         // For number of Firing Positions
				{
					// Create an instance of the shell and store a reference to it's rigidbody.
					Rigidbody shellInstance =
						Instantiate(weaponTypeOb[WeaponType].Guns[selectedGun].Shell_m_Bullet,
						weaponTypeOb[WeaponType].Guns[selectedGun].FireTransform_G[i].position,
						weaponTypeOb[WeaponType].Guns[selectedGun].FireTransform_G[i].rotation);


					// V2.2
					scriptplayerbullet = shellInstance.transform.GetComponent<ShellExplosionPlayer>();
					// The shell prefab must carry ShellExplosionPlayer, since the result is used
					// without a check.
					scriptplayerbullet.currentDamage = currentDamage;
					// V2.2

					// Set the shell's velocity to the launch force in the fire position's forward direction.
					shellInstance.velocity = m_MinLaunchForce * weaponTypeOb[WeaponType].Guns[selectedGun].FireTransform_G[i].forward;
				}
			} 

			else  // Bazooka
			{
				// The bazooka uses m_Shell[2] and m_FireTransform, not the gun's own shell and
				// fire transforms.
				Rigidbody shellInstance =
					Instantiate(m_Shell[2],
						m_FireTransform.position,
						m_FireTransform.rotation);

				// V2.2
				scriptplayerbullet = shellInstance.transform.GetComponent<ShellExplosionPlayer>();
                scriptplayerbullet.currentDamage = currentDamage;
				// V2.2

                scriptGranade = shellInstance.transform.GetComponent<throwgranade>();
				// Target is whatever was last passed to FireWeapons.
				scriptGranade.GranadeThrow(Target);

            }
            
            Debug.Log("Weapon Type = " + WeaponType);
			Debug.Log("Selected weapon = " + selectedGun);
			Debug.Log("Weapon name = " + weaponTypeOb[WeaponType].Guns[selectedGun].Gun_Name);

		}


		/// <summary>
		/// Upgrade values are offset before use. A range upgrade of 25 with weapon range 10 gives
		/// currentRange 14. A rate upgrade of 7.2 gives currentroundtime 0.2, so a RoundTime of 1
		/// gives 0.8 between rounds.
		/// </summary>
		private void LoadWeapon ()
		{
            int curLevel = SaveGame.loadlevelupgrades ("Range");
            Currentupgrade = SaveGame.upgradecurrentvalue (curLevel, "Range");
            currentRange = Currentupgrade - 21 + weapons[currentWeapon].range;

            int curLevel2 = SaveGame.loadlevelupgrades ("Rate");
            Currentupgrade = SaveGame.upgradecurrentvalue (curLevel2, "Rate");
            currentroundtime = Currentupgrade - 7;
			timeBetweenRounds = weapons[currentWeapon].RoundTime - currentroundtime;

            currentRate = weapons[currentWeapon].fireRate - currentroundtime;

            int curLevel3 = SaveGame.loadlevelupgrades ("Damage");
            Currentupgrade = SaveGame.upgradecurrentvalue (curLevel3, "Damage");
            // The cast truncates the upgrade, e.g. 3.9 becomes 3 before the weapon damage is
            // added.
            currentDamage = (int)Currentupgrade + weapons[currentWeapon].damage;

			// Kept so Update can restore the short between-shell interval inside a round.
			bulletFireTime = currentRate;

			// V2.2

            Update_Bullet_Launch_Force();     // V2.6
        }

        /// <summary>
        /// Repeats LoadWeapon's calculations so upgrades bought mid-game take effect on the current
        /// weapon.
        /// </summary>
        public void UpgradeSkillSet2()
        {
            int curLevel = SaveGame.loadlevelupgrades("Range");
            Currentupgrade = SaveGame.upgradecurrentvalue(curLevel, "Range");
            currentRange = Currentupgrade - 21 + weapons[currentWeapon].range;

            int curLevel2 = SaveGame.loadlevelupgrades("Rate");
            Currentupgrade = SaveGame.upgradecurrentvalue(curLevel2, "Rate");
            currentroundtime = Currentupgrade - 7;
            currentRate = weapons[currentWeapon].fireRate - currentroundtime;

            int curLevel3 = SaveGame.loadlevelupgrades("Damage");
            Currentupgrade = SaveGame.upgradecurrentvalue(curLevel3, "Damage");
            currentDamage = (int)Currentupgrade + weapons[currentWeapon].damage;



            bulletFireTime = currentRate;

            timeBetweenRounds = weapons[currentWeapon].RoundTime - currentroundtime;

            // V2.2 changes

            Update_Bullet_Launch_Force();     // V2.6


            Debug.Log("Upgraded Values /////////////////////////////////////////////////////////////////////////////");
        }

        void Update ()
		{
			timer += Time.deltaTime;

			// Shells after the first in a round use the short interval. Otherwise the round
			// restarts and waits the longer round time.
			if (shots < weapons[WeaponType].BulletsPerRound && shots > 0) {

				currentRate = bulletFireTime;
			} else {
				shots = 0;

				currentRate = weapons[WeaponType].RoundTime - currentroundtime;
			}

			// Effects are hidden after 20% of the interval, e.g. 0.5 s gives 0.1 s.
			if(timer >= currentRate * effectsDisplayTime)
			{
				DisableEffects ();
			}
		}


		public void DisableEffects ()
		{
			// Disable the line renderer and the light.
			gunLine.enabled = false;
			gunLight.enabled = false;
		}

		public void EnableEffects ()
		{
			// Enable the line renderer and the light.
			gunLine.enabled = true;
			gunLight.enabled = true;
		}


		public void Shoot (Vector3 shootDir) {
			
			// Reset the timer.
			timer = 0f;
			// With no bullets the ray is still cast and the line end still set, but no sound,
			// light or particles start.
			if (bullets >= 1) {
				// Play the gun shot audioclip.
				gunAudio.Play ();

				// Enable the lights.
				gunLight.enabled = true;

				// Stop the particles from playing if they were, then start the particles.
				gunParticles.Stop ();
				gunParticles.Play ();

				// Enable the line renderer and set it's first position to be the end of the gun.
				gunLine.enabled = true;
				gunLine.SetPosition (0, transform.position);
			}

			// Set the shootRay so that it starts at the end of the gun and points forward from the barrel.
			shootRay.origin = transform.position;
			shootRay.direction = shootDir;

			// Perform the raycast against gameobjects on the shootable layer and if it hits something...
			if (Physics.Raycast (shootRay, out shootHit, currentRange, shootableMask)) {
				// Try and find an EnemyHealth script on the gameobject hit.
				EnemyHealth enemyHealth = shootHit.collider.GetComponent<EnemyHealth> ();

				// If the EnemyHealth component exist...
				if (enemyHealth != null && bullets >= 1) {
					// ... the enemy should take damage.
					enemyHealth.TakeDamage (currentDamage, shootHit.point);
					// Only a hit on an EnemyHealth spends a bullet here.
					bullets = bullets - 1;
					bulletText [WeaponType].text = bullets.ToString ();
					Ammo [WeaponType] = bullets;
                    
                }

				// Set the second position of the line renderer to the point the raycast hit.
				gunLine.SetPosition (1, shootHit.point);
			} else {
				// On a miss the line is drawn out to full range.
				gunLine.SetPosition (1, (shootRay.origin + shootRay.direction * currentRange));
			}
		}

		/// <summary>
		/// Plays this weapon type's clip, spawns the shells, then stores the reduced count in Ammo.
		/// </summary>
		public void FireBullets()
		{
			{
				shots = shots + 1;
				timer = 0f;

				// Reset the timer.
				gunAudio.clip = audioShoot [WeaponType];
				gunAudio.Play ();
				FireBulletsFromGun();

				bullets = bullets - 1;
				bulletText [WeaponType].text = bullets.ToString ();
				Ammo[WeaponType]= bullets;
			}
		}

		public void FireWeapons(Transform Enemy)
		{
			Target = Enemy;     // V2.2 Target for the grenade throw

			// bullets is shared across weapon types, so it is reloaded from this type's Ammo
			// before firing.
			bullets = Ammo [WeaponType];
			FireBullets ();     // bullets per Round
		}

		public void SetWeapon(int ValueW)
		{
			ActivateGun (ValueW , 0, false);
		}

		// V2.0 changes
		public void RefreshBullets()
		{
			// bulletText and Ammo need at least weapons.Length entries.
			for (int i = 0; i < weapons.Length; i++) {
				bulletText[i].text = Ammo[i].ToString();
			}

		}

		public void Addbullets(int Index, int value)
		{
			Ammo [Index] = Ammo [Index] + value;
			RefreshBullets ();
		}

		/// <summary>
		/// Faster rates give more force, e.g. currentRate 0.3 gives 70 - 30 = 40.
		/// </summary>
		public void Update_Bullet_Launch_Force ()
		{
			m_MinLaunchForce = m_MaxLaunchForce - currentRate * 100;
		}
        /// <summary>
        /// Each enemy entering the trigger becomes the target and steps the trigger radius down
        /// from the range radius to 5, then to 0.1.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Enemy")
            {
                Click_Script.targetedEnemy = other.transform;
                Click_Script.ObjtargetedEnemy = Click_Script.targetedEnemy.gameObject;
                Click_Script.shootnow = true;
                // Tested before the range check, so a radius just set to 5 stays 5 until the next
                // enemy enters.
                if (player_collider.radius == 5f)
                {
                    player_collider.radius = 0.1f;
                }

                // Matches only while currentRange equals the value used when the radius was set.
                if (player_collider.radius == currentRange / 5 + 5f)
                {
                    player_collider.radius = 5f;
                }
            }
        }
    }
}
