// The two demo scenes: the railgun turret (build index 2) and the tanks (build index 3).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Holds the objects that RailgunDemo builds so that callers can reach the turret, its level
    /// tables and the demo manager after setup. Materials, BlastPrefabs and HitPrefabs are parallel
    /// ten-entry arrays in which index i belongs to level i+1.
    /// </summary>
    public class RailgunScene
    {
        public RailgunDemoManager Manager;
        public RWSP_RailgunTurretController Turret;
        public RWSP_RailgunLevelMngr Levels;
        public RWSP_RailgunBoltSpawner Spawner;
        public Camera[] Cameras;
        public Transform[] Targets;
        public Material[] Materials;
        public GameObject[] BlastPrefabs, HitPrefabs;

        /// <summary>The demo's targets register with the manager once it is awake.</summary>
        public void RegisterTargets() { foreach (var t in Targets) Manager.AssignTargetToList(t); }
    }
    /// <summary>
    /// Holds the scene from the most recent RailgunDemo call; each call replaces it with a new
    /// instance.
    /// </summary>
    public static RailgunScene Railgun;

    /// <summary>
    /// Builds the cameras and targets first, then the ten-level tables, then the turret with its
    /// spawner, level manager and controller, and the demo manager last. The manager is handed the
    /// cameras and turret that already exist at that point.
    /// </summary>
    public static RailgunScene RailgunDemo()
    {
        var r = Railgun = new RailgunScene();
        // Camera i sits at x = -20 + 20i, which gives x -20, 0 and 20, all at height 10 and z -30.
        // Only camera 0 is tagged MainCamera, so Camera.main resolves to it.
        r.Cameras = Enumerable.Range(0, 3).Select(i =>
        {
            var c = Go("DemoCamera" + i, new Vector3(-20 + 20 * i, 10, -30));
            if (i == 0) c.tag = "MainCamera";
            return c.AddComponent<Camera>();
        }).ToArray();
        r.Targets = Enumerable.Range(0, 3).Select(i =>
        {
            // The targets spread across x -30, 0 and 30 at z 60, which puts them 90 units in front
            // of the camera row.
            var t = Go("Target" + i, new Vector3(-30 + 30 * i, 1, 60));
            Collider<SphereCollider>(t, false, 2f);
            return t.transform;
        }).ToArray();
        // Material i is named RailgunLevel(i+1), so index 0 is RailgunLevel1 and index 9 is
        // RailgunLevel10; the blast and hit prefabs below use the same numbering.
        r.Materials = Enumerable.Range(0, 10).Select(i => new Material { name = "RailgunLevel" + (i + 1) }).ToArray();
        r.BlastPrefabs = Enumerable.Range(0, 10).Select(i => EngineHost.Prefab(Go("RailgunBlastL" + (i + 1)))).ToArray();
        r.HitPrefabs = Enumerable.Range(0, 10).Select(i => EngineHost.Prefab(Go("RailgunHitL" + (i + 1)))).ToArray();

        var turret = Go("RailgunTurret", new Vector3(0, 1, 0));
        var body = Go("TurretBody", turret.transform).AddComponent<MeshRenderer>();
        var barrel = Go("Barrel", turret.transform);
        barrel.transform.localPosition = new Vector3(0, 0, 1);
        r.Spawner = barrel.AddComponent<RWSP_RailgunBoltSpawner>();
        r.Levels = turret.AddComponent<RWSP_RailgunLevelMngr>();
        // Level i gets red i/9 and blue 1 - i/9 with green fixed at 0.2, running from (0, 0.2, 1)
        // at index 0 to (1, 0.2, 0) at index 9. The 9f keeps the division in floating point;
        // integer i/9 would be 0 for every index below 9.
        r.Levels.LevelColors = Enumerable.Range(0, 10).Select(i => new Color(i / 9f, 0.2f, 1 - i / 9f)).ToArray();
        r.Levels.LevelMaterials = r.Materials;
        r.Levels.RailgunBlastPrefabs = r.BlastPrefabs;
        r.Levels.RailgunHitPrefabs = r.HitPrefabs;
        r.Turret = turret.AddComponent<RWSP_RailgunTurretController>();
        r.Turret.LevelRenderers = new Renderer[] { body };
        r.Turret.LevelLight = turret.AddComponent<Light>();
        // The turret starts aimed at Target0, the leftmost target at x -30.
        r.Turret.CurrentTargetTransform = r.Targets[0];

        var demo = Go("DemoManager");
        r.Manager = demo.AddComponent<RailgunDemoManager>();
        r.Manager.DemoCameras = r.Cameras;
        r.Manager.DemoTurretController = r.Turret;
        r.Manager.RailgunLevelLabel = "";
        r.Manager.CameraNumberLabel = "";
        return r;
    }

    public class TankScene
    {
        public GameObject Tank, ShellPrefab, ExplosionPrefab;
        public TankMovement Movement;
        public TankShooting Shooting;
        public TankHealth Health;
        public Slider AimSlider, HealthSlider;
        public Image Fill;
    }
    public static TankScene Tanks;

    /// <summary>
    /// Builds the camera and ground, then the shell and explosion prefabs, then the tank with its
    /// UI and fire point. Only after that are the movement, shooting and health components added,
    /// because each of them is wired to objects made earlier.
    /// </summary>
    public static TankScene TanksDemo()
    {
        var t = Tanks = new TankScene();
        var cam = Go("Main Camera", new Vector3(0, 20, -20));
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // The box is 1 unit tall, so with its object at y -0.5 its top face lies at y 0. It covers
        // 100 by 100 units.
        Go("Ground", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);

        var shell = t.ShellPrefab = Go("Shell");
        shell.AddComponent<Rigidbody>();
        Collider<SphereCollider>(shell, true, 0.2f);
        EngineHost.Prefab(shell);
        var boom = t.ExplosionPrefab = Go("TankExplosion");
        boom.AddComponent<ParticleSystem>();
        Src(boom, Clip("tank explosion"));
        EngineHost.Prefab(boom);

        var tank = t.Tank = Go("Tank1");
        tank.AddComponent<Rigidbody>();
        Collider<BoxCollider>(tank, false);
        var ui = Go("TankUI", tank.transform, true, typeof(RectTransform));
        t.AimSlider = Sld("AimSlider", ui.transform);
        // The aim slider spans 15 to 30; the health slider below keeps its default minimum of 0
        // and goes up to 100.
        t.AimSlider.minValue = 15; t.AimSlider.maxValue = 30;
        t.HealthSlider = Sld("HealthSlider", ui.transform);
        t.HealthSlider.maxValue = 100;
        t.Fill = Go("Fill", t.HealthSlider.transform, true, typeof(RectTransform)).AddComponent<Image>();
        var fire = Go("FireTransform", tank.transform);
        // The fire point sits 1.7 units up and 1.35 units forward of the tank's origin.
        fire.transform.localPosition = new Vector3(0, 1.7f, 1.35f);

        var move = t.Movement = tank.AddComponent<TankMovement>();
        move.m_MovementAudio = Src(tank); move.m_EngineIdling = Clip("idle"); move.m_EngineDriving = Clip("driving");
        var shoot = t.Shooting = tank.AddComponent<TankShooting>();
        // m_Shell takes the Rigidbody of the shell prefab built above rather than the GameObject
        // itself.
        shoot.m_Shell = shell.GetComponent<Rigidbody>(); shoot.m_FireTransform = fire.transform; shoot.m_AimSlider = t.AimSlider;
        shoot.m_ShootingAudio = Src(fire); shoot.m_ChargingClip = Clip("charging"); shoot.m_FireClip = Clip("fire");
        var health = t.Health = tank.AddComponent<TankHealth>();
        health.m_Slider = t.HealthSlider; health.m_FillImage = t.Fill; health.m_ExplosionPrefab = boom;
        return t;
    }
}
