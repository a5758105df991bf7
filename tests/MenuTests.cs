/*
 * Drives the main menu scene loaded by GameTest's LoadMenu and checks what its panels, texts,
 * buttons and saved values show after each call. Each test loads a fresh menu and calls controller
 * methods such as ChangePanel, Leveltextchange, missionselect, completemission, completelevel and
 * LoadMission. It then advances time through EngineHost before asserting, because scene loads and
 * button refreshes are checked only after frames run. Progress is read back through SaveGame and
 * PlayerPrefs, so values saved before LoadMenu show up in the menu. Call order matters:
 * missionselect before any level is chosen only gives a prompt.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PagesAndMissionChoiceShowTheMissionText()
    {
        var m = LoadMenu();
        // A first launch marks the player as new and makes the first gun key both the selected gun
        // and an enabled one, before any panel is touched.
        Assert.Equal(1, PlayerPrefs.GetInt("newPlayer"));
        Assert.Equal(Scenes.GunKeys[0], SaveGame.get_gun(Scenes.GunKeyPair1, Scenes.GunKeyPair2));
        Assert.True(SaveGame.get_gun_state(Scenes.GunKeys[0], Scenes.GunStatePair1, Scenes.GunStatePair2));
        m.Canvas.ChangePanel(1);
        Assert.True(m.Page2.activeSelf);
        // Moving from page 2 to page 3 hides page 2, and page 3 labels the game type as story
        // mode.
        m.Canvas.ChangePanel(2);
        Assert.True(m.Page3.activeSelf && !m.Page2.activeSelf);
        Assert.Equal("Story Mode", m.GameTypeText.text);
        // Picking a mission before choosing a level writes the prompt text instead of mission
        // details.
        m.Canvas.missionselect(1);
        Assert.Equal("Select a level first ", m.DetailsText.text);
        // With level 2 chosen, mission 1 shows the first entry of Level2 and the level label reads
        // 2.
        m.Canvas.Leveltextchange(2);
        m.Canvas.missionselect(1);
        Assert.Equal("Level : 2", m.LevelText.text);
        Assert.Equal(m.LevelTexts.Level2[0], m.DetailsText.text);
        // Mission 0 shows the welcome text rather than any level's details.
        m.Canvas.missionselect(0);
        Assert.StartsWith("Welcome To The Lost Islands", m.DetailsText.text);
        // Panel 0 returns to the main menu, hiding page 3 and showing every main-menu image.
        m.Canvas.ChangePanel(0);
        Assert.True(!m.Page3.activeSelf && m.MainMenuImages.All(i => i.activeSelf));
    }

    [Fact]
    public void TheTwinMenuControllerWorksTheSameWay()
    {
        // Loads the menu with the second controller, Canvas2, and repeats the flow through it
        // while asserting on the same shared text fields.
        var m = LoadMenu(twin: true);
        m.Canvas2.ChangePanel(1);
        m.Canvas2.ChangePanel(2);
        m.Canvas2.missionselect(1);
        Assert.Equal("Select a level first ", m.DetailsText.text);
        m.Canvas2.Leveltextchange(1);
        m.Canvas2.missionselect(3);
        Assert.Equal(m.LevelTexts.Level1[3], m.DetailsText.text);
        // Completing mission 3 and then level 1 saves progress; one step is needed before the
        // button states are checked.
        m.Canvas2.completemission();
        m.Canvas2.completelevel();
        EngineHost.Step();
        // Level 1 is stored under index 0, so loadmissioncomplete(0) reads back the 3 just
        // completed.
        Assert.Equal(3, SaveGame.loadmissioncomplete(0));
        // Mission buttons open up to the completed mission: button 3 shows and 4 stays hidden.
        // Completing level 1 opens level button 2 but not 3.
        Assert.True(m.MissionButtons[3].activeSelf && !m.MissionButtons[4].activeSelf);
        Assert.True(m.LevelButtons[2].activeSelf && !m.LevelButtons[3].activeSelf);
        // No ad is set ready here, so one step is enough for scene 1 to load, and mission 3 is
        // saved as current.
        m.Canvas2.LoadMission();
        EngineHost.Step();
        Assert.Equal(1, EngineHost.CurrentScene);
        Assert.Equal(3, SaveGame.loadcurrentmiss());
    }

    [Fact]
    public void ProgressShowsAndHidesLevelAndMissionButtons()
    {
        var m = LoadMenu();
        // A fresh save already shows level button 1 and hides button 2.
        Assert.True(m.LevelButtons[1].activeSelf && !m.LevelButtons[2].activeSelf);
        m.Canvas.ChangePanel(2);
        m.Canvas.Leveltextchange(2);
        m.Canvas.missionselect(4);
        m.Canvas.completemission();
        m.Canvas.completelevel();
        EngineHost.Step();
        // Level 2 is stored under index 1, so the 4 completed missions read back there. Five
        // mission buttons are active for those four missions, and level button 3 opens.
        Assert.Equal(4, SaveGame.loadmissioncomplete(1));
        Assert.True(m.LevelButtons[3].activeSelf && !m.LevelButtons[4].activeSelf);
        Assert.Equal(5, m.MissionButtons.Count(b => b.activeSelf));
        // A lower mission never lowers the saved progress.
        m.Canvas.missionselect(2);
        m.Canvas.completemission();
        Assert.Equal(4, SaveGame.loadmissioncomplete(1));
    }

    [Fact]
    public void SurvivalUsesLevelTenAndItsOwnProgress()
    {
        // Story and survival keep separate levelcompleted counts, and this test checks that
        // switching panels swaps between them.
        var m = LoadMenu();
        m.Canvas.ChangePanel(2);
        m.Canvas.Leveltextchange(3);
        m.Canvas.missionselect(1);
        m.Canvas.completelevel();
        // Completing on level 3 sets the story count to 3. Panel 8 then switches to survival,
        // fixed at level 10, with its own count at 0.
        Assert.Equal(3, m.Canvas.levelcompleted);
        m.Canvas.ChangePanel(8);
        Assert.Equal("Survival Mode", m.GameTypeText.text);
        Assert.Equal("Level : 10", m.LevelText.text);
        Assert.Equal(0, m.Canvas.levelcompleted);
        m.Canvas.missionselect(1);
        Assert.Equal(m.LevelTexts.Level10[1], m.DetailsText.text);
        // Loading a survival mission saves 10 as the current level.
        m.Canvas.LoadMission();
        Assert.Equal(10, SaveGame.loadcurrentlevel());
        // Returning to panel 2 brings back the story count of 3.
        m.Canvas.ChangePanel(2);
        Assert.Equal(3, m.Canvas.levelcompleted);
    }

    [Fact]
    public void WalkingIntoAMarkerPicksItsMission()
    {
        var m = LoadMenu();
        m.Canvas.ChangePanel(2);
        m.Canvas.Leveltextchange(1);
        // Putting the menu player on a marker's position and running frames selects that marker's
        // mission. The marker then shows its name and a difficulty of 2.
        m.MenuPlayer.transform.position = m.MissionMarker.transform.position;
        EngineHost.RunFrames(3);
        Assert.Equal(m.LevelTexts.Level1[2], m.DetailsText.text);
        Assert.Equal(("Mission 2", 2f), (m.MissionMarker.MissionName.text, m.MissionMarker.DifficultySlider.value));
        // The second marker picks mission 3 of level 1 the same way.
        m.MenuPlayer.transform.position = m.TriggerMarker.transform.position;
        EngineHost.RunFrames(3);
        Assert.Equal(m.LevelTexts.Level1[3], m.DetailsText.text);

        // A marker behind the camera and to its right gets its arrow on the right edge.
        m.MissionMarker.displayOffscreen = true;
        var cam = Camera.main.transform;
        m.MissionMarker.transform.position = cam.position + cam.right * 10 - cam.forward * 2;
        EngineHost.Step();
        var arrow = GameObject.Find("MissionArrow(Clone)").GetComponent<RectTransform>().position;
        // The arrow clone sits 20 pixels in from the right edge and within 20 pixels of
        // mid-height.
        Assert.Equal(Screen.width - 20, arrow.x);
        Assert.InRange(arrow.y, Screen.height / 2f - 20, Screen.height / 2f + 20);
    }

    [Theory]
    [InlineData(ShowResult.Finished)]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void StartingAMissionShowsTheReadyAdThenLoadsSceneOne(ShowResult result)
    {
        var m = LoadMenu();
        // The menu writes this fixed PlayerPrefs value on launch, and the test compares it as is.
        Assert.Equal("ehihanemagayanihn", PlayerPrefs.GetString("ehemagarupah"));
        // Every ShowResult, Failed included, still ends with scene 1 loading, so the ad's outcome
        // does not block the mission.
        Advertisement.SetReady(true, result);
        m.Canvas.ChangePanel(2);
        m.Canvas.Leveltextchange(1);
        m.Canvas.missionselect(2);
        m.Canvas.LoadMission();
        // LoadMission shows the ready ad once and turns the loading screen on at once; the scene
        // switch is checked two frames later.
        Assert.Equal(1, Advertisement.ShownCount);
        Assert.True(m.Loading.activeSelf);
        EngineHost.RunFrames(2);
        Assert.Equal(1, EngineHost.CurrentScene);
        // Level 1, mission 2 is saved as current, and the loaded mission scene reports
        // is_Full_Version as false.
        Assert.Equal((1, 2), (SaveGame.loadcurrentlevel(), SaveGame.loadcurrentmiss()));
        Assert.False(Scenes.Level.Manager.is_Full_Version);
    }

    [Fact]
    public void WithNoAdReadyTheMissionLoadsAtOnce()
    {
        // With no mission picked, LoadMission writes a prompt into the details text. It still
        // loads scene 1 after a step, shows no ad and leaves the current mission at 0.
        var m = LoadMenu();
        m.Canvas.ChangePanel(2);
        m.Canvas.Leveltextchange(1);
        m.Canvas.LoadMission();
        Assert.Equal(" MISSION first ", m.DetailsText.text);
        EngineHost.Step();
        Assert.Equal(1, EngineHost.CurrentScene);
        Assert.Equal(0, Advertisement.ShownCount);
        Assert.Equal(0, SaveGame.loadcurrentmiss());
    }

    [Fact]
    public void StatsAndProgressShowTheSavedValues()
    {
        // Every value is saved before LoadMenu so the stats screen reads them when it loads.
        SaveGame.savelevelupgrades(3, "Health");
        SaveGame.savelevelupgrades(2, "Rate");
        SaveGame.savestats(40, "Complition"); SaveGame.savestats(2, "Boss"); SaveGame.savestats(1, "Stone");
        SaveGame.savestats(7, "TotalBuilds"); SaveGame.savestats(4, "TotalFriends"); SaveGame.savestats(55, "TotalKills");
        SaveGame.savestats(900, "Highscore");
        SaveGame.savelevelcomplete(2);
        SaveGame.savemissioncomplete(3, 0); SaveGame.savemissioncomplete(2, 1);
        var st = LoadMenu().Stats;
        // Click(0) opens the stats pane and hides both the progress pane and the play button.
        st.Click(0);
        Assert.True(st.statsPane.activeSelf && !st.ProgressPane.activeSelf && !st.PlayButton.activeSelf);
        Assert.Equal(("3", "2", "900"), (st.Healthlevelvalue.text, st.FireRatevalue.text, st.Highscorevalue.text));
        // Click(1) swaps to the progress pane.
        st.Click(1);
        Assert.True(st.ProgressPane.activeSelf && !st.statsPane.activeSelf);
        // Completion gets a percent sign and levels unlocked reads 3 after savelevelcomplete(2).
        // Missions unlocked reads 5, the 3 and 2 saved for the two levels added together.
        Assert.Equal(new[] { "40 %", "3", "5", "2", "1", "7", "4", "55" },
            new[] { st.Complition.text, st.LevelsUnlockedValue.text, st.MissionsunlockedValue.text, st.BossesKilledValue.text,
                    st.StonesFouundValue.text, st.distructionvalue.text, st.SaviourValue.text, st.totalKillsValue.text });
        // Click(3) closes the details pane and shows the play button again.
        st.Click(3);
        Assert.True(!st.StatsDetailsPane.activeSelf && st.PlayButton.activeSelf);
    }

    [Fact]
    public void SettingsApplyAndComeBackOnTheNextLaunch()
    {
        var m = LoadMenu();
        var q = m.ScreenQuality;
        Assert.Equal(("Low", "800x480"), (q.QualityText[0].text, q.ResolutionText[1].text));
        // Slider labels update on the next step, but nothing is applied until ChangeQuality and
        // ChangeResolution run. Quality 25 reads High and applies level 2; resolution 300 reads
        // and applies 1280x720.
        q.QualitySlider.value = 25;
        q.ResolutionSlider.value = 300;
        EngineHost.Step();
        Assert.Equal(("High", "1280x720"), (q.QualityText[0].text, q.ResolutionText[0].text));
        q.ChangeQuality();
        q.ChangeResolution();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        // Quality 12 reads Med, but it is never applied.
        q.QualitySlider.value = 12;
        EngineHost.Step();
        Assert.Equal("Med", q.QualityText[0].text);
        // The effects slider sets the audio volume at once and shows it as a whole percent: 0.4
        // becomes 40%.
        m.EffectsSlider.value = 0.4f;
        Assert.Equal(0.4f, m.EffectsAudio.volume);
        Assert.Equal("40%", m.SliderPercent.text);

        // A second LoadMenu restores the sliders to the last applied 25 and 300, not the unapplied
        // 12.
        m = LoadMenu();
        Assert.Equal((25f, 300f), (m.ScreenQuality.QualitySlider.value, m.ScreenQuality.ResolutionSlider.value));
        Assert.Equal("High", m.ScreenQuality.QualityText[1].text);

        // The defaults move the resolution slider back to 150 and apply its 800x480.
        m.Canvas.setQuality(true);
        Assert.Equal((150f, 800, 480), (m.ScreenQuality.ResolutionSlider.value, Screen.width, Screen.height));

        // In device mode the top of the slider picks the last of six reported resolutions.
        Screen.resolutions = Enumerable.Range(1, 6).Select(i => new Resolution { width = 400 * i, height = 240 * i }).ToArray();
        // The menu is loaded again so DeviceSpecific can be set before two frames run. Slider
        // value 500 then applies the sixth resolution, 400*6 by 240*6, which is 2400x1440.
        EngineHost.LoadScene(0);
        Scenes.Menu.ScreenQuality.DeviceSpecific = true;
        EngineHost.RunFrames(2);
        q = Scenes.Menu.ScreenQuality;
        q.ResolutionSlider.value = 500;
        EngineHost.Step();
        q.ChangeResolution();
        Assert.Equal((2400, 1440), (Screen.width, Screen.height));
    }

    [Theory]
    [InlineData(MNDialogResult.RATED, "Rate the Game 5 Stars If You Like ")]
    [InlineData(MNDialogResult.REMIND, "Ok We will remind you Later")]
    [InlineData(MNDialogResult.DECLINED, "No Problem")]
    public void RatingReportsEachResult(MNDialogResult result, string said)
    {
        var m = LoadMenu();
        // Logging is switched on so the last Debug message can be compared with the text expected
        // for each dialog result.
        Debug.unityLogger.logEnabled = true;
        MobileNativeRateUs.NextResult = result;
        m.Rate.RateApp();
        Assert.Equal(said, Debug.Messages.Last());
    }

    [Fact]
    public void FirstRunCheckAndButtonSounds()
    {
        var m = LoadMenu();
        // The first check shows the first-run panel and sets coinsrun to 1; after two checks the
        // source has played once.
        m.Sound.checkfirstrun();
        Assert.True(m.FirstRunPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("coinsrun"));
        m.Sound.checkfirstrun();
        Assert.Equal(1, m.Sound.source.PlayCount);
        // onclick1 adds one play on the source and one clip played at a point.
        m.Sound.onclick1();
        Assert.Equal((2, 1), (m.Sound.source.PlayCount, AudioSource.PlayedAtPoint.Count));

        // A coinsrun of 2 puts the warning text up. At 4.5 s the countdown reads 3 sec with no
        // quit yet; 3 s later it reads 1 sec and quit has been requested.
        PlayerPrefs.SetInt("coinsrun", 2);
        m.Sound.checkfirstrun();
        Assert.Equal(" You Cant hack this game fuckkkking hacker", m.CheatText.text);
        EngineHost.RunSeconds(4.5f);
        Assert.Equal("  Game will exit in 3 sec", m.CheatText.text);
        Assert.False(Application.QuitRequested);
        EngineHost.RunSeconds(3f);
        Assert.Equal("  Game will exit in 1 sec", m.CheatText.text);
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void ExitQuitsAndReturnsToTheMenu()
    {
        var m = LoadMenu();
        // eXITgAME requests quit straight away, without any frame.
        m.Exit.eXITgAME();
        Assert.True(Application.QuitRequested);
        LoadMission();
        // Load_MainMenu, on an eXIT added to the mission's game manager, returns to scene 0 after
        // one step.
        Scenes.Level.Gamemanager.AddComponent<eXIT>().Load_MainMenu();
        EngineHost.Step();
        Assert.Equal(0, EngineHost.CurrentScene);
        // A helltimer with time_to_run 1 is still on scene 0 at 0.9 s and has loaded scene 1 by
        // 1.1 s.
        EngineHost.Build(() => Scenes.Go("Loading").AddComponent<helltimer>().time_to_run = 1);
        EngineHost.RunSeconds(0.9f);
        Assert.Equal(0, EngineHost.CurrentScene);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(1, EngineHost.CurrentScene);
    }
}
