/*
 * Exercises two demo scenes: the railgun scene, loaded as scene 2, and the tank scene, loaded as
 * scene 3. Each test loads its scene and steps one frame so components start up. It then advances
 * time with Step, RunFrames or RunSeconds, feeds GUI clicks or input axes and buttons, and checks
 * transforms, labels, component fields and spawned objects found by name. Railgun registers the
 * scene's targets right after loading, before any test reads Targets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests : GameTest
{
    /// <summary>
    /// Takes a snapshot of the names of all live Transforms, so it only sees effects spawned by
    /// frames already run.
    /// </summary>
    static string[] Names() => Object.FindObjectsOfType<Transform>().Select(t => t.name).ToArray();

    static Scenes.RailgunScene Railgun()
    {
        EngineHost.LoadScene(2);
        Scenes.Railgun.RegisterTargets();
        return Scenes.Railgun;
    }

    [Fact]
    public void TurretFiresOncePerReloadAndTheButtonsWork()
    {
        var r = Railgun();
        // One step lets the turret aim. The check allows half a degree between its forward vector
        // and the direction to the first target.
        EngineHost.Step();
        Assert.True(Vector3.Angle(r.Turret.transform.forward, r.Targets[0].position - r.Turret.transform.position) < 0.5f);
        // Skip(1) drops the first label, leaving the level line and the camera line, which reads
        // camera 1 of 3.
        Assert.Equal(new[] { "Railgun Level: 1", "Active Camera (Total Cameras): 1 (3)" }, GUI.Labels.Skip(1).ToArray());
        // No second blast exists after 3 s, but one does 0.2 s later, so the reload interval must
        // fall between these two times.
        EngineHost.RunSeconds(3f);
        Assert.DoesNotContain("RailgunBlast_2", Names());
        EngineHost.RunSeconds(0.2f);
        // Both lists are sorted with ordinal comparison, so the check ignores the order in which
        // the effects were created.
        Assert.Equal(new[] { "RailgunBlast2_2", "RailgunBlastHit", "RailgunBlast_2" }.OrderBy(n => n, System.StringComparer.Ordinal).ToArray(), Names().Where(n => n.StartsWith("RailgunBlast")).OrderBy(n => n, System.StringComparer.Ordinal).ToArray());
        var hit = Object.FindObjectsOfType<Transform>().First(t => t.name == "RailgunBlastHit");
        // The hit effect must lie 2 units from the first target, checked to two decimal places.
        Assert.Equal(2f, Vector3.Distance(hit.position, r.Targets[0].position), 2);
        EngineHost.RunSeconds(3.1f);
        // 3.1 s later a blast with suffix 3 exists, so the turret has fired again after the next
        // reload.
        Assert.Contains("RailgunBlast3_3", Names());

        GUI.Click("Change Camera");
        EngineHost.RunFrames(2);
        // One click moves the enabled camera from index 0 to index 1. Two more clicks wrap it back
        // to the first of the three.
        Assert.Equal(new[] { false, true, false }, r.Cameras.Select(c => c.enabled).ToArray());
        Assert.Equal("Active Camera (Total Cameras): 2 (3)", GUI.Labels[2]);
        for (int i = 0; i < 2; i++) { GUI.Click("Change Camera"); EngineHost.Step(); }
        Assert.Equal(new[] { true, false, false }, r.Cameras.Select(c => c.enabled).ToArray());

        GUI.Click("Upgrade Turret");
        EngineHost.RunFrames(2);
        Assert.Equal("Railgun Level: 2", GUI.Labels[1]);
        // Level 2 is expected to give a reload speed of 30 and a barrel change time of 2.
        Assert.Equal((30f, 2f), (r.Turret.BarrelReloadSpeed, r.Turret.ChangeBarrelTime));
        // An upgrade swaps the renderer material, light colour, blast prefab and hit prefab for
        // the entries at index 1.
        Assert.Same(r.Materials[1], r.Turret.LevelRenderers[0].sharedMaterial);
        Assert.Equal(r.Levels.LevelColors[1], r.Turret.LevelLight.color);
        Assert.Same(r.BlastPrefabs[1], r.Spawner.RailgunBlastPrefab);
        Assert.Same(r.HitPrefabs[1], r.Spawner.RailgunHitPrefab);

        GUI.Click("Change Target");
        EngineHost.RunFrames(2);
        Assert.Same(r.Targets[1], r.Turret.CurrentTargetTransform);
        // Two more clicks bring the current target back to the first one, so target selection
        // wraps around.
        for (int i = 0; i < 2; i++) { GUI.Click("Change Target"); EngineHost.Step(); }
        Assert.Same(r.Targets[0], r.Turret.CurrentTargetTransform);
    }

    [Fact]
    public void LevelRulesSetReloadAndBarrelTimeAndWrapAfterTen()
    {
        var r = Railgun();
        EngineHost.Step();
        // Level 1 starts with reload speed 35 and barrel change time 0.25.
        Assert.Equal((1, 35f, 0.25f), (r.Turret.Level, r.Turret.BarrelReloadSpeed, r.Turret.ChangeBarrelTime));
        // Nine upgrades take the turret from level 1 to level 10.
        for (int i = 0; i < 9; i++) r.Manager.UpgrateTurret();
        Assert.Equal((10, 26f), (r.Turret.Level, r.Turret.BarrelReloadSpeed));
        // The float is compared to four decimal places.
        Assert.Equal(3.6f, r.Turret.ChangeBarrelTime, 4);
        // The tenth upgrade wraps both the turret level and the level component back to level 1.
        r.Manager.UpgrateTurret();
        Assert.Equal((1, RailgunLevelTypes.Level1), (r.Turret.Level, r.Levels.CurrentLevel));
        // Setting CurrentLevel directly and stepping one frame must be enough for the turret to
        // take on level 5 values.
        r.Levels.CurrentLevel = RailgunLevelTypes.Level5;
        EngineHost.Step();
        Assert.Equal((5, 27f), (r.Turret.Level, r.Turret.BarrelReloadSpeed));
    }

    [Fact]
    public void TankDrivesChargesFiresAndDies()
    {
        EngineHost.LoadScene(3);
        var t = Scenes.Tanks;
        EngineHost.Step();
        var engine = t.Movement.m_MovementAudio;
        Assert.Equal("idle", engine.clip.name);
        // Full forward on Vertical1 for one second is expected to carry the tank about 12 units
        // along z and switch the engine clip from idle to driving.
        Input.SetAxis("Vertical1", 1);
        EngineHost.RunSeconds(1f);
        Assert.Equal(12f, t.Tank.transform.position.z, 0);
        Assert.Equal("driving", engine.clip.name);
        Assert.InRange(engine.pitch, 0.8f, 1.2f);
        Input.SetAxis("Vertical1", 0);
        Input.SetAxis("Horizontal1", 1);
        EngineHost.RunSeconds(0.5f);
        // Half a second of full right turn must land the yaw between 85 and 91 degrees.
        Assert.InRange(t.Tank.transform.eulerAngles.y, 85f, 91f);
        Input.SetAxis("Horizontal1", 0);

        Input.Press("Fire1");
        EngineHost.RunSeconds(0.3f);
        // Holding Fire1 for 0.3 s charges the aim slider to about 21. On release, the shell leaves
        // at that same speed.
        Assert.Equal(21f, t.AimSlider.value, 0);
        Input.Release("Fire1");
        EngineHost.Step();
        var shell = Object.FindObjectsOfType<Rigidbody>().First(b => b.name == "Shell(Clone)");
        Assert.Equal(21f, shell.velocity.magnitude, 0);
        Assert.Equal("fire", t.Shooting.m_ShootingAudio.clip.name);
    }

    [Fact]
    public void FullChargeFiresAtTheMaximumAndDamageEndsAtZero()
    {
        EngineHost.LoadScene(3);
        var t = Scenes.Tanks;
        EngineHost.Step();
        Input.Press("Fire1");
        // Holding Fire1 for a full second fires one shell at the maximum speed of 30 without any
        // release. Releasing afterwards must not add a second shell.
        EngineHost.RunSeconds(1f);
        var shells = Object.FindObjectsOfType<Rigidbody>().Where(b => b.name == "Shell(Clone)").ToList();
        Assert.Single(shells);
        Assert.Equal(30f, shells[0].velocity.magnitude, 3);
        Input.Release("Fire1");
        EngineHost.Step();
        Assert.Single(Object.FindObjectsOfType<Rigidbody>(), b => b.name == "Shell(Clone)");

        // 40 damage from 100 leaves 60, and the fill colour is red lerped toward green by 0.6.
        t.Health.TakeDamage(40);
        Assert.Equal(60f, t.HealthSlider.value);
        Assert.Equal(Color.Lerp(Color.red, Color.green, 0.6f), t.Fill.color);
        // 70 more damage takes health past zero: the tank deactivates and the explosion effect
        // plays.
        t.Health.TakeDamage(70);
        Assert.False(t.Tank.activeSelf);
        var boom = Object.FindObjectsOfType<ParticleSystem>().Single(p => p.name == "TankExplosion(Clone)");
        Assert.True(boom.isPlaying);
        // Reactivating the tank resets the health slider to 100.
        t.Tank.SetActive(true);
        Assert.Equal(100f, t.HealthSlider.value);
    }
}
