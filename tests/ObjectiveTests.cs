/*
 * Runs objective components inside a mission scene and checks how each reports into the shared
 * multiple-objective state, the HUD texts and the saved stats. Each test starts a mission through
 * Quiet, adds objectives with Add and then either raises the game manager's counters directly or
 * moves the player with Walk. Objectives report by their
 * indexOfGameobjectonMultipleObjectiveSctipt slot in stateMultipleobjectives, so the objectives
 * within a test use distinct slots. Frames must run after a counter changes or after a move before
 * the objectives' results can be asserted.
 */
using System;
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ObjectiveTests : GameTest
{
    /// <summary>
    /// Starts level 1, mission 1 by default with the player immortal, so damage only lands after a
    /// test turns Immortal off.
    /// </summary>
    static Scenes.MissionScene Quiet(int level = 1, int mission = 1) => QuietMission(level, mission, immortal: true);

    /// <summary>
    /// Builds a named object inside EngineHost.Build. When a position is given it places the object
    /// there and adds a SphereCollider through Scenes.Collider. It then adds T and runs set on it
    /// before any frame. The component is captured from the build callback and returned after one
    /// step.
    /// </summary>
    static T Add<T>(string name, Action<T> set, Vector3? at = null) where T : Component
    {
        T c = null;
        EngineHost.Build(() =>
        {
            var g = Scenes.Go(name);
            if (at.HasValue) { g.transform.position = at.Value; Scenes.Collider<SphereCollider>(g, true, 1f); }
            c = g.AddComponent<T>();
            set(c);
        });
        EngineHost.Step();
        return c;
    }

    /// <summary>
    /// Moves the player onto the target's position and runs two frames before the caller checks
    /// what the contact did.
    /// </summary>
    static void Walk(Scenes.MissionScene s, Component to)
    {
        s.Player.transform.position = to.transform.position;
        EngineHost.RunFrames(2);
    }

    [Fact]
    public void KillObjectivesCountNormalBossAndBossWithNormal()
    {
        var s = Quiet();
        // Boss needs one boss kill, and Mixed counts boss and normal kills from 2 to 3. AtLeast
        // has a max of 1, below its min of 4.
        var boss = Add<ObjectiveKills>("Boss", o => { o.Boss = true; o.minKills = o.maxKills = 1; o.indexOfGameobjectonMultipleObjectiveSctipt = 1; o.Objectivelevel = 1; o.Finalobjectivetext = "Boss down"; });
        var mixed = Add<ObjectiveKills>("Mixed", o => { o.Boss_With_Normal = true; o.minKills = 2; o.maxKills = 3; o.indexOfGameobjectonMultipleObjectiveSctipt = 2; o.Objectivelevel = 2; o.Finalobjectivetext = "Area clear"; });
        var atLeast = Add<ObjectiveKills>("AtLeast", o => { o.minKills = 4; o.maxKills = 1; o.indexOfGameobjectonMultipleObjectiveSctipt = 3; o.Objectivelevel = 1; });
        // One normal kill completes nothing.
        s.Manager.AddEnemykills();
        EngineHost.Step();
        Assert.Equal(new[] { false, false, false, false }, s.Multiple.stateMultipleobjectives);
        // The boss kill then completes both Boss and Mixed, so Mixed's 2 counts the boss kill
        // together with the earlier normal kill.
        s.Manager.AddBosskills();
        EngineHost.Step();
        Assert.Equal(new[] { false, true, true, false }, s.Multiple.stateMultipleobjectives);
        // Either completed objective may have set the notification last, so both texts are
        // accepted.
        Assert.Contains(s.LowNoti.text, new[] { "Boss down", "Area clear" });
        EngineHost.Step();
        // The popup clone under AnimateText copies the notification text and has been destroyed
        // after 2 seconds.
        var popup = s.AnimateText.transform.Cast<Transform>().First(t => t.name == "MainPopup(Clone)");
        Assert.Equal(s.LowNoti.text, popup.GetComponent<UnityEngine.UI.Text>().text);
        EngineHost.RunSeconds(2f);
        Assert.True(popup == null);
        // Two more normal kills, three in all, complete slot 0, mark its title completed and show
        // the extraction point.
        s.Manager.AddEnemykills(); s.Manager.AddEnemykills();
        EngineHost.Step();
        Assert.True(s.Multiple.stateMultipleobjectives[0] && !s.Multiple.stateMultipleobjectives[3]);
        Assert.Equal("KILL 3 ENEMIES    COMPLETED", s.Multiple.TextFieldObjectivesTitleHud[0].text);
        Assert.Equal("Main Objective Completed.  Go To Extraction point To Finish The Mission", s.LowNoti.text);
        Assert.True(s.Extraction.activeSelf);
        // AtLeast completes only at the fourth normal kill: the boss kill does not count toward
        // its min of 4, and its max of 1 does not hold it back.
        s.Manager.AddEnemykills();
        EngineHost.Step();
        Assert.True(s.Multiple.stateMultipleobjectives[3]);
    }

    [Fact]
    public void RangeRulesForQuestsFriendsAndBuildings()
    {
        var s = Quiet();
        var cave = Scenes.Go("Cave", null, false);
        s.Multiple.BonusObjectives[2].Title_text_BonusObjectives = "Explore the cave";
        s.Multiple.BonusObjectives[2].GameObjBonusObjective = cave;
        // Quests needs exactly 2 and turns on bonus objective 2 when complete. Friends accepts 1
        // to 2, and Builds has min 2 with max 0. Ruins is not a main objective, needs 1 to 3 and
        // is disabled when it closes.
        var quests = Add<ObjectiveQuests>("Quests", o => { o.minQuestValue = o.maxQuestValue = 2; o.indexOfGameobjectonMultipleObjectiveSctipt = 1; o.On_Complete_ActivateBonusObj = true; o.IndexBonusObjectiveonObjectivesScript = new[] { 2 }; });
        var friends = Add<ObjectiveSaver>("Friends", o => { o.minFriends = 1; o.maxFriends = 2; o.indexOfGameobjectonMultipleObjectiveSctipt = 2; });
        var builds = Add<ObjectiveDestroy>("Builds", o => { o.minbuildings = 2; o.maxbuildings = 0; o.indexOfGameobjectonMultipleObjectiveSctipt = 3; });
        var ruins = Add<ObjectiveDestroy>("Ruins", o => { o.minbuildings = 1; o.maxbuildings = 3; o.Is_Not_Mainobjective = true; o.Disable_On_Close = true; });
        // With 1 quest and 3 friends nothing completes: quests are below 2, and friends are above
        // the max of 2.
        s.Manager.TotalQuestsinThisMission = 1;
        s.Manager.TotalfriendsSavedinThisMission = 3;
        EngineHost.RunFrames(2);
        Assert.Equal(new[] { false, false, false, false }, s.Multiple.stateMultipleobjectives);
        Assert.True(ruins.gameObject.activeSelf);
        // At 2 quests and 2 friends both complete. The quest objective then enables the cave and
        // shows its bonus title.
        s.Manager.TotalQuestsinThisMission = 2;
        s.Manager.TotalfriendsSavedinThisMission = 2;
        EngineHost.RunFrames(2);
        Assert.True(s.Multiple.stateMultipleobjectives[1] && s.Multiple.stateMultipleobjectives[2]);
        Assert.True(cave.activeSelf);
        Assert.Equal("Explore the cave", s.Multiple.title_Text_BonusObj.text);

        // Buildings fall to the player's shells and are counted by the game manager.
        var buildings = Enumerable.Range(0, 2).Select(i =>
        {
            GameObject b = null;
            EngineHost.Build(() => { b = Scenes.Go("Hut" + i, new Vector3(0, 0, 5 + 3 * i)); b.tag = "Build"; Scenes.Collider<SphereCollider>(b, false, 1f).center = Vector3.up; });
            return b;
        }).ToList();
        // Each hut is shot with a range of 20 and given half a second before the next.
        foreach (var b in buildings) { s.Click.shootDistance = 20; s.Shooting.FireWeapons(b.transform); EngineHost.RunSeconds(0.5f); }
        Assert.All(buildings, b => Assert.True(b == null));
        // Two destroyed huts reach Builds' min of 2 despite its max of 0, and the stat is saved.
        // Ruins, whose range of 1 to 3 is met, turns its own object off.
        Assert.Equal((2, 2), (s.Manager.TotalbuildingsDestroyedinThisMission, SaveGame.loadstats("TotalBuilds")));
        Assert.True(s.Multiple.stateMultipleobjectives[3]);
        Assert.False(ruins.gameObject.activeSelf);
    }

    [Fact]
    public void TriggersGiveTheirRewardsAndReportObjectives()
    {
        var s = Quiet();
        int coins = SaveGame.loadtotalRupee();
        var music = Scenes.Clip("boss music");
        var gate = Scenes.Go("Gate", null, false);
        var coin = Add<ObjectiveTrigger>("Coins", t => { t.TriggerTypeCoins = true; t.coinstoadd = 25; t.willDestroyOnLoad = true; }, new Vector3(10, 0, 0));
        Walk(s, coin);
        // Coins add 25 to the saved total and show +25 in both texts; willDestroyOnLoad removes
        // the trigger object.
        Assert.Equal((coins + 25, "+25", "+25"), (SaveGame.loadtotalRupee(), s.Multiple.LowNotiAnimateText.text, s.LowNoti.text));
        Assert.True(coin == null);

        // Thirty bullets of type 1 bring that ammo count to 120, shown in its HUD text.
        var ammo = Add<ObjectiveTrigger>("Ammo", t => { t.TriggerTypeBullet = true; t.ammoType = 1; t.Bullettoadd = 30; }, new Vector3(20, 0, 0));
        Walk(s, ammo);
        Assert.Equal(("120", 120), (s.AmmoTexts[1].text, s.Shooting.Ammo[1]));

        // unlockhashdata {1, 0} unlocks gun 0 of weapon type 1 and switches the visible gun object
        // from 0 to 1.
        var gun = Add<ObjectiveTrigger>("Rifle", t => { t.TriggerTypeNewGun = true; t.UnlockGun = true; t.unlockhashdata = new[] { 1, 0 }; }, new Vector3(30, 0, 0));
        Walk(s, gun);
        Assert.True(s.Shooting.weaponTypeOb[1].Guns[0].UnlockedState && s.Guns[1].activeSelf && !s.Guns[0].activeSelf);

        // Damage is taken first so the heal has room. One contact with Aid heals to 230, saves one
        // friend in both the mission count and the stat, and adds 2 quests.
        s.Health.Immortal = false;
        s.Health.TakeDamage(100);
        var aid = Add<ObjectiveTrigger>("Aid", t => { t.TriggerTypeHealth = true; t.QuantityHealth = 20; t.TriggerTypeSaveFriend = true; t.TriggerTypeQuests = true; t.QuantityQuest = 2; }, new Vector3(40, 0, 0));
        Walk(s, aid);
        Assert.Equal(230, s.Health.currentHealth);
        Assert.Equal((1, 1, 2), (s.Manager.TotalfriendsSavedinThisMission, SaveGame.loadstats("TotalFriends"), s.Manager.TotalQuestsinThisMission));

        // One trigger combines several types: it counts a unique object and a relic, swaps the
        // mission music clip and enables the gate. It also reports slot 2 at level 3 with its
        // text.
        var relic = Add<ObjectiveTrigger>("Relic", t =>
        {
            t.TriggerTypeUniqueObjectsfinder = true; t.TriggerTypeRelicfinder = true; t.TriggerTypeMusicChanger = true; t.clipMusic = music;
            t.TriggerTypeBasic = true; t.GameObjectfobasicTriggertoEnable = new[] { gate };
            t.isObjective = true; t.indexOfGameobjectonMultipleObjectiveSctipt = 2; t.Objectivelevel = 3; t.TextOnObjectiveComplete = "Relic found"; t.audioType = 1;
        }, new Vector3(50, 0, 0));
        Walk(s, relic);
        Assert.Equal((1, 1), (s.Manager.TotalUniqueObjectssinThisMission, s.Manager.TotalRelicsinThisMission));
        Assert.Same(music, s.Multiple.audioSourceMainMission.clip);
        Assert.True(gate.activeSelf);
        Assert.Equal((true, 3, "Relic found"), (s.Multiple.stateMultipleobjectives[2], s.Multiple.levelMultibleobjectives[2], s.LowNoti.text));
    }

    [Fact]
    public void GroupedObjectivesCompleteTogetherAndBonusObjectivesCountUp()
    {
        var s = Quiet();
        var done = Scenes.Go("Bridge", null, false);
        var gone = Scenes.Go("Barricade");
        // The group watches quest slot 1 and saver slot 2 and needs both of them; StateValue is
        // given seven entries.
        var group = Add<ObjectiveCompleteMultiple>("Group", g =>
        {
            g.isTypeQuests = true; g.IndexQuests = 1; g.isTypeSaver = true; g.IndexSaver = 2; g.TotalObjectives = 2; g.StateValue = new bool[7];
            g.EnableOnComplete = new[] { done }; g.DisableOnComplete = new[] { gone }; g.ObjectiveCompMessage = "Village secured";
        });
        // The quest objective is also a numeric bonus objective, so its title, details and Found
        // counter show at once, starting at 0.
        Add<ObjectiveQuests>("Quests", o =>
        {
            o.minQuestValue = o.maxQuestValue = 3; o.indexOfGameobjectonMultipleObjectiveSctipt = 1; o.PartOfMultipleObject = true; o.ObjCompletemultiple = group.gameObject;
            o.isBonusObjective = true;
            o.BonusDetails = new ObjectiveQuests.BonusObjectivesDetail { SelfIndexOnObjectiveScript = 1, title_BonusObjectives = "Relics", Details_BonusObjectives = "Find three relics", bool_Numeric_Collector_Killer = true, st_Extra_Info_details = "Found", it_Total_Needed_Value = 3 };
        });
        Add<ObjectiveSaver>("Friends", o => { o.minFriends = o.maxFriends = 1; o.indexOfGameobjectonMultipleObjectiveSctipt = 2; o.PartOfMultipleObject = true; o.ObjCompletemultiple = group.gameObject; });
        Assert.Equal(("Relics", "Find three relics", "Found - 0"), (s.Multiple.title_Text_BonusObj.text, s.Multiple.details_Text_BonusObj.text, s.Multiple.Extra_Info_BonusObj.text));
        // Two quests only move the bonus counter.
        s.Manager.TotalQuestsinThisMission = 2;
        EngineHost.RunFrames(3);
        Assert.Equal("Found - 2", s.Multiple.Extra_Info_BonusObj.text);
        // The third quest completes the quest objective, but the group keeps Bridge hidden until
        // the friend is saved.
        s.Manager.TotalQuestsinThisMission = 3;
        EngineHost.RunFrames(2);
        Assert.Equal("Found - 3", s.Multiple.Extra_Info_BonusObj.text);
        Assert.False(done.activeSelf);
        // The saved friend completes the second part, so the group enables Bridge, disables
        // Barricade and shows its message.
        s.Manager.AddFriendSaved();
        EngineHost.RunFrames(2);
        Assert.True(done.activeSelf && !gone.activeSelf);
        Assert.Equal("Village secured", s.LowNoti.text);
        // A linked objective that checks the group again does not replay its completion.
        gone.SetActive(true);
        group.CheckObjComplete();
        Assert.True(gone.activeSelf);
    }

    [Fact]
    public void SurviveObjectiveCompletesOnTime()
    {
        var s = Quiet();
        // With timetoSurvive at 2 the objective is still open at 1.5 s and complete by 2.1 s.
        var survive = Add<ObjectiveSurvive>("Hold", o => { o.timetoSurvive = 2; o.indexOfGameobjectonMultipleObjectiveSctipt = 1; o.Objectivelevel = 1; o.Finalobjectivetext = "Held the line"; });
        EngineHost.RunSeconds(1.5f);
        Assert.False(s.Multiple.stateMultipleobjectives[1]);
        EngineHost.RunSeconds(0.6f);
        Assert.True(s.Multiple.stateMultipleobjectives[1]);
        Assert.Equal("Held the line", s.LowNoti.text);
    }

    [Fact]
    public void MissionCompleteSavesProgressAndShowsTheScoreAndCoins()
    {
        // Damage lands before extraction, and ScoreManager.score is set to 50.
        var s = Quiet();
        s.Health.Immortal = false;
        s.Health.TakeDamage(100);
        CompleteProject.ScoreManager.score = 50;
        int coins = SaveGame.loadtotalRupee();
        s.Extraction.SetActive(true);
        Walk(s, s.Extraction.transform);
        // Reaching the extraction point shows a score of 250 and 354 coins; the first final
        // objective reads Failed here.
        Assert.Equal(("Mission Complete ", "250", "354"), (s.ResultText.text, s.ResultScore.text, s.ResultCoins.text));
        Assert.Equal("Failed", s.Multiple.TextFieldObjectiveStatFinal[0].text);
        Assert.True(s.MissionPanel.activeSelf && s.NextMissionButton.activeSelf && s.MenuCanvas.GetComponent<UnityEngine.UI.Canvas>().enabled);
        // The coins are added to the save, level 1's completed count becomes 1, and the current
        // mission moves to 2.
        Assert.Equal((coins + 354, 1, 2), (SaveGame.loadtotalRupee(), SaveGame.loadmissioncomplete(0), SaveGame.loadcurrentmiss()));
        // Completion is stored as the integer 100 / 96, which is 1.
        Assert.Equal((250, 100 / 96), (SaveGame.loadstats("Highscore"), SaveGame.loadstats("Complition")));
        EngineHost.RunSeconds(2f);
        // After 2 seconds the animated score is between 250 and 260 and the coin counter has
        // reached 354.
        Assert.InRange(int.Parse(s.Manager.scoreanimate.text), 250, 260);
        Assert.Equal("354", s.Manager.coinanimate.text);
        // Escape on the result screen does not open the pause panel.
        Input.Click("Escape");
        EngineHost.Step();
        Assert.False(s.PausePanel.activeSelf);
    }

    [Fact]
    public void NextRetryAndMainMenuLoadTheirSceneAfterTheAd()
    {
        // Starting at mission 4, NextMission reloads scene 1 with mission 5 as current.
        var s = Quiet(1, 4);
        s.Manager.NextMission();
        EngineHost.RunFrames(2);
        Assert.Equal((1, 5), (EngineHost.CurrentScene, SaveGame.loadcurrentmiss()));
        // The test switches to the reloaded scene's objects; the old references no longer point at
        // the live scene.
        s = Scenes.Level;
        Advertisement.SetReady(true, ShowResult.Skipped);
        // Retry shows the ready ad once even though it is skipped, then reloads scene 1 and keeps
        // mission 5.
        s.Manager.Retry();
        Assert.Equal(1, Advertisement.ShownCount);
        EngineHost.Step();
        Assert.Equal((1, 5), (EngineHost.CurrentScene, SaveGame.loadcurrentmiss()));
        // mainmenu shows a second ad before scene 0 loads.
        Scenes.Level.Manager.mainmenu();
        EngineHost.Step();
        Assert.Equal((0, 2), (EngineHost.CurrentScene, Advertisement.ShownCount));
    }

    [Fact]
    public void SurvivalWavesCountDownSpawnCompleteAndReward()
    {
        // Level 10 turns on the wave panel, gives slot 0 the survive-all-waves title and hides
        // every story-only object.
        var s = Quiet(10, 1);
        var m = s.Manager;
        Assert.True(s.WavePanel.activeSelf);
        Assert.Equal("SURVIVE ALL THE WAVES    IN PROGRESS", s.Multiple.TextFieldObjectivesTitleHud[0].text);
        Assert.All(s.StoryOnlyObjects, o => Assert.False(o.activeSelf));
        // At 2 s the countdown reads Starting Wave 1 with 00:02 left. By 5.1 s the wave has
        // started and the enemies' ObjectiveIndex is 6.
        EngineHost.RunSeconds(2f);
        Assert.Equal("Starting Wave 1", m.WaveText.text);
        Assert.StartsWith("00:02", m.WaveTime.text);
        EngineHost.RunSeconds(3.1f);
        Assert.True(m.WaveStarted);
        Assert.Equal("Wave 1", m.WaveText.text);
        Assert.Equal(6, s.Enemies.ObjectiveIndex);
        EngineHost.RunSeconds(2f);
        // Two seconds into the wave, two enemies are active across the walk and run lists.
        Assert.Equal(2, s.Enemies.ListenemyWalk.Concat(s.Enemies.ListenemyRun).Count(e => e.activeSelf));
        int coins = SaveGame.loadtotalRupee();
        // Killing them ends wave 1. The complete panel shows a 40-coin reward, which is saved, and
        // marks the time as a new best.
        KillActive(s);
        EngineHost.RunSeconds(1.2f);
        Assert.True(s.WaveCompletePanel.activeSelf);
        Assert.Equal(("WAVE 1 COMPLETED ", "REWARD - 40 COINS", "NEW BEST TIME"), (s.WaveTexts[0].text, s.WaveTexts[4].text, s.WaveTexts[3].text));
        Assert.StartsWith("CURRENT TIME - 00:0", s.WaveTexts[1].text);
        Assert.Equal(coins + 40, SaveGame.loadtotalRupee());
        Assert.Equal(1, m.cURRENT_wAVE);
        // The best time is read for cURRENT_wAVE and the current mission, so with mission 2 saved
        // it reads 0. Both values are set back afterwards.
        m.cURRENT_wAVE = 0;
        Assert.True(m.Load_Wave_Best_time() > 0);
        SaveGame.savecurrentmiss(2);
        Assert.Equal(0f, m.Load_Wave_Best_time());
        SaveGame.savecurrentmiss(1);
        m.cURRENT_wAVE = 1;

        // The complete panel closes by itself about 5 s later, and the wave 2 countdown begins.
        EngineHost.RunSeconds(5.1f);
        Assert.False(s.WaveCompletePanel.activeSelf);
        Assert.Equal("Starting Wave 2", m.WaveText.text);
        // Waves 2 and 3 each wait out the countdown, then kill whatever is active once a second
        // for six seconds. After wave 2 the extra 5 s lets the complete panel close.
        for (int wave = 2; wave <= 3; wave++)
        {
            EngineHost.RunSeconds(5.2f);
            for (int i = 0; i < 6; i++) { EngineHost.RunSeconds(1f); KillActive(s); }
            EngineHost.RunSeconds(1.5f);
            if (wave == 2) EngineHost.RunSeconds(5f);
        }
        // Wave 3 is the last one: the close button replaces the next-wave button and the
        // extraction point opens.
        Assert.True(m.All_Waves_Completed);
        Assert.Equal("FINAL WAVE COMPLETED", s.WaveTexts[0].text);
        Assert.True(m.CloseButton.activeSelf && !m.NextWaveButton.activeSelf);
        Assert.True(s.Extraction.activeSelf);
    }
}
