/*
 * Tests for the mission's combat, run against the game's own scripts inside the host engine. Each
 * test builds or loads a mission, sometimes adds objects through EngineHost.Build, drives frames
 * with Step, RunFrames or RunSeconds, and then checks ammo, health, saved gun choice, the enemy
 * pools or the spawn limits. Static game state such as SaveGame entries and ScoreManager.score is
 * shared, so a test sets what it reads before it acts. Positions and counts checked after a run of
 * frames rely on the enemy's NavMeshAgent being switched off where the test needs a still target.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CombatTests : GameTest
{
    /// <summary>A mission with the spawn timer stopped, and one pooled enemy placed by the test.</summary>
    static (Scenes.MissionScene s, GameObject enemy) MissionWithEnemy(Vector3 at, bool shooter = false)
    {
        var s = QuietMission();
        var enemy = (shooter ? s.Enemies.ListenemyShoot : s.Enemies.ListenemyWalk)[0];
        enemy.transform.position = at;
        enemy.SetActive(true);
        // One frame after activation, so the enemy's scripts have run at its new position before
        // the test acts.
        EngineHost.Step();
        return (s, enemy);
    }

    /// <summary>
    /// Spawned prefabs carry the "(Clone)" suffix that Unity's Instantiate adds, and FirstOrDefault
    /// gives null when no such object exists yet.
    /// </summary>
    static GameObject Clone(string name) => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name + "(Clone)");

    [Fact]
    public void GroundClickWalksAndEnemyClickChasesAndShoots()
    {
        var (s, enemy) = MissionWithEnemy(new Vector3(0, 0, 30));
        s.Health.Immortal = true;
        // With the agent off, nothing moves the enemy, so distances and hits are measured against
        // a fixed point.
        enemy.GetComponent<NavMeshAgent>().enabled = false;
        ClickAt(new Vector3(6, 0, 6));
        EngineHost.RunSeconds(2f);
        Assert.True(Vector3.Distance(s.Player.transform.position, new Vector3(6, 0, 6)) < 0.1f);

        var health = enemy.GetComponent<EnemyHealth>();
        ClickAt(enemy.transform.position + Vector3.up);
        // Steps until weapon 0's ammo drops below its starting 60, that is, until the first shot.
        // The 600-frame cap ends the loop if no shot is ever fired, and the asserts below then
        // fail instead of hanging.
        for (int i = 0; i < 600 && s.Shooting.Ammo[0] == 60; i++) EngineHost.Step();
        // The player must have stopped within firing range; the 0.2 margin allows for the last
        // frame's step past the range edge.
        Assert.True(Vector3.Distance(s.Player.transform.position, enemy.transform.position) <= s.Shooting.currentRange + 0.2f);
        Assert.Equal("59", s.AmmoTexts[0].text);
        Assert.NotNull(Clone("Bullet"));
        EngineHost.RunSeconds(0.8f);
        // The bullet needs frames to reach the enemy. The assertion takes 30 as the enemy's
        // starting health, so one hit leaves 30 minus currentDamage.
        Assert.Equal(30 - s.Shooting.currentDamage, health.currentHealth);
    }

    [Fact]
    public void BazookaThrowsAGrenadeAtTheTarget()
    {
        var (s, enemy) = MissionWithEnemy(new Vector3(0, 0, 10));
        enemy.GetComponent<NavMeshAgent>().enabled = false;
        // The bazooka, slot 2, must be marked unlocked in the save data and LoadGunType run again
        // before SetWeapon(2) shows it.
        SaveGame.set_gun_state(Scenes.GunKeys[2], Scenes.GunStatePair1, Scenes.GunStatePair2);
        s.Shooting.LoadGunType(false, true);
        s.Shooting.SetWeapon(2);
        Assert.True(s.Guns[2].activeSelf && !s.Guns[0].activeSelf);
        s.Shooting.FireWeapons(enemy.transform);
        var grenade = Clone("Grenade").GetComponent<Rigidbody>();
        var toEnemy = enemy.transform.position - grenade.transform.position;
        // The expected direction drops its height, so the grenade's velocity must point at the
        // enemy in the ground plane and also be nearly level to stay within 1 degree.
        Assert.True(Vector3.Angle(grenade.velocity, new Vector3(toEnemy.x, 0, toEnemy.z)) < 1f);
        // One grenade fired from the bazooka's stock leaves 4.
        Assert.Equal(4, s.Shooting.Ammo[2]);
        EngineHost.RunSeconds(1f);
        Assert.True(enemy.GetComponent<EnemyHealth>().currentHealth <= 0);
    }

    [Fact]
    public void EmptyWeaponShowsNoBulletsAndRaycastShotHits()
    {
        var (s, enemy) = MissionWithEnemy(new Vector3(0, 0, 8));
        enemy.GetComponent<NavMeshAgent>().enabled = false;
        s.Shooting.Ammo[0] = 0;
        ClickAt(enemy.transform.position + Vector3.up);
        EngineHost.RunFrames(3);
        Assert.Equal("No Bullets", s.Multiple.LowNotiAnimateText.text);
        // With no ammo, the click only shows the notice and sets no target.
        Assert.Null(s.Click.targetedEnemy);

        s.Shooting.bullets = 5;
        s.Shooting.Shoot((enemy.transform.position + Vector3.up) - s.GunBarrelEnd.transform.position);
        // A shot aimed at the enemy's body hits: health drops by one damage step and bullets go
        // from 5 to 4.
        Assert.Equal((30 - s.Shooting.currentDamage, 4), (enemy.GetComponent<EnemyHealth>().currentHealth, s.Shooting.bullets));
        s.Shooting.Shoot(Vector3.back);
        // A shot straight back hits nothing, and the test expects the bullet count to stay at 4.
        Assert.Equal(4, s.Shooting.bullets);
    }

    [Fact]
    public void JoystickMovesByTheAxes()
    {
        GameObject body = null;
        EngineHost.Build(() => { body = Scenes.Go("Body"); body.AddComponent<Rigidbody>(); body.AddComponent<PlayerJoystick>(); });
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", -0.5f);
        EngineHost.RunSeconds(1f);
        // One second with Vertical 1 and Horizontal -0.5 is expected to move 8 units along z and
        // -4 along x, so both axes scale one speed of 8 per second. The checks compare to one
        // decimal place.
        Assert.Equal(8f, body.transform.position.z, 1);
        Assert.Equal(-4f, body.transform.position.x, 1);
    }

    [Fact]
    public void LockedGunRevertsAndUnlockedGunIsEquippedAndSaved()
    {
        LoadMission();
        // The upgrade levels are saved first and the mission loaded again, so they are read when
        // the scene starts. The test then expects range 17, damage 30 and rate 0.48.
        SaveGame.savelevelupgrades(2, "Range"); SaveGame.savelevelupgrades(1, "Rate"); SaveGame.savelevelupgrades(3, "Damage");
        var s = LoadMission();
        Assert.Equal((17f, 30), (s.Shooting.currentRange, s.Shooting.currentDamage));
        Assert.Equal(0.48f, s.Shooting.currentRate, 4);
        // Weapon 1 is still locked here, so the call falls back to the pistol and saves it as the
        // current gun.
        s.Shooting.ActivateGun(1, 0, false);
        Assert.Equal("Weapon Not Unlocked Reverting To Base Weapon", s.AnimateText.text);
        Assert.True(s.Guns[0].activeSelf && !s.Guns[1].activeSelf);
        Assert.Equal(Scenes.GunKeys[0], SaveGame.get_gun(Scenes.GunKeyPair1, Scenes.GunKeyPair2));

        SaveGame.set_gun_state(Scenes.GunKeys[1], Scenes.GunStatePair1, Scenes.GunStatePair2);
        s.Shooting.LoadGunType(false, true);
        s.Shooting.ActivateGun(1, 0, false);
        Assert.True(s.Guns[1].activeSelf && !s.Guns[0].activeSelf);
        Assert.Equal(Scenes.GunKeys[1], SaveGame.get_gun(Scenes.GunKeyPair1, Scenes.GunKeyPair2));
        // The test expects the rifle's 15 to add to the saved damage upgrade's 15.
        Assert.Equal(15 + 15, s.Shooting.currentDamage);

        // A fresh load checks that the saved gun choice is restored as the active weapon.
        s = LoadMission();
        Assert.True(s.Guns[1].activeSelf && !s.Guns[0].activeSelf && s.Shooting.WeaponType == 1);
        Assert.Equal(Scenes.GunKeys[1], SaveGame.get_gun(Scenes.GunKeyPair1, Scenes.GunKeyPair2));

        // Trying the locked bazooka, then taking the pistol, hides the rifle that was showing.
        s.Shooting.ActivateGun(2, 0, true);
        s.Shooting.ActivateGun(0, 0, false);
        Assert.True(s.Guns[0].activeSelf && !s.Guns[1].activeSelf && !s.Guns[2].activeSelf);
    }

    [Fact]
    public void WeaponButtonBuysWithTheScoreOrPlaysItsSound()
    {
        var s = LoadMission();
        WeaponButton button = null;
        EngineHost.Build(() =>
        {
            var g = Scenes.Go("RifleButton");
            button = g.AddComponent<WeaponButton>();
            Scenes.Src(g, Scenes.Clip("denied"));
            button.playerShotting = s.Shooting; button.weaponNumber = 1;
            button.name = Scenes.Txt("Name", g.transform); button.cost = Scenes.Txt("Cost", g.transform); button.description = Scenes.Txt("About", g.transform);
        });
        EngineHost.Step();
        Assert.Equal(("Rifle", "Rs. 500"), (button.name.text, button.cost.text));
        CompleteProject.ScoreManager.score = 100;
        button.OnClick();
        // A score of 100 is below the rifle's cost of 500, so the click only plays the denied
        // sound and keeps weapon 0.
        Assert.Equal((1, 0), (button.GetComponent<AudioSource>().PlayCount, s.Shooting.currentWeapon));
        CompleteProject.ScoreManager.score = 600;
        button.OnClick();
        // With a score of 600, buying costs 500 and leaves 100. The rifle is then equipped, with
        // range 16.
        Assert.Equal((100, 1, 1, 16f), (CompleteProject.ScoreManager.score, s.Shooting.currentWeapon, s.Shooting.WeaponType, s.Shooting.currentRange));
    }

    [Fact]
    public void EnemiesSpawnOnTheTimerIntoTheAreaUntilEachLimit()
    {
        var s = LoadMission();
        s.Health.Immortal = true;
        var em = s.Enemies;
        // Pool sizes are fixed by the scene, and every pooled enemy starts inactive.
        Assert.Equal((6, 4, 4), (em.ListenemyWalk.Count, em.ListenemyRun.Count, em.ListenemyShoot.Count));
        Assert.All(em.ListenemyWalk, e => Assert.False(e.activeSelf));
        EngineHost.RunSeconds(3.1f);
        var active = em.ListenemyWalk.Concat(em.ListenemyRun).Concat(em.ListenemyShoot).Where(e => e.activeSelf).ToList();
        // After 3.1 seconds, three enemies are expected up; after 12 more, a fourth, with every
        // spawn limit used up.
        Assert.Equal(3, active.Count);
        EngineHost.RunSeconds(12f);
        Assert.Equal(4, em.ListenemyWalk.Concat(em.ListenemyRun).Concat(em.ListenemyShoot).Count(e => e.activeSelf));
        Assert.Equal((0, 0, 0), (em.SpawnLimitWalk, em.SpawnLimitRun, em.SpawnLimitShoot));
        Assert.True(s.WaypointSets[0].activeSelf && !s.WaypointSets[1].activeSelf);
    }

    [Fact]
    public void PoolGrowsOnlyWhenAllowed()
    {
        var s = LoadMission();
        s.Health.Immortal = true;
        var em = s.Enemies;
        // The scene's pools grow: an area-5 zone spawns its five walkers with all six pooled ones up.
        foreach (var e in em.ListenemyWalk) e.SetActive(true);
        em.changeobjective(5, 1);
        EngineHost.RunSeconds(15.5f);
        Assert.Equal(0, em.SpawnLimitWalk);
        // With the scene's six walkers already active, the five spawns must come from new pool
        // entries: 6 + 5 = 11 active.
        Assert.Equal(11, em.ListenemyWalk.Count(e => e.activeSelf));

        em.willGrow = false;
        // With growth off and every walker busy, the pool has nothing to hand out and gives null.
        Assert.Null(em.Getenemywalk());
        em.willGrow = true;
        Assert.False(em.Getenemywalk().activeSelf);
        // With growth on, the pool adds a 12th walker and returns it inactive.
        Assert.Equal(12, em.ListenemyWalk.Count);

        // A full pool that may not grow waits, without counting, until an enemy is free.
        em.willGrow = false;
        foreach (var e in em.ListenemyWalk) e.SetActive(true);
        em.changeobjective(5, 1);
        EngineHost.RunSeconds(3.5f);
        // While no walker is free, the limit stays at 5. Once one is freed, the next timer tick
        // spawns it and the limit drops to 4.
        Assert.Equal(5, em.SpawnLimitWalk);
        em.ListenemyWalk[0].SetActive(false);
        EngineHost.RunSeconds(3f);
        Assert.Equal(4, em.SpawnLimitWalk);
        Assert.True(em.ListenemyWalk[0].activeSelf);
    }

    [Fact]
    public void ChangeObjectiveSwitchesAreaLevelAndCustomLimits()
    {
        var s = LoadMission();
        ChangeObjective zone = null;
        EngineHost.Build(() =>
        {
            var g = Scenes.Go("AreaTwo", new Vector3(0, 0, 12));
            Scenes.Collider<SphereCollider>(g, true, 1f);
            zone = g.AddComponent<ChangeObjective>();
            zone.Manager = s.EnemyManagerObject; zone.objective = 2; zone.Enemy_level = 3;
        });
        EngineHost.Step();
        s.Player.transform.position = new Vector3(0, 0, 12);
        EngineHost.RunFrames(3);
        Assert.Equal((2, 3), (s.Enemies.ObjectiveIndex, s.Enemies.Level));
        Assert.True(s.WaypointSets[2].activeSelf && !s.WaypointSets[0].activeSelf);
        Assert.Equal((3, 2, 1), (s.Enemies.SpawnLimitWalk, s.Enemies.SpawnLimitRun, s.Enemies.SpawnLimitShoot));
        // Unity's overloaded == reports a destroyed object as null, so the zone is expected to
        // destroy itself once it fires.
        Assert.True(zone == null);

        var timer = s.Gamemanager.GetComponent<ChangeObjective>();
        // These fields take the place of the values the timer would carry in the scene;
        // On_Timer_End applies them to the enemy manager.
        timer.A = 4; timer.B = 0; timer.C = 2; timer.objective = 6; timer.Enemy_level = 2; timer.Spawn_Time = 1;
        timer.waypointslive = s.WaypointSets[5];
        timer.On_Timer_End();
        Assert.Equal((6, 2, 1f), (s.Enemies.ObjectiveIndex, s.Enemies.Level, s.Enemies.spawnTime));
        Assert.Equal((4, 0, 2), (s.Enemies.SpawnLimitWalk, s.Enemies.SpawnLimitRun, s.Enemies.SpawnLimitShoot));
        // The custom spawn area is taken from the waypoint set given to the timer.
        Assert.Equal(s.WaypointSets[5].GetComponent<Waypoints>().wayPointsall[1], s.Enemies.SpawnAreaCustom[1]);
        EngineHost.RunSeconds(1.05f);
        var spawned = s.Enemies.ListenemyWalk.First(e => e.activeSelf);
        // With a spawn time of 1, a walker appears within 1.05 seconds, placed within 0.5 of one
        // of the custom spawn points.
        Assert.Contains(s.Enemies.SpawnAreaCustom, t => Vector3.Distance(t.position, spawned.transform.position) < 0.5f);
    }
}
