/*
 * Checks the player's health, the timed death sequence, paid and ad revives, and the Escape pause
 * handling inside a mission scene. Tests start a mission with Quiet and kill the player with Die,
 * which deals exactly the current health and then steps once. After that they follow the death
 * timers with RunSeconds or call Respawn with the value that picks the payment: 50 for souls, 1000
 * for coins and 1 for ads.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlayerTests : GameTest
{
    static Scenes.MissionScene Quiet() => QuietMission();
    static bool CanvasOn(Scenes.MissionScene s) => s.MenuCanvas.GetComponent<UnityEngine.UI.Canvas>().enabled;

    static void Die(Scenes.MissionScene s)
    {
        s.Health.TakeDamage(s.Health.currentHealth);
        EngineHost.Step();
    }

    [Fact]
    public void HealthTakesArmorFirstCapsHealingAndFailsTheMissionAfterDeath()
    {
        LoadMission();
        // The health upgrade of 2 saved before Quiet gives a maximum health of 320.
        SaveGame.savelevelupgrades(2, "Health");
        var s = Quiet();
        Assert.Equal((320, "320"), (s.Health.currentHealth, s.HealthText.text));
        // Armor takes the hit first: 32 armor less 24 damage leaves 8 and health untouched, shown
        // as +2%. The next 24 still leaves health at 320 and the text at +0%.
        s.Health.armor = 32;
        s.Health.TakeDamage(24);
        Assert.Equal((320, 8, "ARMOR +2%"), (s.Health.currentHealth, s.Health.armor, s.ArmorText.text));
        s.Health.TakeDamage(24);
        Assert.Equal((320, "ARMOR +0%"), (s.Health.currentHealth, s.ArmorText.text));
        // With armor spent, 100 damage takes health to 220, mirrored on the slider. AddHealth(500)
        // stops at the 320 maximum, and Immortal blocks damage.
        s.Health.TakeDamage(100);
        Assert.Equal((220, 220f), (s.Health.currentHealth, s.Health.healthSlider.value));
        s.Health.AddHealth(500);
        Assert.Equal(320, s.Health.currentHealth);
        s.Health.Immortal = true;
        s.Health.TakeDamage(100);
        Assert.Equal(320, s.Health.currentHealth);
        s.Health.Immortal = false;

        // The walkers' count runs out first; death still ends the game.
        s.Enemies.SpawnLimitWalk = 0;
        s.Enemies.spawnenemyWalk();
        Die(s);
        // Death disables input and plays GameOver; input stays off at 1.1 s. The rebirth panel and
        // canvas are still hidden at 2.9 s and showing at 3.1 s.
        Assert.False(s.Click.enabled);
        Assert.Contains("GameOver", s.GameOver.GetComponent<Animator>().History);
        EngineHost.RunSeconds(1.1f);
        Assert.False(s.Click.enabled);
        EngineHost.RunSeconds(1.8f);
        Assert.False(s.RebirthPanel.activeSelf || CanvasOn(s));
        EngineHost.RunSeconds(0.2f);
        Assert.True(s.RebirthPanel.activeSelf && CanvasOn(s));
        // The countdown then reads 3, 2 and 1 a second apart. The next second fails the mission
        // with no next button, and the current mission reads 2.
        EngineHost.RunSeconds(1f);
        Assert.Equal("3", s.CountDown.text);
        EngineHost.RunSeconds(1f);
        Assert.Equal("2", s.CountDown.text);
        EngineHost.RunSeconds(1f);
        Assert.Equal("1", s.CountDown.text);
        EngineHost.RunSeconds(1f);
        Assert.Equal("Mission Falied ", s.ResultText.text);
        Assert.True(s.MissionPanel.activeSelf && !s.NextMissionButton.activeSelf && !s.RebirthPanel.activeSelf);
        Assert.Equal(2, SaveGame.loadcurrentmiss());
    }

    [Fact]
    public void GameOverAnimationUnlocksThePlayerAndStartsTheFirstDialogue()
    {
        var s = Quiet();
        Assert.False(s.IntroDialogues.activeSelf);
        // disablejustclick lets input and the dialogue system return by 2.1 s.
        s.Health.disablejustclick();
        EngineHost.RunSeconds(2.1f);
        Assert.True(s.DialogSystem.activeSelf && s.Click.enabled);
        // disableclick also stops time, and UnlockPlayer restores both input and time.
        s.Health.disableclick();
        Assert.Equal(0f, Time.timeScale);
        s.GameOver.UnlockPlayer();
        Assert.True(s.Click.enabled);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SoulsPayForRevivesDoublingAndOpenTheShopWhenShort()
    {
        var s = Quiet();
        // With 25 souls the first revive costs 10. It leaves 15, restores 300 health, and the
        // shown price doubles to 20.
        SaveGame.savestats(25, "TotalSouls");
        Die(s);
        s.Manager.Respawn(50);
        Assert.Equal((300, 15, "20"), (s.Health.currentHealth, SaveGame.loadstats("TotalSouls"), s.Manager.Rebirth_Souls_Text.text));
        Assert.True(s.Click.enabled);
        // The second revive finds 15 short of 20, so it keeps the souls, leaves the player dead
        // and opens the store.
        Die(s);
        s.Manager.Respawn(50);
        Assert.Equal(15, SaveGame.loadstats("TotalSouls"));
        Assert.True(s.StorePanel.activeSelf && s.Pause.Store_State);
        Assert.True(s.Health.currentHealth <= 0);
        // Closing the rebirth shop's clip hides its panel and lets the countdown go on.
        s.Pause.Hide_Rebirth_Shop();
        EngineHost.RunSeconds(0.6f);
        Assert.False(s.StorePanel.activeSelf || s.Health.Stop_count || s.Health.Immortal);
    }

    [Fact]
    public void CoinsPayForRevivesDoublingAndOpenTheShopWhenShort()
    {
        var s = Quiet();
        // With 500 coins the first revive costs 200, leaving 300, and the shown price doubles to
        // 400. The second finds 300 short of 400, charges nothing and opens the store.
        SaveGame.savetotalRupee(500, 1);
        Die(s);
        s.Manager.Respawn(1000);
        Assert.Equal((300, 300, "400"), (s.Health.currentHealth, SaveGame.loadtotalRupee(), s.Manager.Rebirth_Coins_Text.text));
        Die(s);
        s.Manager.Respawn(1000);
        Assert.Equal(300, SaveGame.loadtotalRupee());
        Assert.True(s.StorePanel.activeSelf);
        Assert.Equal("400", s.Manager.Rebirth_Coins_Text.text);
    }

    [Fact]
    public void AdsReviveAfterTheAdsAskedForOrSayTheyAreNotReady()
    {
        var s = Quiet();
        // With no ad ready, Respawn only shows the not-ready message and leaves death_Time near 4.
        Die(s);
        s.Manager.Respawn(1);
        Assert.Equal("Ads Not Ready Check Your Connection", s.AnimateText.text);
        Assert.Equal(4f, s.Health.death_Time, 1);

        // The first ad revive needs one ad; afterwards the button asks for 2. The next death needs
        // two Respawn calls, and the first leaves the player dead with one ad left.
        Advertisement.SetReady(true, ShowResult.Finished);
        s.Manager.Respawn(1);
        Assert.Equal(("Reviving Player", 300), (s.AnimateText.text, s.Health.currentHealth));
        Assert.Equal("Watch 2 Ads", s.Manager.Rebirth_Ads_text.text);
        Die(s);
        s.Manager.Respawn(1);
        Assert.Equal("1 Ad Left To Watch", s.AnimateText.text);
        Assert.True(s.Health.currentHealth <= 0);
        s.Manager.Respawn(1);
        Assert.Equal(("Reviving Player", 300), (s.AnimateText.text, s.Health.currentHealth));

        // A skipped ad lets the countdown run on to the failed mission.
        Die(s);
        // About 3 s of countdown have run before the skipped ad, so 3.2 s more reaches the failed
        // result.
        EngineHost.RunSeconds(3.1f);
        Advertisement.SetReady(true, ShowResult.Skipped);
        s.Manager.Respawn(1);
        EngineHost.RunSeconds(3.2f);
        Assert.Equal("Mission Falied ", s.ResultText.text);
    }

    [Fact]
    public void EscapePausesAndResumesButNotOnTheResultScreen()
    {
        var s = Quiet();
        // The quality panel is up at the start and has closed by itself at 3.1 s.
        Assert.True(s.QualityPanel.activeSelf);
        EngineHost.RunSeconds(3.1f);
        Assert.False(s.QualityPanel.activeSelf);
        // Escape opens pause, hides the shop button, shows the canvas and stops time. From the
        // quality panel, Escape closes everything and restores time.
        Input.Click("Escape");
        EngineHost.Step();
        Assert.True(s.PausePanel.activeSelf && !s.ShopButton.activeSelf && CanvasOn(s));
        Assert.Equal(0f, Time.timeScale);
        s.Pause.ShowQuality();
        Assert.True(s.QualityPanel.activeSelf && !s.PausePanel.activeSelf);
        Input.Click("Escape");
        EngineHost.Step();
        Assert.True(!s.PausePanel.activeSelf && !s.QualityPanel.activeSelf && s.ShopButton.activeSelf && !CanvasOn(s));
        Assert.Equal(1f, Time.timeScale);

        // Escape closes the store, which never paused, then opens the pause panel.
        s.Pause.show_Shop();
        Input.Click("Escape");
        EngineHost.Step();
        Assert.True(!s.StorePanel.activeSelf && !s.Pause.Store_State && Time.timeScale == 1f);
        Input.Click("Escape");
        EngineHost.Step();
        Assert.True(s.PausePanel.activeSelf && Time.timeScale == 0f);
        // This Escape closes the pause panel again before the result screen is opened.
        Input.Click("Escape");
        EngineHost.Step();

        // On the mission-out screen Escape leaves pause closed and time running; Quit then
        // requests the application to quit.
        s.Pause.ShowMissionOutScreen();
        Input.Click("Escape");
        EngineHost.Step();
        Assert.False(s.PausePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        s.Pause.Quit();
        Assert.True(Application.QuitRequested);
    }
}
