// The host: plays through the game on the engine stand-in and prints what the game shows.
//   dotnet run --project example               main menu, a story mission to its result, back to the menu
//   dotnet run --project example -- railgun    the railgun turret demo
using System;
using System.IO;
using System.Linq;
using CompleteProject;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        EngineHost.Reset();
        // PlayerPrefs writes to a file in the temp folder, which is deleted just below so that
        // each run starts without a save.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "example-game.prefs");
        // File.Delete does not throw when the file is absent, so the very first run gets past this
        // line too.
        File.Delete(PlayerPrefs.FilePath);
        Scenes.RegisterAll();
        // With no arguments the mode is "game", and any first argument other than "railgun" also
        // plays the game.
        string mode = args.FirstOrDefault() ?? "game";
        if (mode == "railgun") RailgunDemo();
        else Game();
        // At most the first five script exceptions are printed, but any exception at all turns the
        // exit code into 1.
        foreach (var e in EngineHost.Exceptions.Take(5)) Console.WriteLine("script error: " + e);
        return EngineHost.Exceptions.Count == 0 ? 0 : 1;
    }

    static void Say(string s) => Console.WriteLine(s);

    static void Game()
    {
        EngineHost.LoadScene(0);
        // The first frame calls Start on the menu scripts and then Update, so the texts read below
        // already hold what those methods wrote.
        EngineHost.RunFrames(2);
        var m = Scenes.Menu;
        Say("== Main menu");
        Say($"quality: {m.ScreenQuality.QualityText[0].text}, resolution: {m.ScreenQuality.ResolutionText[1].text}");
        m.Canvas.ChangePanel(1);
        m.Canvas.ChangePanel(2);
        Say($"story page: {m.Page3.activeSelf}, {m.GameTypeText.text}, {m.LevelText.text}");
        // missionselect(1) runs once before any level is chosen and again after Leveltextchange(1)
        // and a frame, so the two printed detail texts can be compared.
        m.Canvas.missionselect(1);
        Say($"mission before a level: {m.DetailsText.text}");
        m.Canvas.Leveltextchange(1);
        EngineHost.RunFrames(1);
        m.Canvas.missionselect(1);
        Say($"{m.LevelText.text} / mission 1: {m.DetailsText.text}");
        m.Canvas.LoadMission();
        // EngineHost.Step carries out a requested scene load only at the end of a frame, so frames
        // must run after LoadMission before Mission reads the mission scene.
        EngineHost.RunFrames(3);
        Mission();
    }

    /// <summary>
    /// Plays the mission by itself: once per simulated second it clicks on the nearest living
    /// enemy, stopping at three kills, 120 seconds or the player's death. It then clicks the
    /// extraction point if it is showing, prints the result and the saved values, and goes back to
    /// the menu.
    /// </summary>
    static void Mission()
    {
        var s = Scenes.Level;
        Say($"== Mission scene {EngineHost.CurrentScene}: level {SaveGame.loadcurrentlevel()}, mission {SaveGame.loadcurrentmiss()}");
        Say($"objective: {s.Multiple.TextFieldObjectivesTitleHud[0].text}; health {s.HealthText.text}; coins {s.CoinsText.text}");
        float t = 0;
        while (s.Manager.TotalkilledinThisMission < 3 && t < 120 && s.Health.currentHealth > 0)
        {
            // Candidates are the active children of the Enemies object with health above zero,
            // ordered by distance to the player; FirstOrDefault gives null when none is left, and
            // that second passes without a click.
            var enemy = s.Enemies.transform.Cast<Transform>().Where(e => e.gameObject.activeSelf && e.GetComponent<EnemyHealth>().currentHealth > 0)
                .OrderBy(e => Vector3.Distance(e.position, s.Player.transform.position)).FirstOrDefault();
            // The click aims one unit above the enemy's position.
            if (enemy != null) ClickAt(enemy.position + Vector3.up);
            EngineHost.RunSeconds(1f);
            t += 1;
        }
        Say($"after {t:0}s: kills {s.Manager.TotalkilledinThisMission}, score {s.ScoreText.text}, health {s.HealthText.text}, ammo {s.AmmoTexts[0].text}");
        Say($"objective: {s.Multiple.TextFieldObjectivesTitleHud[0].text}; message: {s.LowNoti.text}");
        if (s.Extraction.activeSelf)
        {
            ClickAt(s.Extraction.transform.position);
            // Eight simulated seconds run after the extraction click before the result texts are
            // read.
            EngineHost.RunSeconds(8f);
        }
        Say($"== Result: {s.ResultText.text} score {s.ResultScore.text}, coins earned {s.ResultCoins.text}; result panel {s.MissionPanel.activeSelf} (canvas {s.MenuCanvas.GetComponent<UnityEngine.UI.Canvas>().enabled}), next-mission button {s.NextMissionButton.activeSelf}");
        Say($"saved: coins {SaveGame.loadtotalRupee()}, level 1 missions {SaveGame.loadmissioncomplete(0)}, next mission {SaveGame.loadcurrentmiss()}, kills {SaveGame.loadstats("TotalKills")}");
        s.Manager.mainmenu();
        // mainmenu's scene request is carried out at the end of a frame, and MainMenu stores a new
        // MenuScene in Scenes.Menu, so after these frames Scenes.Menu refers to the rebuilt menu,
        // not the one used above.
        EngineHost.RunFrames(2);
        Say($"== Back in scene {EngineHost.CurrentScene}; missions shown on level 1: {Scenes.Menu.MissionButtons.Count(b => b.activeSelf)}");
        var st = Scenes.Menu.Stats;
        st.Click(0);
        Say($"stats: high score {st.Highscorevalue.text}, completion {st.Complition.text}");
    }

    /// <summary>
    /// Turns a world point into a click: the mouse moves to the point's screen position, Fire1 is
    /// clicked, and one frame runs so that the scripts' updates see the click.
    /// </summary>
    static void ClickAt(Vector3 world)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Input.Click("Fire1");
        EngineHost.Step();
    }

    static void RailgunDemo()
    {
        EngineHost.LoadScene(2);
        var r = Scenes.Railgun;
        r.RegisterTargets();
        // RunSeconds(3.5) runs ceil(3.5 × 60 − 0.0001) = 210 frames of 1/60 s before the labels
        // are read.
        EngineHost.RunSeconds(3.5f);
        Say($"== Railgun demo: {string.Join(" | ", GUI.Labels)}");
        // Copies are named after their source with "(Clone)" added, so several blasts made from
        // one prefab share a name and Distinct prints it once.
        Say($"spawned: {string.Join(", ", EngineHost_Names().Where(n => n.StartsWith("RailgunBlast")).Distinct())}");
        GUI.Click("Upgrade Turret"); EngineHost.Step(); EngineHost.Step();
        GUI.Click("Change Camera"); EngineHost.Step(); EngineHost.Step();
        GUI.Click("Change Target"); EngineHost.Step(); EngineHost.Step();
        Say($"after upgrade, camera and target: {string.Join(" | ", GUI.Labels.Skip(1))}; target {r.Turret.CurrentTargetTransform.name}; reload speed {r.Turret.BarrelReloadSpeed:0.0}");
    }

    static System.Collections.Generic.IEnumerable<string> EngineHost_Names() => UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name);
}
