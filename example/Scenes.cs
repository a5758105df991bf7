// Builds the game's scenes in code, as Unity's scene files would hold them: the objects named as
// the scripts look them up, the real components and their inspector values. Build index 0 is the
// main menu, 1 the mission, 2 the railgun turret demo and 3 the tanks demo. Art and sound are blank
// placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    public const string GunKeyPair1 = "GUN_KEY_PLACEHOLDER", GunKeyPair2 = "GUN_SALT_PLACEHOLDER";
    public const string GunStatePair1 = "GUN_STATE_KEY_PLACEHOLDER", GunStatePair2 = "GUN_STATE_SALT_PLACEHOLDER";
    /// <summary>
    /// The menu's CanvasChanger gets only the first of these keys as its gundata.
    /// </summary>
    public static readonly string[] GunKeys = { "pistol", "rifle", "bazooka" };

    /// <summary>Registers every scene with the engine stand-in.</summary>
    public static void RegisterAll(bool useCanvasChanger2 = false)
    {
        // The builder captures the flag, so every later load of build index 0 makes the same kind
        // of menu controller as the first.
        EngineHost.RegisterScene(0, () => MainMenu(useCanvasChanger2));
        EngineHost.RegisterScene(1, () => Mission());
        EngineHost.RegisterScene(2, () => RailgunDemo());
        EngineHost.RegisterScene(3, () => TanksDemo());
    }

    // ---- helpers ----
    public static GameObject Go(string name, Transform parent = null, bool active = true, params Type[] types)
    {
        // The given types are added as components at creation, which is how Txt, Sld and the
        // prefabs get a RectTransform.
        var g = new GameObject(name, types);
        // SetParent with false keeps the transform's local values, so a new child sits at its
        // parent's origin.
        if (parent != null) g.transform.SetParent(parent, false);
        // During a scene build an inactive object gets no Awake or OnEnable, because Build wakes
        // only objects active in the hierarchy once the builder returns; its scripts wake when it
        // is first activated.
        if (!active) g.SetActive(false);
        return g;
    }
    public static GameObject Go(string name, Vector3 position, Transform parent = null)
    {
        var g = Go(name, parent);
        // The position is set after parenting, so it is a world position even for a child.
        g.transform.position = position;
        return g;
    }
    public static Text Txt(string name, Transform parent, string text = "") { var t = Go(name, parent, true, typeof(RectTransform)).AddComponent<Text>(); t.text = text; return t; }
    /// <summary>
    /// The index is appended to the name: Txts("QualityText", parent, 2) makes QualityText0 and
    /// QualityText1.
    /// </summary>
    public static Text[] Txts(string name, Transform parent, int n) => Enumerable.Range(0, n).Select(i => Txt(name + i, parent)).ToArray();
    public static GameObject[] Gos(string name, Transform parent, int n, bool active = true) => Enumerable.Range(0, n).Select(i => Go(name + i, parent, active)).ToArray();
    public static Slider Sld(string name, Transform parent) => Go(name, parent, true, typeof(RectTransform)).AddComponent<Slider>();
    public static AudioClip Clip(string name, float length = 1f) => new AudioClip(name, length);
    public static AudioSource Src(GameObject g, AudioClip clip = null) { var s = g.AddComponent<AudioSource>(); s.clip = clip; return s; }
    /// <summary>
    /// A sphere gets the radius, and a capsule gets the radius plus a height of twice it (radius
    /// 0.5 gives height 1); any other collider keeps its defaults.
    /// </summary>
    public static T Collider<T>(GameObject g, bool trigger, float radius = 0.5f) where T : Collider
    {
        var c = g.AddComponent<T>();
        c.isTrigger = trigger;
        if (c is SphereCollider s) s.radius = radius;
        if (c is CapsuleCollider cc) { cc.radius = radius; cc.height = 2 * radius; }
        return c;
    }

    /// <summary>An indicator prefab: an image with a slider and a label under it.</summary>
    static Image IndicatorPrefab(string name)
    {
        var g = Go(name, null, true, typeof(RectTransform));
        var img = g.AddComponent<Image>();
        Sld("Slider", g.transform);
        Txt("Label", g.transform);
        // Prefab takes the object and its children out of the scene, so the indicator itself is
        // never found or updated.
        EngineHost.Prefab(g);
        return img;
    }

    static Image PlainImagePrefab(string name)
    {
        var g = Go(name, null, true, typeof(RectTransform));
        var img = g.AddComponent<Image>();
        EngineHost.Prefab(g);
        return img;
    }

    // ======================= main menu (build index 0) =======================
    public class MenuScene
    {
        public GameObject MainMenuObject, Store, Page2, Page3, Page4, Missions, Loading, NotiPanel, Quality, FirstRunPanel, MenuPlayer;
        public GameObject[] MissionButtons, LevelButtons, SurvivalButtons, Containers, MainMenuImages;
        public CanvasChanger Canvas;
        public canvaschanger2 Canvas2;
        public ScreenQuality ScreenQuality;
        public Slider EffectsSlider;
        public AudioSource EffectsAudio;
        public Text SliderPercent, DetailsText, LevelText, GameTypeText, CheatText;
        public StatsDetails Stats;
        public UniversalStore UpgradeShop;
        public Rateandreview Rate;
        public Soundonclick Sound;
        public eXIT Exit;
        public MissionSelector MissionMarker;
        public ChangemissionWithtrigger TriggerMarker;
        public LeveltextData LevelTexts;
    }
    /// <summary>
    /// Every MainMenu call reassigns this, so after a scene reload it points at the new objects.
    /// </summary>
    public static MenuScene Menu;

    public static MenuScene MainMenu(bool useCanvasChanger2 = false)
    {
        var m = Menu = new MenuScene();
        var cam = Go("Main Camera", new Vector3(0, 10, -10));
        // Camera.main finds the camera by this tag.
        cam.tag = "MainCamera";
        // From (0, 10, -10), looking at the origin, the camera points down at 45 degrees.
        cam.transform.LookAt(Vector3.zero);
        cam.AddComponent<Camera>();

        var hud = Go("HUDCanvas", null, true, typeof(RectTransform));
        hud.AddComponent<Canvas>();

        var data = Go("MissionContainer");
        var texts = m.LevelTexts = data.AddComponent<LeveltextData>();
        // Each level gets 16 texts; Level1 and Level10 number them from 0 and the others from 1,
        // so Level1[1] reads "Level 1 mission 1" while Level2[0] reads "Level 2 mission 1".
        texts.Level1 = Enumerable.Range(0, 16).Select(i => "Level 1 mission " + i + ": clear the beach").ToArray();
        texts.Level2 = Enumerable.Range(1, 16).Select(i => "Level 2 mission " + i + ": hold the village").ToArray();
        texts.Level3 = Enumerable.Range(1, 16).Select(i => "Level 3 mission " + i + ": cross the river").ToArray();
        texts.Level4 = Enumerable.Range(1, 16).Select(i => "Level 4 mission " + i + ": take the fort").ToArray();
        texts.Level5 = Enumerable.Range(1, 16).Select(i => "Level 5 mission " + i + ": climb the pass").ToArray();
        texts.Level6 = Enumerable.Range(1, 16).Select(i => "Level 6 mission " + i + ": end the war").ToArray();
        texts.Level10 = Enumerable.Range(0, 16).Select(i => "Survival " + i + ": survive all the waves").ToArray();
        data.AddComponent<SaveGame>();

        var ui = Go("MenuUI", null, true, typeof(RectTransform)).transform;
        m.Quality = Go("QualitySettings", ui);
        var q = m.ScreenQuality = m.Quality.AddComponent<ScreenQuality>();
        q.QualitySlider = Sld("QualitySlider", m.Quality.transform);
        q.QualityText = Txts("QualityText", m.Quality.transform, 2);
        q.ResolutionSlider = Sld("ResolutionSlider", m.Quality.transform);
        q.ResolutionText = Txts("ResolutionText", m.Quality.transform, 2);
        q.ApplyButton = Gos("Apply", m.Quality.transform, 2);

        var effects = Go("EffectsSlider", ui, true, typeof(RectTransform));
        m.EffectsSlider = effects.AddComponent<Slider>();
        // The value is set before the listener is added below, so this assignment cannot update
        // the percent label.
        m.EffectsSlider.value = 1;
        m.SliderPercent = Txt("EffectsPercent", ui);
        // Each change of the effects slider passes its new value to UpdateLabel of the
        // ShowSliderValue on the percent label's object.
        m.EffectsSlider.onValueChanged.AddListener(m.SliderPercent.gameObject.AddComponent<ShowSliderValue>().UpdateLabel);
        m.EffectsAudio = Src(Go("ButtonAudio", ui), Clip("click"));
        m.EffectsAudio.gameObject.AddComponent<VolumeHandler>();

        var mm = m.MainMenuObject = Go("Main Menu", ui);
        mm.AddComponent<Animator>();
        m.Page2 = Go("Page2GameMode", mm.transform);
        m.Page3 = Go("Page3StoryMode", mm.transform);
        m.Page4 = Go("Page4SurvivalMode", mm.transform);
        m.Missions = Go("Missions", m.Page3.transform);
        m.Loading = Go("Loading", mm.transform);
        m.NotiPanel = Go("NotiPanel", mm.transform);
        m.MainMenuImages = Gos("MenuImage", mm.transform, 2);
        // Seven level buttons are made, but the controllers below get only indices 1 to 6, as
        // Level_1 to Level_6; Level_0 goes to neither controller.
        m.LevelButtons = Gos("Level_", m.Page3.transform, 7);
        m.MissionButtons = Gos("Mission_", m.Missions.transform, 16);
        // The survival mission buttons share the Missions parent with the 16 story mission buttons
        // but start inactive.
        m.SurvivalButtons = Gos("SurvivalMission_", m.Missions.transform, 16, false);
        m.Containers = Gos("Container", m.Page3.transform, 3);
        m.GameTypeText = Txt("GameTypeText", mm.transform);
        m.LevelText = Txt("LevelText", mm.transform);
        m.DetailsText = Txt("DetailsText", mm.transform);
        // The store starts inactive, so the shop scripts added to it below get no Awake until
        // something activates it.
        m.Store = Go("Store", ui, false);

        // The two controllers are wired differently. Only CanvasChanger receives the survival
        // buttons, the quality object, the game-type text, the containers, the gun data and the
        // mission total. Its missioncompleted array has 11 entries, against 6 for canvaschanger2.
        if (!useCanvasChanger2)
        {
            var c = m.Canvas = mm.AddComponent<CanvasChanger>();
            c.Mainmenu = mm; c.Store = m.Store; c.Page2gameMode = m.Page2; c.Page3StoryMode = m.Page3; c.Page4SurvivalmodeMode = m.Page4;
            c.Missions = m.Missions; c.lOADING = m.Loading; c.missions = m.MissionButtons; c.levelss = m.SurvivalButtons;
            c.MainMenuImages = m.MainMenuImages; c.qUALITYsETTINGoBJ = m.Quality; c.GameTypeText = m.GameTypeText;
            c.Leveltext = m.LevelText; c.DetailsText = m.DetailsText;
            c.Level_1 = m.LevelButtons[1]; c.Level_2 = m.LevelButtons[2]; c.Level_3 = m.LevelButtons[3];
            c.Level_4 = m.LevelButtons[4]; c.Level_5 = m.LevelButtons[5]; c.Level_6 = m.LevelButtons[6];
            c.NotiPanel = m.NotiPanel; c.Containers = m.Containers;
            c.missioncompleted = new int[11]; c.locationcompleted = new int[6];
            c.gundata = new[] { GunKeys[0] }; c.totalmissions = 96;
        }
        else
        {
            var c = m.Canvas2 = mm.AddComponent<canvaschanger2>();
            c.Mainmenu = mm; c.Store = m.Store; c.Page2gameMode = m.Page2; c.Page3StoryMode = m.Page3; c.Page4SurvivalmodeMode = m.Page4;
            c.Missions = m.Missions; c.lOADING = m.Loading; c.NotiPanel = m.NotiPanel; c.MainMenuImages = m.MainMenuImages;
            c.Level_1 = m.LevelButtons[1]; c.Level_2 = m.LevelButtons[2]; c.Level_3 = m.LevelButtons[3];
            c.Level_4 = m.LevelButtons[4]; c.Level_5 = m.LevelButtons[5]; c.Level_6 = m.LevelButtons[6];
            c.missions = m.MissionButtons; c.Leveltext = m.LevelText; c.DetailsText = m.DetailsText;
            c.missioncompleted = new int[6]; c.locationcompleted = new int[6];
        }

        // Upgrade shop with its coin purchases.
        var shop = m.UpgradeShop = m.Store.AddComponent<UniversalStore>();
        // Khariddari's Awake looks up a Purchaser with GetComponent, so the Purchaser has to be on
        // this same Store object.
        m.Store.AddComponent<Purchaser>();
        m.Store.AddComponent<Khariddari>();
        shop.IsNotIngame = true;
        // The five entries of each text list line up with the five LevelCurrent counters and the
        // five upgrade buttons.
        shop.UpgradesCurrrentLevel = Txts("UpgradeValue", m.Store.transform, 5);
        shop.percentUpgradesCurrrentLevel = Txts("UpgradePercent", m.Store.transform, 5);
        shop.UpgradesCurrentCost = Txts("UpgradeCost", m.Store.transform, 5);
        shop.NextUpgrade = Txts("NextUpgrade", m.Store.transform, 5);
        shop.CurrentRupeeText = Txt("Coins", m.Store.transform);
        shop.CurrentRupeeText2 = Txt("ShopMessage", m.Store.transform);
        shop.UpdradeButtons = Gos("UpgradeButton", m.Store.transform, 5);
        shop.Mainmenu = mm; shop.Store = m.Store; shop.NotiPanel = m.NotiPanel;
        shop.LevelCurrent = new int[5];
        shop.PlayerPanel = Go("PlayerPanel", m.Store.transform);
        // Of the two store panels, only the player panel starts active.
        shop.PrimaryWeaponPanel = Go("PrimaryWeaponPanel", m.Store.transform, false);

        // Stats and progress.
        var statsRoot = Go("StatsDetails", ui);
        var st = m.Stats = statsRoot.AddComponent<StatsDetails>();
        // The stats, progress and options panes sit under this inactive pane. The exit button also
        // starts inactive, and the play button starts active.
        st.StatsDetailsPane = Go("StatsDetailsPane", statsRoot.transform, false);
        st.statsPane = Go("StatsPane", st.StatsDetailsPane.transform);
        st.ProgressPane = Go("ProgressPane", st.StatsDetailsPane.transform);
        st.OptionsPane = Go("OptionsPane", st.StatsDetailsPane.transform);
        st.ExitButton = Go("StatsExit", statsRoot.transform, false);
        st.PlayButton = Go("PlayButton", statsRoot.transform);
        st.DetailsTitle = Txt("DetailsTitle", st.StatsDetailsPane.transform);
        var sp = st.statsPane.transform; var pp = st.ProgressPane.transform;
        st.Highscorevalue = Txt("Highscore", sp); st.Levelvalue = Txt("Level", sp); st.Healthlevelvalue = Txt("Health", sp);
        st.Damagevalue = Txt("Damage", sp); st.FireRatevalue = Txt("FireRate", sp); st.Speedvalue = Txt("Speed", sp);
        st.WeaponName = Txt("WeaponName", sp); st.WeaponType = Txt("WeaponType", sp); st.WeaponDamage = Txt("WeaponDamage", sp);
        st.Complition = Txt("Completion", pp); st.LevelsUnlockedValue = Txt("LevelsUnlocked", pp); st.MissionsunlockedValue = Txt("MissionsUnlocked", pp);
        st.BossesKilledValue = Txt("Bosses", pp); st.StonesFouundValue = Txt("Stones", pp); st.totalKillsValue = Txt("Kills", pp);
        st.SaviourValue = Txt("Friends", pp); st.distructionvalue = Txt("Builds", pp);
        // The war state label starts as "LOCKED".
        st.WarofDistructionState = Txt("WarState", pp, "LOCKED"); st.WarofdistructionDetails = Txt("WarDetails", pp);

        var misc = Go("MenuButtons", ui);
        m.Rate = misc.AddComponent<Rateandreview>();
        m.Exit = misc.AddComponent<eXIT>();
        // This panel starts inactive and is handed to Soundonclick as its firstrun object.
        m.FirstRunPanel = Go("FirstRunPanel", misc.transform, false);
        m.CheatText = Txt("CheatText", misc.transform);
        m.Sound = misc.AddComponent<Soundonclick>();
        m.Sound.sfxButton = Clip("button");
        m.Sound.source = Src(misc);
        m.Sound.firstrun = m.FirstRunPanel;
        m.Sound.cheat = m.CheatText;

        // The 3D menu island: walking into a marker picks its mission (the twin-controller menu has none).
        if (useCanvasChanger2) return m;
        // The player starts well away from the markers: its distance to the one at (5, 0, 0) is
        // about 20.6, far beyond the 0.5 + 1.5 = 2 units at which the spheres meet. No trigger
        // fires until it moves.
        m.MenuPlayer = Go("MenuPlayer", new Vector3(0, 0, -20));
        m.MenuPlayer.tag = "Player";
        Collider<SphereCollider>(m.MenuPlayer, false, 0.5f);
        // In Unity a trigger message needs a Rigidbody on one of the two colliders; because this
        // one is kinematic, physics does not push it.
        m.MenuPlayer.AddComponent<Rigidbody>().isKinematic = true;
        var marker = Go("MissionMarker_2", new Vector3(5, 0, 0));
        Collider<SphereCollider>(marker, true, 1.5f);
        var ms = m.MissionMarker = marker.AddComponent<MissionSelector>();
        // The label and the off-screen arrow are prefabs, kept out of the scene themselves.
        ms.TargetSprite = IndicatorPrefab("MissionLabel");
        ms.OffScreenSprite = PlainImagePrefab("MissionArrow");
        ms.MissionNumber = 2; ms.MissionLabel = "Mission 2"; ms.maxMissiondiff = 5; ms.minMissiondiff = 2;
        var trig = Go("MissionTrigger_3", new Vector3(-5, 0, 0));
        Collider<SphereCollider>(trig, true, 1.5f);
        // The second marker uses ChangemissionWithtrigger instead of MissionSelector and has only
        // a mission number set.
        m.TriggerMarker = trig.AddComponent<ChangemissionWithtrigger>();
        m.TriggerMarker.MissionNumber = 3;
        return m;
    }
}
