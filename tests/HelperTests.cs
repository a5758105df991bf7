/*
 * Builds small scenes at runtime with EngineHost.Build to check helper components. They cover
 * trigger zones that switch objects, cameras and sounds, a dock objective, NavMesh movers, camera
 * followers, minimap and list layout, mouse placement, and ambient motion, colour, sound and
 * animation helpers. The first test moves the player along x through one zone after another, two
 * frames each, then checks all the results together. Objects compared with == null rely on Unity
 * reporting destroyed objects as null.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class HelperTests : GameTest
{
    /// <summary>
    /// Zones sit on the x axis as trigger spheres of radius 1, so setting the player's x to a
    /// zone's x puts it inside.
    /// </summary>
    static GameObject Zone(string name, float x, string tag = "Untagged")
    {
        var g = Scenes.Go(name, new Vector3(x, 0, 0));
        Scenes.Collider<SphereCollider>(g, true, 1f);
        return g;
    }

    [Fact]
    public void TriggerZonesSwitchTheirObjectsWhenTheTaggedColliderEnters()
    {
        GameObject player = null, dock = null, light = null, lamp = null, wall = null, gate = null, mother = null, runTo = null;
        GameObject[] cams = null;
        EnableOnTrigger once = null; ObjectivenaveMeshFree free = null; AudioSource pickup = null;
        NavMeshAgent traitor = null; GameObject comrade = null; Transform hideout = null;
        EngineHost.Build(() =>
        {
            // The player gets a Rigidbody because Unity physics only raises trigger messages when
            // one side of the contact has one.
            player = Scenes.Go("Player", new Vector3(0, 0, -50)); player.tag = "Player";
            Scenes.Collider<SphereCollider>(player, false, 0.5f); player.AddComponent<Rigidbody>(); Scenes.Src(player);
            // The boat tagged Dock starts far from the dock zone and is moved in later.
            dock = Scenes.Go("Boat", new Vector3(0, 0, -80)); dock.tag = "Dock"; Scenes.Collider<SphereCollider>(dock, false, 0.5f);
            lamp = Scenes.Go("Lamp"); wall = Scenes.Go("Wall", null, false); light = Scenes.Go("Light"); gate = Scenes.Go("Gate");
            cams = Scenes.Gos("Cam", null, 6);

            // EnableOnTrigger switches the wall on and the lamp off, plays the player's audio
            // source once, and is expected to be gone afterwards.
            once = Zone("Alarm", 10).AddComponent<EnableOnTrigger>();
            once.Tag = "Player"; once.enable_ok = once.disable_ok = true; once.Enable_this = new[] { wall }; once.Disable_this = new[] { lamp };
            var both = Zone("Bridge", 20).AddComponent<EnableDisableOntrigger>();
            both.IsTrigger = true; both.TriggerTag = "Player"; both._Disable = true; both.ObjectsToDisable = new[] { gate };
            Zone("Switch", 30).AddComponent<Switchofflight>().lighT = light;
            var c = Zone("CamZone", 40).AddComponent<camchange>();
            // Entering CamZone enables cams[0] and cams[5] and disables the rest. CamZone2 then
            // enables its Cam1, which is cams[1], and disables cams[0], giving the expected
            // pattern false, true, false, false, false, true.
            c.Camtoenable = cams[0]; c.Camtodisable1 = cams[1]; c.Camtodisable2 = cams[2]; c.Camtodisable3 = cams[3]; c.CamTriggertodisable = cams[4]; c.CamTriggertoEnable = cams[5];
            var c2 = Zone("CamZone2", 50).AddComponent<camchange2>();
            c2.Cam1 = cams[1]; c2.Cam2 = cams[0]; c2.Cam3 = cams[2]; c2.Cam4 = cams[3];
            var p = Zone("PowerUp", 60);
            pickup = Scenes.Src(p); p.AddComponent<powerupsound>().PlayClip = pickup;
            // The objective survives the player entering and is destroyed only when the object
            // tagged Dock arrives.
            var f = Zone("DockZone", 70); free = f.AddComponent<ObjectivenaveMeshFree>(); free.willDestroyOnLoad = true;
            hideout = Scenes.Go("Hideout", new Vector3(90, 0, 90)).transform;
            // On its first frame, gaddarmove sends the traitor's agent to the hideout.
            var t = Zone("Traitor", 80); traitor = t.AddComponent<NavMeshAgent>(); t.AddComponent<gaddarmove>().location = hideout;
            runTo = Scenes.Go("RunDestination", new Vector3(-40, 0, 0));
            comrade = Scenes.Go("Comrade", new Vector3(-10, 0, 0)); comrade.AddComponent<Animator>(); comrade.AddComponent<NavMeshAgent>();
            // AnimateComrade sets the Run bool. The comrade then moves toward negative x and is
            // destroyed within ten seconds.
            var ac = comrade.AddComponent<AnimateComrade>(); ac.animationBoolName = "Run";
            mother = Scenes.Go("Mother", null, false);
            // enableobj leaves Mother inactive at first and activates it within five seconds.
            Scenes.Go("Helper").AddComponent<enableobj>().Mother = mother;
        });
        EngineHost.Step();
        Assert.Equal(hideout.position, traitor.destination);
        Assert.True(comrade.GetComponent<Animator>().GetBool("Run"));

        // Each x value visits one zone in turn, running two frames so the enter message is
        // handled.
        foreach (float x in new[] { 10f, 20, 30, 40, 50, 60 }) { player.transform.position = new Vector3(x, 0, 0); EngineHost.RunFrames(2); }
        Assert.Equal((true, false, true), (wall.activeSelf, lamp.activeSelf, once == null));
        Assert.Equal(1, player.GetComponent<AudioSource>().PlayCount);
        Assert.True(!gate.activeSelf && !light.activeSelf);
        Assert.Equal(new[] { false, true, false, false, false, true }, cams.Select(g => g.activeSelf).ToArray());
        Assert.Equal(1, pickup.PlayCount);

        player.transform.position = new Vector3(70, 0, 0);
        EngineHost.RunFrames(2);
        Assert.False(free == null);
        dock.transform.position = new Vector3(70, 0, 0);
        EngineHost.RunFrames(2);
        Assert.True(free == null);
        Assert.False(mother.activeSelf);

        EngineHost.RunSeconds(5f);
        Assert.True(mother.activeSelf);
        Assert.True(comrade.transform.position.x < -10);
        EngineHost.RunSeconds(5f);
        Assert.True(comrade == null);
    }

    [Fact]
    public void CamerasMinimapAndHudFollowTheirTargets()
    {
        GameObject target = null, cam = null, looker = null, tilt = null, ui = null, ground = null, marker = null, map = null, list = null;
        Transform parent = null;
        EngineHost.Build(() =>
        {
            target = Scenes.Go("Target");
            // The camera starts at (0, 10, -10) looking at the origin. CameraFollow keeps that
            // offset from the target, so after the target moves to (10, 0, 0) the camera moves
            // toward (10, 10, -10): partway after 0.1 s, all the way after 3 s.
            cam = Scenes.Go("Main Camera", new Vector3(0, 10, -10)); cam.tag = "MainCamera"; cam.AddComponent<Camera>();
            cam.transform.LookAt(Vector3.zero);
            cam.AddComponent<CameraFollow>().target = target.transform;
            var turn = cam.AddComponent<RotateAtAngle>(); turn.scriptCamera = cam.GetComponent<CameraFollow>();
            // CameraLookAtTarget is expected to copy the target's 90 degree yaw.
            looker = Scenes.Go("Looker"); looker.AddComponent<CameraLookAtTarget>().target = target.transform;
            tilt = Scenes.Go("Window"); tilt.AddComponent<TiltWindow>();
            parent = Scenes.Go("Parent").transform; parent.rotation = Quaternion.Euler(0, 30, 0);
            ui = Scenes.Go("Label", parent); ui.AddComponent<UIDirectionControl>();
            ground = Scenes.Go("Ground", new Vector3(0, -0.5f, 0)); ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            marker = Scenes.Go("Marker"); marker.AddComponent<PlaceTargetWithMouse>();
            map = Scenes.Go("Minimap", null, true, typeof(RectTransform)); map.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
            map.AddComponent<Minimap>().Target = target.transform;
            list = Scenes.Go("List", null, true, typeof(RectTransform));
            var clamp = list.AddComponent<ClampRectTransform>(); clamp.ElementSize = 100; clamp.Padding = 10; clamp.childs = new GameObject[5];
            Scenes.Gos("Item", list.transform, 5);
        });
        EngineHost.Step();
        target.transform.position = new Vector3(10, 0, 0);
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        EngineHost.RunSeconds(0.1f);
        Assert.True(cam.transform.position.x > 0 && cam.transform.position.x < 10);
        EngineHost.RunSeconds(3f);
        Assert.Equal(new Vector3(10, 10, -10), cam.transform.position);
        Assert.Equal(Quaternion.Euler(0, 90, 0), looker.transform.rotation);

        var before = cam.transform.rotation;
        // Setting rotate disables CameraFollow and turns the camera 180 degrees about y within one
        // step.
        cam.GetComponent<RotateAtAngle>().rotate = true;
        EngineHost.Step();
        Assert.False(cam.GetComponent<CameraFollow>().enabled);
        Assert.Equal(before * Quaternion.Euler(0, 180, 0), cam.transform.rotation);

        // UIDirectionControl keeps the label at its starting world rotation of 30 degrees while
        // the parent turns to 120.
        parent.rotation = Quaternion.Euler(0, 120, 0);
        EngineHost.Step();
        Assert.Equal(Quaternion.Euler(0, 30, 0), ui.transform.rotation);

        // With the mouse at the right edge, mid-height, the tilt settles at 5 degrees of yaw
        // within 3 s.
        Input.mousePosition = new Vector3(Screen.width, Screen.height / 2f, 0);
        EngineHost.RunSeconds(3f);
        Assert.Equal(Quaternion.Euler(0, 5, 0), tilt.transform.localRotation);

        var mm = map.GetComponent<Minimap>();
        // For a 200 by 100 map, world point (13, 0, 5) maps to (30, 50). MoveInside clamps (300,
        // -80) to the half-size box, giving (100, -50).
        Assert.Equal(new Vector2(30, 50), mm.TransformPosition(new Vector3(13, 0, 5)));
        Assert.Equal(new Vector2(100, -50), mm.MoveInside(new Vector2(300, -80)));

        // With one of five items hidden, the expected width of 440 equals four visible items at
        // 100 plus 10 padding each.
        list.transform.GetChild(1).gameObject.SetActive(false);
        EngineHost.Step();
        Assert.Equal(new Vector2(440, 0), list.GetComponent<RectTransform>().sizeDelta);

        // Clicking the ground at (3, 0, 4) places the marker 1.5 units above the hit point.
        cam.transform.position = new Vector3(0, 10, -10);
        cam.transform.LookAt(new Vector3(3, 0, 4));
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(3, 0, 4));
        Input.Click("Mouse0");
        EngineHost.Step();
        Assert.True(Vector3.Distance(new Vector3(3, 1.5f, 4), marker.transform.position) < 0.01f);
        // While the pointer is over UI, a second click must leave the marker where it was.
        EventSystem.current.PointerOverUI = true;
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(-3, 0, 4));
        Input.Click("Mouse0");
        EngineHost.Step();
        Assert.True(Vector3.Distance(new Vector3(3, 1.5f, 4), marker.transform.position) < 0.01f);
    }

    [Fact]
    public void AmbientMotionColourAndSound()
    {
        GameObject spinner = null, lift = null, drawer = null, engine = null, cube = null, lamp = null, walker = null, smoke = null;
        EngineHost.Build(() =>
        {
            // A yaw of -50 degrees after 0.5 s means the spinner turns at 100 degrees per second
            // in the negative direction.
            spinner = Scenes.Go("Spinner"); spinner.AddComponent<RotateObjects>();
            // The lift rises at speed 1 to its limit of 2. The drawer moves along z at speed 2 to
            // its limit of 1.
            lift = Scenes.Go("Lift"); var mv = lift.AddComponent<MoveVertical>(); mv.vertical = true; mv.up = true; mv.up_Limit = 2; mv.speed = 1;
            drawer = Scenes.Go("Drawer"); var d = drawer.AddComponent<MoveVertical>(); d.Depth = true; d.In = true; d.In_Limit = 1; d.speed = 2; d.Destroy_On_Completion = true;
            engine = Scenes.Go("Engine"); Scenes.Src(engine);
            // The source loops and starts on the start clip, then switches to the loop clip by 1.6
            // s.
            var pa = engine.AddComponent<proceduralAudioplay>(); pa.engineStartClip = Scenes.Clip("start", 8f); pa.engineLoopClip = Scenes.Clip("loop", 3f);
            cube = Scenes.Go("Cube"); cube.AddComponent<MeshRenderer>(); cube.AddComponent<ChangeColor>();
            lamp = Scenes.Go("Lamp"); lamp.AddComponent<Light>(); lamp.AddComponent<ChangeColor>();
            walker = Scenes.Go("Walker"); walker.AddComponent<Animator>(); var rap = walker.AddComponent<RandomAnimationPoint>(); rap.normalizedTime = 0.25f;
            smoke = Scenes.Go("Smoke"); smoke.AddComponent<ParticleSystem>(); smoke.AddComponent<RandomParticlePoint>().normalizedTime = 0.7f;
        });
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(Quaternion.Euler(0, -50, 0), spinner.transform.rotation);
        var src = engine.GetComponent<AudioSource>();
        Assert.True(src.loop);
        Assert.Equal("start", src.clip.name);
        EngineHost.RunSeconds(1.1f);
        Assert.Equal("loop", src.clip.name);

        EngineHost.RunSeconds(3f);
        Assert.InRange(lift.transform.position.y, 2f, 2.05f);
        Assert.InRange(drawer.transform.position.z, 1f, 1.05f);
        // Raising In_Limit after the drawer completed must not move it further.
        drawer.GetComponent<MoveVertical>().In_Limit = 5;
        EngineHost.RunSeconds(1f);
        Assert.InRange(drawer.transform.position.z, 1f, 1.05f);

        var red = cube.GetComponent<ChangeColor>();
        // Each setter writes one channel of the renderer's material colour.
        red.SetRed(0.2f); red.SetGreen(0.4f); red.SetBlue(0.6f);
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f), cube.GetComponent<Renderer>().material.color);
        // Index 3 is the alpha channel, so the light's alpha becomes 0.5.
        lamp.GetComponent<ChangeColor>().OnValueChanged(0.5f, 3);
        Assert.Equal(0.5f, lamp.GetComponent<Light>().color.a);
        // A pointer click must change the colour away from the values just set.
        red.OnPointerClick(new PointerEventData());
        Assert.NotEqual(new Color(0.2f, 0.4f, 0.6f), cube.GetComponent<Renderer>().material.color);

        // OnValidate plays Walk at normalized time 0.25. The particle helper simulates the system
        // to 0.7.
        walker.SendMessage("OnValidate");
        Assert.Equal(("Walk", 0.25f), (walker.GetComponent<Animator>().History.Last(), walker.GetComponent<Animator>().NormalizedTime));
        smoke.SendMessage("OnValidate");
        Assert.Equal(0.7f, smoke.GetComponent<ParticleSystem>().SimulatedTime);
    }
}
