// The mission scene (build index 1): the player with guns, the enemy pools and areas, objectives,
// the HUD, pause, store, rebirth and result screens, dialogues, and the survival waves when the
// saved level is the survival level 10 (the tutorial parts when the saved mission is 0).
using System;
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Holds the objects that Mission builds so that later steps and callers can reach them. The
    /// Tuto fields are filled only when the tutorial setup runs, and WavePanel, WaveCompletePanel
    /// and WaveTexts only when the survival setup runs; in other cases they stay null.
    /// </summary>
    public class MissionScene
    {
        public GameObject Player, GunBarrelEnd, Gamemanager, Objectives, MenuCanvas, EnemyManagerObject, Shop, Ground, Camera, Extraction;
        public GameObject PausePanel, MissionPanel, StorePanel, RebirthPanel, QualityPanel, NextMissionButton, ShopButton, DialogSystem, IntroDialogues;
        public GameObject WavePanel, WaveCompletePanel, EnemyPrefab, ShooterPrefab, AmmoBoxPrefab, SoulPrefab, BulletPrefab, GrenadePrefab;
        public GameObject[] Guns, WaypointSets, StoryOnlyObjects;
        public PlayerHealth Health;
        public ClickToMove Click;
        public PlayerShooting Shooting;
        public ManageGame Manager;
        public ObjectiveMultiple Multiple;
        public ObjectiveKills Kills;
        public PauseManager Pause;
        public IngameStore Store;
        public UniversalStore UpgradeShop;
        public EnemyManager Enemies;
        public DialogueManager Dialogues;
        public GameOverManager GameOver;
        public Text AnimateText, CoinsText, ScoreText, HealthText, ArmorText, ResultText, ResultScore, ResultCoins, CountDown, LowNoti;
        public Text[] AmmoTexts, WaveTexts;
        public bool Survival, Tutorial;
        public triggertuto Tuto;
        public showmainmasg TutoMessage;
        public GameObject[] TutoEnemies, TutoBullets, TutoMarkers;
        public ScreenQuality Quality;
    }
    /// <summary>
    /// Holds the scene from the most recent Mission call; each call replaces it.
    /// </summary>
    public static MissionScene Level;

    /// <summary>
    /// Reflection lets this set public or non-public instance fields by name. GetField returns null
    /// when no such field is found, which includes private fields declared only on a base class,
    /// and the SetValue call then throws a NullReferenceException. A value whose type the field
    /// cannot accept makes SetValue throw an ArgumentException.
    /// </summary>
    public static void SetPrivate(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    /// <summary>
    /// Builds the scene in dependency order: ground and HUD, player and guns, camera, game manager,
    /// waypoint rings and enemy prefabs, objectives, menus and store, dialogues and story props.
    /// The survival or tutorial extras come last because they read objects made in the earlier
    /// steps.
    /// </summary>
    public static MissionScene Mission()
    {
        var s = Level = new MissionScene();
        // Level 10 means survival. The tutorial needs mission 0 on any other level, so level 10
        // with mission 0 counts as survival only, and the two flags are never both true.
        s.Survival = SaveGame.loadcurrentlevel() == 10;
        s.Tutorial = !s.Survival && SaveGame.loadcurrentmiss() == 0;
        LayerMask.NameToLayer("Shootable");

        s.Ground = Go("Terrain", new Vector3(0, -0.5f, 0));
        s.Ground.tag = "Terrain";
        // The ground covers 400 by 400 units, and because the box is 1 unit tall and sits at y
        // -0.5, its top face lies at y 0.
        s.Ground.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);
        s.Ground.AddComponent<Terrain>();

        var hud = Go("HUDCanvas", null, true, typeof(RectTransform));
        hud.AddComponent<Canvas>();
        var ht = hud.transform;
        Txt("SurviveText", ht);
        s.ScoreText = Txt("ScoreText", ht);
        // The global:: qualifier is needed because using CompleteProject brings in a second
        // ScoreManager. As a result the score text and the coin text carry two different
        // ScoreManager types.
        s.ScoreText.gameObject.AddComponent<global::ScoreManager>();
        s.CoinsText = Txt("CoinsText", ht);
        var coinScore = s.CoinsText.gameObject.AddComponent<CompleteProject.ScoreManager>();
        coinScore.P_Reward_Audio = Clip("coin"); coinScore.P_reward_Source = Src(s.CoinsText.gameObject);
        // Creates three ammo texts, one for each weapon index, which are later handed to
        // shooting.bulletText.
        s.AmmoTexts = Txts("AmmoText", ht, 3);
        s.HealthText = Txt("HealthText", ht);
        s.ArmorText = Txt("ArmorText", ht);
        var healthSlider = Sld("HealthSlider", ht);
        var damageImage = Go("DamageImage", ht, true, typeof(RectTransform)).AddComponent<Image>();

        // ---- player ----
        var p = s.Player = Go("Player", new Vector3(0, 0, 0));
        p.tag = "Player";
        var agent = p.AddComponent<NavMeshAgent>();
        // Player speed 6 is twice the enemy agent speed of 3 set in EnemyPrefab.
        agent.speed = 6;
        p.AddComponent<Animator>();
        Src(p, Clip("hurt"));
        Collider<CapsuleCollider>(p, false, 0.5f).center = new Vector3(0, 1, 0);
        // The body is kinematic so that physics forces do not push the player while the
        // NavMeshAgent steers it.
        p.AddComponent<Rigidbody>().isKinematic = true;
        var heart = Go("Heart", new Vector3(0, 1, 0), p.transform);
        var gun = s.GunBarrelEnd = Go("GunBarrelEnd", p.transform);
        // The muzzle root sits 1 unit up and 0.5 forward of the player.
        gun.transform.localPosition = new Vector3(0, 1, 0.5f);
        gun.AddComponent<ParticleSystem>();
        gun.AddComponent<LineRenderer>();
        Src(gun);
        gun.AddComponent<Light>();
        Collider<SphereCollider>(gun, true, 5f).enabled = false;
        var shooting = s.Shooting = gun.AddComponent<PlayerShooting>();

        // Both shell prefabs are built before the loop because every gun entry reads the bullet
        // prefab's Rigidbody.
        s.BulletPrefab = ShellPrefab("Bullet", false);
        s.GrenadePrefab = ShellPrefab("Grenade", true);
        string[] names = { "Pistol", "Rifle", "Bazooka" };
        s.Guns = new GameObject[3];
        shooting.weaponTypeOb = new PlayerShooting.WeaponsTypeT[3];
        // Index 0 is Pistol, 1 is Rifle and 2 is Bazooka, and this order holds across Guns,
        // weaponTypeOb, weapons, Ammo, audioShoot and m_Shell. Each weapon type holds one gun,
        // whose muzzle child sits 0.5 units forward.
        for (int i = 0; i < 3; i++)
        {
            s.Guns[i] = Go(names[i], gun.transform);
            var fire = Go(names[i] + "Muzzle", s.Guns[i].transform);
            fire.transform.localPosition = new Vector3(0, 0, 0.5f);
            shooting.weaponTypeOb[i] = new PlayerShooting.WeaponsTypeT
            {
                Guns = new[] { new PlayerShooting.Gun {
                    Gun_Prefab = s.Guns[i], FireTransform_G = new[] { fire.transform }, Shell_m_Bullet = s.BulletPrefab.GetComponent<Rigidbody>(),
                    Gun_Key = GunKeys[i], Gun_Name = names[i], UnlockStateHash1 = GunStatePair1, UnlockStateHash2 = GunStatePair2,
                    GetgunHasha = GunKeyPair1, GetgunHashb = GunKeyPair2 } }
            };
        }
        // The arguments run name, cost, fireRate, damage, range, RoundTime, BulletsPerRound. For
        // example, Rifle costs 500 and has fireRate 0.2, damage 15, range 16, RoundTime 0.8 and 5
        // bullets per round.
        shooting.weapons = new[] { Weapon(names[0], 0, 0.5f, 15, 12, 1f, 3), Weapon(names[1], 500, 0.2f, 15, 16, 0.8f, 5), Weapon(names[2], 1500, 1f, 60, 14, 2f, 1) };
        // Starting ammo is 60, 90 and 5, matching pistol, rifle and bazooka.
        shooting.Ammo = new[] { 60, 90, 5 };
        shooting.bulletText = s.AmmoTexts;
        shooting.audioShoot = new[] { Clip("pistol"), Clip("rifle"), Clip("bazooka") };
        // The bazooka slot gets the grenade prefab's Rigidbody; the pistol and rifle both share
        // the bullet's.
        shooting.m_Shell = new[] { s.BulletPrefab.GetComponent<Rigidbody>(), s.BulletPrefab.GetComponent<Rigidbody>(), s.GrenadePrefab.GetComponent<Rigidbody>() };
        shooting.m_FireTransform = gun.transform;

        var health = s.Health = p.AddComponent<PlayerHealth>();
        health.heart = heart; health.healthSlider = healthSlider; health.damageImage = damageImage;
        health.HealthText = s.HealthText; health.Armor_text = s.ArmorText;
        // A startingHealth of 300 equals 30 times the enemy attackDamage of 10 set in EnemyPrefab.
        health.deathClip = Clip("death"); health.NormalClip = Clip("hurt"); health.startingHealth = 300;
        var click = s.Click = p.AddComponent<ClickToMove>();
        // Both shooting fields point at the same PlayerShooting component.
        click.shootingScript = shooting; click.playerShotting = shooting; click.Dist = 60; click.Gun = gun;

        var cam = s.Camera = Go("Main Camera", new Vector3(0, 15, -12));
        cam.tag = "MainCamera";
        // LookAt runs before CameraFollow is added, so from (0, 15, -12) the camera starts angled
        // down at the origin, where the player spawns.
        cam.transform.LookAt(Vector3.zero);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraFollow>().target = p.transform;

        // ---- game manager ----
        var gm = s.Gamemanager = Go("Gamemanager");
        var manager = s.Manager = gm.AddComponent<ManageGame>();
        var changer = gm.AddComponent<ChangeObjective>();
        health.gamemanager = gm;
        // The ID joins the saved level and mission; for example, level 3 mission 2 gives
        // mission_3_2, and survival at mission 0 gives mission_10_0.
        manager.Player = p; manager.is_Survival_Mode = s.Survival; manager.Mission_ID = "mission_" + SaveGame.loadcurrentlevel() + "_" + SaveGame.loadcurrentmiss();
        manager.Gift_Money = 100;
        var res = Go("ResultTexts", ht);
        manager.scoreText = s.ResultScore = Txt("ResultScore", res.transform);
        manager.CoinText = s.ResultCoins = Txt("ResultCoins", res.transform);
        manager.missionstatsText = s.ResultText = Txt("ResultTitle", res.transform);
        manager.scoreanimate = Txt("ScoreCountUp", res.transform);
        manager.coinanimate = Txt("CoinCountUp", res.transform);
        manager.Soulstext = Txt("SoulsText", ht); manager.LegendSoulstext = Txt("LegendSouls", ht); manager.SoulSlider = Sld("SoulSlider", ht);
        // The soul slider runs from its default minimum of 0 up to 1000.
        manager.SoulSlider.maxValue = 1000;
        manager.Rebirth_Souls_Text = Txt("RebirthSouls", ht, "10"); manager.Rebirth_Coins_Text = Txt("RebirthCoins", ht, "200");
        manager.Rebirth_Ads_text = Txt("RebirthAds", ht, "Watch 1 Ad");
        // The four bonus slots line up with the four objective text slots built below.
        manager.bonus = new int[4];
        manager.efxSource = Src(gm, Clip("count")); manager.musicSource = Src(gm, Clip("music")); manager.soulClip = Clip("soul");

        // ---- enemies ----
        var em = s.EnemyManagerObject = Go("EnemyManager");
        changer.Manager = em;
        var enemies = s.Enemies = em.AddComponent<EnemyManager>();
        // Creates seven waypoint sets: sets 0 to 5 feed SpawnArea0 to SpawnArea5, and set 6 feeds
        // SpawnAreaCustom and the survival waves.
        s.WaypointSets = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            s.WaypointSets[i] = Go("Waypoints" + i);
            var w = s.WaypointSets[i].AddComponent<Waypoints>();
            w.wayPointsall = new Transform[4];
            for (int k = 0; k < 4; k++)
            {
                // Waypoint k lies at angle k × 90° on a ring of radius 18 + 4i. Set 0 (radius 18)
                // gives about (18,0,0), (0,0,18), (-18,0,0) and (0,0,-18), up to float rounding;
                // set 6 has radius 42. The rings are 4 units apart, so none overlap.
                float a = k * Mathf.PI / 2, r = 18 + 4 * i;
                var wp = Go("Waypoint" + i + "_" + k, new Vector3(r * Mathf.Cos(a), 0, r * Mathf.Sin(a)), s.WaypointSets[i].transform);
                wp.tag = "Respawn";
                Collider<SphereCollider>(wp, true, 1f);
                w.wayPointsall[k] = wp.transform;
            }
        }
        enemies.Waypoints = s.WaypointSets;
        // Takes only the first three waypoints of a set, dropping the fourth one on the negative z
        // side.
        Transform[] Area(int i) => s.WaypointSets[i].GetComponent<Waypoints>().wayPointsall.Take(3).ToArray();
        enemies.SpawnArea0 = Area(0); enemies.SpawnArea1 = Area(1); enemies.SpawnArea2 = Area(2);
        enemies.SpawnArea3 = Area(3); enemies.SpawnArea4 = Area(4); enemies.SpawnArea5 = Area(5); enemies.SpawnAreaCustom = Area(6);
        // The three numbers per area sum to 4 in area 0 and grow to 11 in area 5. The tutorial
        // setup later replaces area 0's numbers.
        enemies.limitSpawnArea0 = new[] { 2, 1, 1 }; enemies.limitSpawnArea1 = new[] { 3, 1, 1 }; enemies.limitSpawnArea2 = new[] { 3, 2, 1 };
        enemies.limitSpawnArea3 = new[] { 4, 2, 2 }; enemies.limitSpawnArea4 = new[] { 4, 3, 2 }; enemies.limitSpawnArea5 = new[] { 5, 3, 3 };
        enemies.limitSpawnAreaCustom = new[] { 1, 1, 1 };
        enemies.min_stopping_Distance = new[] { 3 };
        // The ammo box and soul prefabs must exist before EnemyPrefab runs, because it copies
        // s.AmmoBoxPrefab and s.SoulPrefab into each enemy; in the reverse order those fields
        // would still be null.
        s.AmmoBoxPrefab = AmmoBox();
        s.SoulPrefab = Go("Soul");
        s.SoulPrefab.AddComponent<SoulsScript>().TotalSoulstogive = 1;
        EngineHost.Prefab(s.SoulPrefab);
        s.EnemyPrefab = EnemyPrefab("EnemyWalker", false, s);
        s.ShooterPrefab = EnemyPrefab("EnemyShooter", true, s);
        // Walk and run both use the walker prefab; only the shoot slot uses the shooter.
        enemies.enemyWalk = new[] { s.EnemyPrefab }; enemies.enemyRun = new[] { s.EnemyPrefab }; enemies.enemyShoot = new[] { s.ShooterPrefab };
        enemies.SpawnLimitWalk = 5; enemies.SpawnLimitRun = 3; enemies.SpawnLimitShoot = 3; enemies.willGrow = true;
        enemies.enemywalkcheck = true; enemies.enemyRuncheck = true; enemies.enemyShootcheck = true;
        // Auto-spawning is on only in story missions, meaning neither tutorial nor survival.
        enemies.autoSpawn = !s.Tutorial && !s.Survival; enemies.spawnTime = 3; enemies.Level = 1;

        // ---- objectives ----
        var obj = s.Objectives = Go("Objectives");
        var multi = s.Multiple = obj.AddComponent<ObjectiveMultiple>();
        var ot = Go("ObjectiveHud", ht).transform;
        multi.TextFieldObjectivesTitleHud = Txts("ObjectiveTitle", ot, 4);
        // Creates one GameObject per title text, in the same order as the texts.
        multi.ObjectTextFieldObjectivehud = multi.TextFieldObjectivesTitleHud.Select(t => t.gameObject).ToArray();
        multi.TextFieldObjectiveBonusHud = Txts("ObjectiveBonus", ot, 4);
        multi.ObjectivesForFinal = Gos("FinalObjective", ot, 4, false);
        multi.TextFieldobjectiveTitleFinal = Txts("FinalTitle", ot, 4);
        multi.TextFieldObjectiveStatFinal = Txts("FinalState", ot, 4);
        multi.TextFieldObjectiveBonusFinal = Txts("FinalBonus", ot, 4);
        multi.Bonusvalue = new int[4];
        multi.LowNotiPane = Go("LowNotiPane", ot);
        multi.LownotiContinueButton = Go("LowNotiContinue", ot);
        multi.LowNotiDetailsText = s.LowNoti = Txt("LowNotiDetails", ot);
        multi.MissionCompleteAudioSource = Src(obj); multi.MissionCompleteAudioClip = Clip("mission complete");
        multi.title_Text_BonusObj = Txt("BonusTitle", ot); multi.details_Text_BonusObj = Txt("BonusDetails", ot); multi.Extra_Info_BonusObj = Txt("BonusExtra", ot);
        multi.BonusObjectives = Enumerable.Range(0, 4).Select(i => new ObjectiveMultiple.BonusObjectivesList()).ToArray();
        multi.stateMultipleobjectives = new bool[4]; multi.levelMultibleobjectives = new int[4];
        multi.audioMainMissionComplete = Clip("main complete"); multi.audioBonusMissionComplete = Clip("bonus complete");
        multi.audioTriggerObjectives = new[] { Clip("pickup"), Clip("objective") };
        multi.audioSourceMainMission = Src(obj); multi.audioSourceBonusMissions = Src(obj); multi.audioSourceTriggers = Src(obj);
        s.Extraction = Go("Extraction", new Vector3(0, 0, 30));
        // The object is deactivated before its components are added, so their Awake calls wait
        // until something activates it.
        s.Extraction.SetActive(false);
        Collider<SphereCollider>(s.Extraction, true, 2f);
        var exit = s.Extraction.AddComponent<ObjectiveTrigger>();
        exit.TriggerTypeMissionComplete = true; exit.willDestroyOnLoad = true; exit.TextOnObjectiveComplete = "Extracted"; exit.audioType = 1;
        multi.ObjMissionComplete = s.Extraction;

        var killObj = Go("KillObjective", obj.transform, false);
        var kills = s.Kills = killObj.AddComponent<ObjectiveKills>();
        // The kill count is fixed at 3, in line with the KILL 3 ENEMIES title below.
        kills.minKills = kills.maxKills = 3; kills.Objectivelevel = 2; kills.isFinalObjective = true;
        // Each branch puts the kill objective into one list pair and gives the other pair empty
        // arrays rather than null. Each objective list therefore has the same length as its title
        // list: 1 and 1, or 0 and 0.
        if (s.Survival)
        {
            multi.multipleSurvivalObjectiveToEnable = new[] { killObj };
            multi.StringForSurvivalMultiObjsTitleonHudAndFinal = new[] { "SURVIVE ALL THE WAVES" };
            multi.multipleObjectiveToEnable = new GameObject[0];
            multi.StringForMultiObjsTitleonHudAndFinal = new string[0];
        }
        else
        {
            multi.multipleObjectiveToEnable = new[] { killObj };
            multi.StringForMultiObjsTitleonHudAndFinal = new[] { "KILL 3 ENEMIES" };
            multi.multipleSurvivalObjectiveToEnable = new GameObject[0];
            multi.StringForSurvivalMultiObjsTitleonHudAndFinal = new string[0];
        }

        // ---- pause, store, rebirth and result screens ----
        var mc = s.MenuCanvas = Go("MenuCanvas", null, true, typeof(RectTransform));
        // The menu canvas starts with its Canvas component disabled.
        mc.AddComponent<Canvas>().enabled = false;
        var pause = s.Pause = mc.AddComponent<PauseManager>();
        pause.PausePanel = s.PausePanel = Go("PausePanel", mc.transform, false);
        pause.MissionPanel = s.MissionPanel = Go("MissionPanel", mc.transform, false);
        pause.StorePanel = s.StorePanel = Go("StorePanel", mc.transform, false);
        pause.NextMissionButton = s.NextMissionButton = Go("NextMissionButton", s.MissionPanel.transform, false);
        s.RebirthPanel = Go("RebirthPanel", mc.transform);
        s.CountDown = Txt("CountDown", s.RebirthPanel.transform);
        Go("RebirthButton", s.RebirthPanel.transform);
        pause.Rebirthpanel = s.RebirthPanel;
        pause.qUALITYpANEL = s.QualityPanel = Go("QualityPanel", mc.transform, false);
        var q = s.Quality = s.QualityPanel.AddComponent<ScreenQuality>();
        q.inGame = true;
        q.QualitySlider = Sld("QualitySlider", s.QualityPanel.transform); q.QualityText = Txts("QualityText", s.QualityPanel.transform, 2);
        q.ResolutionSlider = Sld("ResolutionSlider", s.QualityPanel.transform); q.ResolutionText = Txts("ResolutionText", s.QualityPanel.transform, 2);
        q.ApplyButton = Gos("Apply", s.QualityPanel.transform, 2);
        s.ShopButton = Go("Shop_Button", ht);

        var animText = Go("AnimateText", ht, true, typeof(RectTransform));
        s.AnimateText = multi.LowNotiAnimateText = animText.AddComponent<Text>();
        var animator = animText.AddComponent<AnimateTexts>();
        animator.m_Shell = PopupPrefab("Popup"); animator.MainAnimator = PopupPrefab("MainPopup"); animator.m_FireTransform = animText.transform;

        var shop = s.Shop = Go("Shop_Updated", mc.transform);
        shop.AddComponent<Animator>().AddEvent("Hide", 0.5f, "EnableDisableCanvas");
        shop.AddComponent<Purchaser>();
        shop.AddComponent<Khariddari>();
        var store = s.Store = shop.AddComponent<IngameStore>();
        // These two fields are set by name through SetPrivate, so renaming either field makes this
        // line throw at runtime.
        SetPrivate(store, "key", "store-key"); SetPrivate(store, "salt", "store-salt");
        store.Activation_Condition = 2;
        // The store has three pages, and Contents, BasicUi, Elements, Enter_Button and
        // EnterButton_Text are parallel arrays of three entries each.
        store.Contents = Gos("StorePage", shop.transform, 3);
        store.BasicUi = Gos("StoreBasic", shop.transform, 3);
        store.Elements = Gos("StoreElements", shop.transform, 3, false);
        store.Enter_Button = Gos("StoreEnter", shop.transform, 3);
        store.EnterButton_Text = Gos("StoreEnterText", shop.transform, 3);
        store.Exit_Button = Go("StoreExit", shop.transform);
        // There are eight prices; store index i reads cost[i].
        store.cost = new[] { 100, 300, 150, 250, 200, 800, 100, 400 };
        store.Coin_text = Txt("StoreCoins", shop.transform); store.Armor_text = s.ArmorText;
        // The store gets the same PlayerHealth and PlayerShooting instances the player uses.
        store.script_PlayerHealth = health; store.script_PlayerShoot = shooting;
        pause.store = store;
        var up = s.UpgradeShop = shop.AddComponent<UniversalStore>();
        up.isNotMainMenu = true;
        // Five upgrades share one index across the four text arrays, the buttons and LevelCurrent,
        // each of length 5.
        up.UpgradesCurrrentLevel = Txts("UpgradeValue", shop.transform, 5);
        up.percentUpgradesCurrrentLevel = Txts("UpgradePercent", shop.transform, 5);
        up.UpgradesCurrentCost = Txts("UpgradeCost", shop.transform, 5);
        up.NextUpgrade = Txts("NextUpgrade", shop.transform, 5);
        up.CurrentRupeeText = Txt("Coins", shop.transform); up.CurrentRupeeText2 = Txt("ShopMessage", shop.transform);
        up.UpdradeButtons = Gos("UpgradeButton", shop.transform, 5);
        up.LevelCurrent = new int[5];

        // ---- game over animation and dialogues ----
        var over = Go("GameOverAnimator", ht);
        var overAnim = over.AddComponent<Animator>();
        // Two events are registered on the same clip name and time.
        overAnim.AddEvent("Showobj", 2f, "StartBeginingDialog");
        overAnim.AddEvent("Showobj", 2f, "UnlockPlayer");
        var go = s.GameOver = over.AddComponent<GameOverManager>();
        go.playerHealth = health;

        var ds = s.DialogSystem = Go("DialogSystem", ht, false);
        var dm = s.Dialogues = ds.AddComponent<DialogueManager>();
        dm.DialogueText = Txt("DialogueText", ds.transform);
        dm.DialogueImage = Go("DialogueImage", ds.transform, true, typeof(RectTransform)).AddComponent<Image>();
        dm.DialogueAudio = Src(ds); dm.CameraToMove = Go("DialogueCamera").transform;
        // These arrays give room for ten entries; the intro below supplies three lines.
        dm.Dialogues = new string[10]; dm.audioDialogues = new AudioClip[10]; dm.Sprites = new Sprite[10]; dm.Spriteindex = new int[10];
        dm.Camera_Transforms = new Transform[10]; dm.Index_Camera_Transforms = new int[10];
        var intro = s.IntroDialogues = Go("IntroDialogues", ht, false);
        var sd = intro.AddComponent<SetDialogues>();
        sd.DialogSystem = ds;
        sd.setDialogues = new[] { "Commander: The island is overrun.", "Commander: Clear the landing zone.", "Commander: Then get to the extraction point." };
        sd.setaudioDialogues = new[] { Clip("line1"), Clip("line2"), Clip("line3") };
        sd.setSprites = new[] { new Sprite { name = "commander" } }; sd.setTotalSprites = 1;
        // Every one of the three lines uses sprite index 0, the only sprite given. The totals 3
        // and 1 match the lengths of the line and sprite arrays.
        sd.setSpriteindex = new[] { 0, 0, 0 }; sd.setTotalDialogues = 3; sd.AudioDialouges = true; sd.isFirst = true;
        sd.TextDialoGComplete = "Good luck, soldier.";
        // The dialog system object itself is the one listed to be disabled when the dialogue
        // closes.
        sd.Disable_GameOBJs_OnClose = true; sd.GameOBJ_DisableOnClose = new[] { ds };
        go.BeginingDialogue = intro;

        // ---- story-only objects, switched off in survival ----
        var story = Go("StoryProps");
        s.StoryOnlyObjects = Gos("StoryProp", story.transform, 2);
        var sw = story.AddComponent<disableobjectsInSurvivalMode>();
        // The enable list is an empty array rather than null.
        sw._Disable = true; sw.GameObjectsToDisable = s.StoryOnlyObjects; sw.GameObjectsToEnable = new GameObject[0];

        // These calls run last because both read objects made above, and both find the HUD by
        // name.
        if (s.Survival) SurvivalWaves(s, manager);
        if (s.Tutorial) TutorialParts(s);
        return s;
    }

    /// <summary>
    /// The name fills name, weaponName and the description, so Pistol gets the description "Pistol
    /// of the squad".
    /// </summary>
    static WeaponObject Weapon(string name, int cost, float rate, int damage, float range, float roundTime, int perRound) =>
        new WeaponObject { name = name, weaponName = name, cost = cost, fireRate = rate, damage = damage, range = range, RoundTime = roundTime, BulletsPerRound = perRound, decription = name + " of the squad" };

    /// <summary>
    /// Bullet and grenade share the same body, collider and explosion child; only the grenade gets
    /// throwgranade.
    /// </summary>
    static GameObject ShellPrefab(string name, bool grenade)
    {
        var g = Go(name);
        g.AddComponent<Rigidbody>();
        Collider<SphereCollider>(g, true, 0.3f);
        var boom = Go(name + "Explosion", g.transform);
        var shell = g.AddComponent<ShellExplosionPlayer>();
        shell.m_ExplosionParticles = boom.AddComponent<ParticleSystem>();
        shell.m_ExplosionAudio = Src(boom, Clip("explosion"));
        if (grenade) g.AddComponent<throwgranade>();
        return EngineHost.Prefab(g);
    }

    static GameObject PopupPrefab(string name)
    {
        var g = Go(name, null, true, typeof(RectTransform));
        g.AddComponent<Text>();
        // Each popup copy gets a Destroytime of 2.
        g.AddComponent<AnimatedText>().Destroytime = 2;
        return EngineHost.Prefab(g);
    }

    static GameObject AmmoBox()
    {
        var g = Go("AmmoBox");
        Collider<SphereCollider>(g, true, 1f);
        var t = g.AddComponent<ObjectiveTrigger>();
        // Each pickup is set to add 20 bullets, in line with its +20 Bullets text.
        t.TriggerTypeBullet = true; t.ammoType = 0; t.Bullettoadd = 20; t.willDestroyOnLoad = true;
        t.TextOnObjectiveComplete = "+20 Bullets"; t.audioType = 0;
        return EngineHost.Prefab(g);
    }

    /// <summary>
    /// Walkers and shooters come from this one builder, and the shooter flag changes only the
    /// stopping distance, Shooter and shootdistance.
    /// </summary>
    static GameObject EnemyPrefab(string name, bool shooter, MissionScene s)
    {
        var e = Go(name);
        e.tag = "Enemy"; e.layer = LayerMask.NameToLayer("Shootable");
        var agent = e.AddComponent<NavMeshAgent>();
        // A shooter stops at 8 units, inside its shootdistance of 15; a walker stops at 1.5,
        // inside its shootdistance of 2.
        agent.speed = 3; agent.stoppingDistance = shooter ? 8 : 1.5f;
        e.AddComponent<Animator>().AddEvent("Dead", 1f, "StartSinking");
        Src(e, Clip("enemy hurt"));
        Collider<CapsuleCollider>(e, false, 0.5f).center = new Vector3(0, 1, 0);
        // The capsule (radius 0.5) and the sphere (radius 1.5) are both centred 1 unit up.
        Collider<SphereCollider>(e, true, 1.5f).center = new Vector3(0, 1, 0);
        e.AddComponent<Rigidbody>().isKinematic = true;
        var eyes = Go("Eyes", e.transform); eyes.transform.localPosition = new Vector3(0, 1, 0.3f);
        var flag = Go("Flag", e.transform).AddComponent<MeshRenderer>();
        Go("HitParticles", e.transform).AddComponent<ParticleSystem>();
        var firePoint = Go("FirePoint", e.transform); firePoint.transform.localPosition = new Vector3(0, 1.2f, 0.8f);

        var health = e.AddComponent<EnemyHealth>();
        // Each enemy has 30 health and is worth 10 score.
        health.startingHealth = 30; health.deathClip = Clip("enemy death"); health.scoreValue = 10;
        var attack = e.AddComponent<EnemyAttack>();
        // Three bullets per round, spaced 0.2 to 0.4 apart, with 2 to 4 between rounds.
        attack.NextBulletRange = new[] { 0.2f, 0.4f }; attack.NextRoundRange = new[] { 2, 4 }; attack.NoooBulletsinOneRound = 3;
        attack.attackDamage = 10; attack.Shooter = shooter; attack.shootdistance = shooter ? 15 : 2;
        // Each EnemyPrefab call builds its own enemy shell, so the walker and the shooter do not
        // share one.
        attack.m_Shell = EnemyShellPrefab(); attack.m_FireTransform = firePoint.transform;
        attack.m_ShootingAudio = Src(firePoint); attack.m_FireClip = Clip("enemy shot"); attack.laugh = Clip("laugh");
        var slider = e.AddComponent<EnemyHealthSlider>();
        slider.TargetSprite = IndicatorPrefab("EnemyHealthBar"); slider.OffScreenSprite = PlainImagePrefab("EnemyArrow");
        var drops = e.AddComponent<objectSpawner>();
        // An empty spawnlocations array rather than null.
        drops.ObjectTospawn = s.AmmoBoxPrefab; drops.notSpawnAsChild = true; drops.spawnlocations = new Transform[0];
        var souls = e.AddComponent<SpawnSouls>();
        souls.SoulPrefab = s.SoulPrefab; souls.notSpawnAsChild = true;
        var ai = e.AddComponent<StatePatternEnemy>();
        ai.AI = true; ai.Walker = true; ai.eyes = eyes.transform; ai.meshRendererFlag = flag;
        ai.sourceEnemyConcious = Src(eyes); ai.audioEnemyConcious = new[] { Clip("enemy alert") };
        // Four empty slots, one for each of the four waypoints in a set.
        ai.wayPoints = new Transform[4]; ai.min_StopDistance = 1; ai.sightRange = 20;
        return EngineHost.Prefab(e);
    }

    /// <summary>
    /// Returns the Rigidbody because EnemyAttack.m_Shell takes a Rigidbody.
    /// </summary>
    static Rigidbody EnemyShellPrefab()
    {
        var g = Go("EnemyShell");
        var body = g.AddComponent<Rigidbody>();
        Collider<SphereCollider>(g, true, 0.3f);
        var boom = Go("EnemyShellExplosion", g.transform);
        var shell = g.AddComponent<ShellExplosion>();
        shell.m_MaxDamage = 10; shell.m_ExplosionParticles = boom.AddComponent<ParticleSystem>(); shell.m_ExplosionAudio = Src(boom);
        EngineHost.Prefab(g);
        return body;
    }

    static void SurvivalWaves(MissionScene s, ManageGame m)
    {
        // GameObject.Find only returns active objects, so if HUDCanvas is missing or inactive, the
        // .transform access throws a NullReferenceException.
        var ht = GameObject.Find("HUDCanvas").transform;
        m.total_Waves = 3;
        // Wave i has Limit_Spawn {1+i, 1, i} and Enemy_level 1+i, which gives {1,1,0}, {2,1,1} and
        // {3,1,2} at levels 1 to 3. Only the third wave is final, and total_Waves matches the
        // three entries.
        m.Waves = Enumerable.Range(0, 3).Select(i => new ManageGame.waveData
        {
            WaveTime = 5, Limit_Spawn = new[] { 1 + i, 1, i }, Reward = 2, Enemy_level = 1 + i,
            waypointslive = s.WaypointSets[6], Spawn_Time = 1, isFinalWave = i == 2
        }).ToArray();
        m.WavePanel = s.WavePanel = Go("WavePanel", ht, false);
        m.WaveText = Txt("WaveText", s.WavePanel.transform); m.WaveTime = Txt("WaveTime", s.WavePanel.transform);
        m.BestWaveText = Go("BestWave", s.WavePanel.transform); m.BestWaveTime = Txt("BestWaveTime", m.BestWaveText.transform);
        m.WaveComplete_Panel_Extras = s.WaveCompletePanel = Go("WaveCompletePanel", ht, false);
        m.NextWaveButton = Go("NextWaveButton", s.WaveCompletePanel.transform, false);
        m.CloseButton = Go("CloseWaveButton", s.WaveCompletePanel.transform, false);
        // Creates five text slots for the wave-complete panel.
        m.WaveComplete_Text_Assets = s.WaveTexts = Txts("WaveCompleteText", s.WaveCompletePanel.transform, 5);
        m.WaveSound = Src(s.WavePanel); m.Wave_Starting_Clip = Clip("tick"); m.Wave_Started_Clip = Clip("go"); m.Wave_Complete_Clip = Clip("wave done");
    }

    static void TutorialParts(MissionScene s)
    {
        var ht = GameObject.Find("HUDCanvas").transform;
        var note = Go("TutorialMessage", ht);
        note.AddComponent<Animator>();
        var msg = s.TutoMessage = note.AddComponent<showmainmasg>();
        msg.player = s.Player; msg.details = Txt("TutorialDetails", note.transform);

        s.TutoEnemies = Enumerable.Range(0, 3).Select(i =>
        {
            // The three tutorial enemies stand at x -6, 0 and 6 at z 12, and start inactive.
            var e = UnityEngine.Object.Instantiate(s.EnemyPrefab, new Vector3(-6 + 6 * i, 0, 12), Quaternion.identity);
            e.SetActive(false);
            return e;
        }).ToArray();
        s.TutoBullets = Enumerable.Range(0, 5).Select(i =>
        {
            // The five ammo boxes sit at x -10 to 10 in steps of 5 at z -8, and start inactive.
            var b = UnityEngine.Object.Instantiate(s.AmmoBoxPrefab, new Vector3(-10 + 5 * i, 0, -8), Quaternion.identity);
            b.SetActive(false);
            return b;
        }).ToArray();
        s.TutoMarkers = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Marker i sits at z 12 + 6i, which gives 12, 18, 24 and 30.
            var mk = s.TutoMarkers[i] = Go("TutorialObjective" + (i + 1), new Vector3(0, 0, 12 + 6 * i));
            Collider<SphereCollider>(mk, true, 1f);
            mk.AddComponent<hidenoti>();
            // Only the first marker starts active.
            if (i > 0) mk.SetActive(false);
        }
        // Step 3 asks for a score of 200: the 3 tutorial enemies and these 17 give 10 each.
        s.Enemies.limitSpawnArea0 = new[] { 9, 4, 4 };
        s.Objectives.AddComponent<MeshRenderer>();
        Collider<SphereCollider>(s.Objectives, true, 1f);
        // Moves Objectives to z 6, between the player at the origin and the first marker at z 12.
        s.Objectives.transform.position = new Vector3(0, 0, 6);
        var t = s.Tuto = s.Objectives.AddComponent<triggertuto>();
        t.Enemy = s.TutoEnemies; t.Bullets = s.TutoBullets;
        // Markers 0 to 3 map in order to objective1 through objective4.
        t.objective1 = s.TutoMarkers[0]; t.objective2 = s.TutoMarkers[1]; t.objective3 = s.TutoMarkers[2]; t.objective4 = s.TutoMarkers[3];
        t.notification = note; t.player = s.Player; t.enemymanager = s.EnemyManagerObject;
        t.waytuto = Go("TutorialWay"); t.wayMain = Go("MainWay", null, false);
        t.details = msg.details; t.Score = s.ScoreText;
    }
}
