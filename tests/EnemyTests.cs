/*
 * Checks enemy behaviour in a mission with the spawn timer stopped and the player immortal. It
 * covers the patrol, chase and alert states of StatePatternEnemy, the offscreen health arrow,
 * melee and shell damage, both EnemyMovement scripts, death with drops and saved stats, souls and
 * powerups. Place positions, turns and activates a pooled enemy, so each test controls exactly
 * which enemies act and where. Tests read state fields directly and compare state objects by
 * reference.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Only enemies a test places will act, and the player cannot die unless a test clears
    /// Immortal.
    /// </summary>
    static Scenes.MissionScene Quiet() => QuietMission(immortal: true);

    /// <summary>
    /// Position and yaw are set before SetActive, so the enemy's first active frame already sees
    /// its final pose.
    /// </summary>
    static GameObject Place(GameObject enemy, Vector3 at, float facing = 0)
    {
        enemy.transform.position = at;
        enemy.transform.rotation = Quaternion.Euler(0, facing, 0);
        enemy.SetActive(true);
        return enemy;
    }

    [Fact]
    public void PatrolSeeChaseSearchAndPatrolAgain()
    {
        var s = Quiet();
        var enemy = Place(s.Enemies.ListenemyWalk[0], new Vector3(30, 0, 30));
        var ai = enemy.GetComponent<StatePatternEnemy>();
        // The player is far from the enemy, so it should only patrol.
        s.Player.transform.position = new Vector3(-60, 0, -60);
        EngineHost.RunSeconds(1f);
        Assert.Same(ai.patrolState, ai.currentState);
        // The flag colour marks the state: green for patrol, red for chase, yellow for alert.
        Assert.Equal(Color.green, ai.meshRendererFlag.material.color);
        // While patrolling, the agent heads for the waypoint at index i.
        Assert.Equal(ai.wayPoints[ai.i].position, enemy.GetComponent<NavMeshAgent>().destination);

        // Ten units straight ahead of the enemy puts the player in front of it; two frames switch
        // it to chase, and the colour follows one step later.
        s.Player.transform.position = enemy.transform.position + enemy.transform.forward * 10;
        EngineHost.RunFrames(2);
        Assert.Same(ai.chaseState, ai.currentState);
        EngineHost.Step();
        Assert.Equal(Color.red, ai.meshRendererFlag.material.color);

        // Moving the player 60 units sideways loses it, and the enemy drops to alert.
        s.Player.transform.position = enemy.transform.position + new Vector3(60, 0, 0);
        EngineHost.RunFrames(2);
        Assert.Same(ai.alertState, ai.currentState);
        var facing = enemy.transform.forward;
        EngineHost.RunSeconds(1f);
        // While alert, the enemy turns more than 60 degrees within a second.
        Assert.True(Vector3.Angle(facing, enemy.transform.forward) > 60);
        Assert.Equal(Color.yellow, ai.meshRendererFlag.material.color);
        // After 3.2 s more, alert gives up and returns to patrol, with playerLost set and the last
        // location equal to the player's position.
        EngineHost.RunSeconds(3.2f);
        Assert.Same(ai.patrolState, ai.currentState);
        Assert.True(ai.playerLost);
        Assert.Equal(s.Player.transform.position, ai.playerLastLocation);
    }

    [Fact]
    public void ANonWalkerReachingThePlayersLastLocationTurnsBackAndSearches()
    {
        var s = Quiet();
        s.Player.transform.position = new Vector3(-60, 0, -60);
        var ai = s.Enemies.ListenemyWalk[0].GetComponent<StatePatternEnemy>();
        // With Walker off, the enemy is given a last known location 4 units ahead of where it is
        // placed.
        ai.Walker = false;
        ai.playerLastLocation = new Vector3(20, 0.5f, 24);
        Place(ai.gameObject, new Vector3(20, 0, 20));
        EngineHost.RunSeconds(2f);
        Assert.Same(ai.alertState, ai.currentState);
        // After reaching that point, the enemy is in alert with Origin set to it.
        Assert.Equal(ai.Origin, ai.playerLastLocation);
    }

    [Fact]
    public void AnEnemyBehindTheCameraGetsItsArrowOnItsOwnSide()
    {
        var s = Quiet();
        var enemy = s.Enemies.ListenemyWalk[0];
        // displayOffscreen enables the arrow for this enemy.
        enemy.GetComponent<EnemyHealthSlider>().displayOffscreen = true;
        var cam = Camera.main.transform;
        // 10 units right of the camera and 2 behind it, the enemy is out of view. The arrow is
        // expected on the right edge, 20 px in, vertically centred to within 20 px.
        Place(enemy, cam.position + cam.right * 10 - cam.forward * 2);
        EngineHost.RunFrames(2);
        var arrow = GameObject.Find("EnemyArrow(Clone)").GetComponent<RectTransform>().position;
        Assert.Equal(Screen.width - 20, arrow.x);
        Assert.InRange(arrow.y, Screen.height / 2f - 20, Screen.height / 2f + 20);
    }

    [Fact]
    public void APlayerWalkingIntoAPatrollingEnemyFromBehindAlertsIt()
    {
        var s = Quiet();
        s.Player.transform.position = new Vector3(0, 0, -60);
        var ai = Place(s.Enemies.ListenemyWalk[0], new Vector3(0, 0, 10), 0).GetComponent<StatePatternEnemy>();
        // The disabled agent keeps the enemy in place, and AlertDistacne 0 leaves only body
        // contact as a cause of alert.
        ai.GetComponent<NavMeshAgent>().enabled = false;
        ai.AlertDistacne = 0;
        EngineHost.RunFrames(2);
        Assert.Same(ai.patrolState, ai.currentState);
        // The enemy faces +z at z = 10, so z = 8.5 puts the player 1.5 units behind it. The test
        // expects alert and exactly one play of sourceEnemyConcious.
        s.Player.transform.position = new Vector3(0, 0, 8.5f);
        EngineHost.RunFrames(2);
        Assert.Same(ai.alertState, ai.currentState);
        Assert.Equal(1, ai.sourceEnemyConcious.PlayCount);
    }

    [Fact]
    public void AChasingEnemyAlertsTheOthersNearIt()
    {
        var s = Quiet();
        var first = s.Enemies.ListenemyWalk[0].GetComponent<StatePatternEnemy>();
        // The first enemy is positioned while still inactive and only activated at the next
        // SetActive call.
        first.transform.position = new Vector3(0, 0, 10);
        first.transform.rotation = Quaternion.Euler(0, 180, 0);
        var other = Place(s.Enemies.ListenemyWalk[1], new Vector3(0, 0, -18), 180).GetComponent<StatePatternEnemy>();
        EngineHost.RunFrames(2);
        Assert.Same(other.patrolState, other.currentState);
        // Once activated, the first enemy chases within four frames. The second, 28 units away and
        // still patrolling, must join the chase with the player as chaseTarget.
        first.gameObject.SetActive(true);
        EngineHost.RunFrames(4);
        Assert.Same(first.chaseState, first.currentState);
        Assert.Same(other.chaseState, other.currentState);
        Assert.Equal(s.Player.transform, other.chaseTarget);
    }

    [Fact]
    public void MeleeHitsOnContactAndShellDamageGrowsWithLevel()
    {
        var s = Quiet();
        s.Health.Immortal = false;
        // The walker stands 1.5 units from the origin, facing it. One step of contact is expected
        // to leave the player at 290.
        var walker = Place(s.Enemies.ListenemyWalk[0], new Vector3(0, 0, 1.5f), 180);
        EngineHost.Step();
        Assert.Equal(290, s.Health.currentHealth);
        // A dying enemy that the player walks into again does not hit.
        walker.GetComponent<EnemyHealth>().TakeDamageBullet(9999);
        // The player leaves and comes back, so the second touch is a new contact.
        s.Player.transform.position = new Vector3(0, 0, -20);
        EngineHost.Step();
        s.Player.transform.position = walker.transform.position;
        EngineHost.RunFrames(2);
        Assert.Equal(290, s.Health.currentHealth);
        walker.SetActive(false);

        // At level 3 the shooter's launch force is 3 * 3 + 15 + 7 = 31.
        s.Enemies.Level = 3;
        var shooter = Place(s.Enemies.ListenemyShoot[0], new Vector3(0, 0, 12), 180);
        var attack = shooter.GetComponent<EnemyAttack>();
        Assert.Equal(3 * 3 + 15 + 7, attack.m_MinLaunchForce);
        int before = s.Health.currentHealth;
        // The test steps up to 600 frames until health changes. One shell at level 3 must remove
        // 10 + 3 * 5 = 25.
        for (int i = 0; i < 600 && s.Health.currentHealth == before; i++) EngineHost.Step();
        Assert.Equal(before - (10 + 3 * 5), s.Health.currentHealth);
    }

    [Fact]
    public void BothEnemyMovementScriptsSendTheAgentToThePlayer()
    {
        var s = Quiet();
        // plain pairs the global EnemyMovement with a bare agent; project pairs the
        // CompleteProject variant with a copy of the enemy prefab.
        NavMeshAgent plain = null, project = null;
        CompleteProject.EnemyHealth health = null;
        EngineHost.Build(() =>
        {
            var a = Scenes.Go("Chaser", new Vector3(20, 0, 0));
            plain = a.AddComponent<NavMeshAgent>();
            a.AddComponent<global::EnemyMovement>();
            var b = Instantiate(s.EnemyPrefab);
            b.transform.position = new Vector3(-20, 0, 0);
            project = b.GetComponent<NavMeshAgent>();
            health = b.GetComponent<EnemyHealth>();
            b.AddComponent<CompleteProject.EnemyMovement>();
        });
        EngineHost.Step();
        Assert.Equal(s.Player.transform.position, plain.destination);
        Assert.Equal(s.Player.transform.position, project.destination);
        // Zero health followed by one step must disable the project agent.
        health.currentHealth = 0;
        EngineHost.Step();
        Assert.False(project.enabled);
    }

    static GameObject Instantiate(GameObject prefab) => Object.Instantiate(prefab);

    [Fact]
    public void DeathDropsScoresCountsAndDeactivatesThenComesBackWhole()
    {
        var s = Quiet();
        // At level 2 the enemy is expected to have 60 health and the label lvl2.
        s.Enemies.Level = 2;
        var enemy = Place(s.Enemies.ListenemyWalk[0], new Vector3(10, 0, 30));
        var health = enemy.GetComponent<EnemyHealth>();
        var slider = enemy.GetComponent<EnemyHealthSlider>();
        EngineHost.RunSeconds(0.6f);
        Assert.Equal(60, health.currentHealth);
        Assert.Equal("lvl2", slider.sliderLevelText.text);
        // 20 damage leaves the slider at 40 out of a maximum of 60.
        health.TakeDamageBullet(20);
        Assert.Equal((60f, 40f), (slider.sliderEnemyhealth.maxValue, slider.sliderEnemyhealth.value));
        // The saved kill count is read before the killing shot so its increase can be checked.
        int kills = SaveGame.loadstats("TotalKills");
        // The remaining 40 damage kills the enemy. The Dead animation starts at once, but the
        // object stays active for about a second.
        health.TakeDamageBullet(40);
        Assert.Contains("Dead", enemy.GetComponent<Animator>().History);
        Assert.True(enemy.activeSelf);
        EngineHost.RunSeconds(1.1f);
        Assert.False(enemy.activeSelf);
        // A death is worth 10 points, adds one mission kill and one saved kill, and drops an ammo
        // box and a soul.
        Assert.Equal(10, CompleteProject.ScoreManager.score);
        Assert.Equal((1, kills + 1), (s.Manager.TotalkilledinThisMission, SaveGame.loadstats("TotalKills")));
        var names = Object.FindObjectsOfType<Transform>().Select(t => t.name).ToList();
        Assert.Contains("AmmoBox(Clone)", names);
        Assert.Contains("Soul(Clone)", names);

        // Reactivating the enemy restores 60 health and a slider value of 100. Half a second later
        // the enemy stands at y = 0.
        enemy.SetActive(true);
        Assert.Equal(60, health.currentHealth);
        Assert.Equal(100f, slider.sliderEnemyhealth.value);
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(0f, enemy.transform.position.y, 2);
        // With isBoss set, the kill also adds one to the mission and saved boss counters.
        health.isBoss = true;
        health.TakeDamageBullet(60);
        EngineHost.RunSeconds(1.1f);
        Assert.Equal((1, 1), (s.Manager.BosskilledInThisLevel, SaveGame.loadstats("Boss")));
    }

    [Fact]
    public void ASoulNearThePlayerFliesToItAndAddsSouls()
    {
        var s = Quiet();
        // PlayerPrefs start empty, so the saved soul total is 0.
        Assert.Equal(0, SaveGame.loadstats("TotalSouls"));
        var soul = Object.Instantiate(s.SoulPrefab, new Vector3(3, 0, 0), Quaternion.identity);
        // The near soul, 3 units away and set to give 3, must reach the player. The far one at 30
        // units must not move.
        soul.GetComponent<SoulsScript>().TotalSoulstogive = 3;
        var far = Object.Instantiate(s.SoulPrefab, new Vector3(30, 0, 0), Quaternion.identity);
        EngineHost.RunSeconds(2.5f);
        // Unity's overloaded == reports the destroyed soul as null.
        Assert.True(soul == null);
        Assert.Equal((3, 3), (s.Manager.Souls, SaveGame.loadstats("TotalSouls")));
        Assert.Equal(new Vector3(30, 0, 0), far.transform.position);
    }

    [Fact]
    public void PowerupsSpawnOnKillAndGoAwayWithTheirHolder()
    {
        var s = Quiet();
        GameObject crate = null;
        EngineHost.Build(() =>
        {
            crate = Scenes.Go("Crate", new Vector3(5, 0, 5));
            // The crate is expected to spawn its powerup as its first child on the first frame.
            crate.AddComponent<SpawnPowerupsOnKill>().powerups = new[] { s.AmmoBoxPrefab };
        });
        EngineHost.Step();
        Assert.Equal("AmmoBox(Clone)", crate.transform.GetChild(0).name);
        // After 60.1 s the crate is destroyed along with its child.
        EngineHost.RunSeconds(60.1f, 0.1f);
        Assert.True(crate == null);
    }
}
