using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh stand-in: empty PlayerPrefs, no scene, the scenes registered.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        Scenes.RegisterAll();
    }

    public virtual void Dispose() => Assert.Empty(EngineHost.Exceptions);

    protected static Scenes.MenuScene LoadMenu(bool twin = false)
    {
        if (twin) Scenes.RegisterAll(true);
        EngineHost.LoadScene(0);
        EngineHost.RunFrames(2);
        return Scenes.Menu;
    }

    /// <summary>Launches the menu, saves the level and mission it would, then loads the mission scene.</summary>
    protected static Scenes.MissionScene LoadMission(int level = 1, int mission = 1)
    {
        if (EngineHost.CurrentScene != 0) LoadMenu();
        SaveGame.savecurrentlevel(level);
        SaveGame.savecurrentmiss(mission);
        EngineHost.LoadScene(1);
        EngineHost.RunFrames(2);
        return Scenes.Level;
    }

    /// <summary>A mission with the spawn timer stopped, so a test places its own enemies.</summary>
    protected static Scenes.MissionScene QuietMission(int level = 1, int mission = 1, bool immortal = false)
    {
        var s = LoadMission(level, mission);
        s.Enemies.CancelInvoke();
        s.Health.Immortal = immortal;
        return s;
    }

    /// <summary>Kills every pooled enemy that is up and has had its first frame.</summary>
    protected static void KillActive(Scenes.MissionScene s)
    {
        foreach (var e in s.Enemies.ListenemyWalk.Concat(s.Enemies.ListenemyRun).Concat(s.Enemies.ListenemyShoot)
                     .Where(e => e.activeSelf && e.GetComponent<CompleteProject.EnemyHealthSlider>().sliderEnemyhealth != null))
            e.GetComponent<CompleteProject.EnemyHealth>().TakeDamageBullet(9999);
    }

    protected static void ClickAt(Vector3 world)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Input.Click("Fire1");
        EngineHost.Step();
    }

    protected static bool Logged(string text) => Debug.Messages.Any(m => m.Contains(text));
}
