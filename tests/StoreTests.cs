/*
 * Tests the menu upgrade shop, buying coins through Unity Purchasing, and the in-mission store,
 * checking the coin balance through SaveGame together with UI texts and log lines. OpenMenuShop
 * loads the menu, switches logging on so Logged can find messages, shows the store and runs two
 * frames before returning. The in-mission tests buy by calling ActivateContent, then
 * Set_Item_Cost_Index, then Buy.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
    static Scenes.MenuScene OpenMenuShop()
    {
        var m = LoadMenu();
        // Logging must be on for the Logged assertions in these tests to find their lines; the
        // in-mission refusal test switches it on for the same reason.
        Debug.unityLogger.logEnabled = true;
        m.Canvas.Showstore();
        EngineHost.RunFrames(2);
        return m;
    }

    [Fact]
    public void UpgradeShopSpendsCoinsAndRaisesTheLevel()
    {
        var m = OpenMenuShop();
        var shop = m.UpgradeShop;
        // Before any upgrade, Health's slot 0 shows a cost of 1000, a next value of 10 and a bar
        // at 0 %.
        Assert.Equal(("1000", "Next : 10", "= = = = = = = 0 % = = = = = = ="),
            (shop.UpgradesCurrentCost[0].text, shop.NextUpgrade[0].text, shop.percentUpgradesCurrrentLevel[0].text));
        SaveGame.savetotalRupee(5000, 1);
        // Buying Health at level 0 costs 1000, so 5000 drops to 4000. The next cost of 4000
        // matches loadtotalCost for Health at level 2 (2×2×1000).
        shop.Upgrade("Health");
        EngineHost.RunFrames(2);
        Assert.Equal("Yeah Enough Money", shop.CurrentRupeeText2.text);
        Assert.Equal((4000, 1, 10f), (SaveGame.loadtotalRupee(), SaveGame.loadlevelupgrades("Health"), SaveGame.loadtotalupgradevalue("Health")));
        Assert.Equal(("4000", " +  10", "Next : 20", "4000"),
            (shop.CurrentRupeeText.text, shop.UpgradesCurrrentLevel[0].text, shop.NextUpgrade[0].text, shop.UpgradesCurrentCost[0].text));
    }

    [Fact]
    public void ShortOfCoinsAsksForExactlyTheShortfall()
    {
        var m = OpenMenuShop();
        SaveGame.savetotalRupee(320, 1);
        // Speed at level 0 costs 1000, so 320 coins leave a logged shortfall of 680. Neither the
        // coins nor the level change.
        m.UpgradeShop.Upgrade("Speed");
        Assert.Equal("Not Enough Money", m.UpgradeShop.CurrentRupeeText2.text);
        Assert.True(Logged("Coins needed = 680"));
        Assert.True(Logged("OnPurchaseFailed"));
        Assert.Equal((320, 0), (SaveGame.loadtotalRupee(), SaveGame.loadlevelupgrades("Speed")));
    }

    [Fact]
    public void FirstRunZeroesUpgradesAndACappedOneIsMaxedOut()
    {
        // Levels and values saved before the menu opens are reset to 0 when it opens. Health at 11
        // then hides its button and shows "Maxed Out". Speed at 9 empties slot 2's next text but
        // keeps its button visible.
        SaveGame.savelevelupgrades(4, "Damage");
        SaveGame.savetotalupdradevalue(20, "Damage");
        var m = OpenMenuShop();
        Assert.Equal((0, 0f), (SaveGame.loadlevelupgrades("Damage"), SaveGame.loadtotalupgradevalue("Damage")));
        SaveGame.savelevelupgrades(11, "Health");
        SaveGame.savelevelupgrades(9, "Speed");
        EngineHost.RunFrames(2);
        Assert.False(m.UpgradeShop.UpdradeButtons[0].activeSelf);
        Assert.Equal("Maxed Out", m.UpgradeShop.UpgradesCurrentCost[0].text);
        Assert.Equal("", m.UpgradeShop.NextUpgrade[2].text);
        Assert.True(m.UpgradeShop.UpdradeButtons[2].activeSelf);
    }

    [Fact]
    public void InAMissionTheUpgradeAppliesToThePlayerAtOnce()
    {
        var s = LoadMission();
        SaveGame.savetotalRupee(20000, 1);
        int damage = s.Shooting.currentDamage;
        float speed = s.Health.originalSpeed;
        // The three upgrades cost 1000, 100 and 1000, leaving 17900. Maximum health rises to 310,
        // and 10 damage then leaves current health at 290.
        s.UpgradeShop.Upgrade("Health");
        s.UpgradeShop.Upgrade("Damage");
        s.UpgradeShop.Upgrade("Speed");
        Assert.Equal(310, s.Health.startingHealth);
        Assert.Equal(310f, s.Health.healthSlider.maxValue);
        Assert.Equal(damage + 5, s.Shooting.currentDamage);
        Assert.Equal(speed + 1, s.Player.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
        Assert.Equal(20000 - 1000 - 100 - 1000, SaveGame.loadtotalRupee());
        Assert.Equal("17900", s.CoinsText.text);
        s.Health.TakeDamage(10);
        Assert.Equal(290, s.Health.currentHealth);
    }

    [Fact]
    public void BuyingCoinsIsRefusedUnpaidAndOnlyAPassedPurchaseCredits()
    {
        var m = OpenMenuShop();
        var buyer = m.Store.GetComponent<Khariddari>();
        int coins = SaveGame.loadtotalRupee(), score = CompleteProject.ScoreManager.score;
        // The test store declines the first purchase, and coins and score stay the same.
        // LetNextPurchasePass lets only the next purchase through, so the third call adds nothing
        // more to the score.
        buyer.ChoosePurchase(300);
        Assert.True(Logged("OnPurchaseFailed: FAIL. Product: 'consumable', PurchaseFailureReason: PaymentDeclined"));
        Assert.Equal((coins, score), (SaveGame.loadtotalRupee(), CompleteProject.ScoreManager.score));
        UnityPurchasing.LetNextPurchasePass();
        buyer.ChoosePurchase(300);
        Assert.True(Logged("ProcessPurchase: PASS. Product: 'consumable'"));
        Assert.Equal(score + 100, CompleteProject.ScoreManager.score);
        buyer.ChoosePurchase(300);
        Assert.Equal(score + 100, CompleteProject.ScoreManager.score);
        m.Store.GetComponent<Purchaser>().RestorePurchases();
        Assert.True(Logged("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer"));
    }

    [Fact]
    public void InMissionStoreSellsHealthArmorAndAmmoForCoins()
    {
        var s = LoadMission();
        SaveGame.savetotalRupee(1000, 1);
        s.Health.TakeDamage(150);
        // Opening the shop makes the player Immortal, so the next 50 damage leaves health at 150.
        // Items 0 and 1 then add 100 and 50 health for 100 and 300 coins.
        s.Pause.show_Shop();
        var canvas = s.MenuCanvas.GetComponent<UnityEngine.UI.Canvas>();
        Assert.True(s.StorePanel.activeSelf && s.Health.Immortal && canvas.enabled);
        s.Health.TakeDamage(50);
        Assert.Equal(150, s.Health.currentHealth);
        s.Store.ActivateContent(0);
        s.Store.Set_Item_Cost_Index(0); s.Store.Buy(0);
        Assert.Equal((250, 900), (s.Health.currentHealth, SaveGame.loadtotalRupee()));
        s.Store.Set_Item_Cost_Index(1); s.Store.Buy(1);
        Assert.Equal((300, 600), (s.Health.currentHealth, SaveGame.loadtotalRupee()));
        s.Store.Set_Item_Cost_Index(2); s.Store.Buy(2);
        Assert.Equal((75, "Armor +25%"), (s.Health.armor, s.ArmorText.text));
        int ammo = s.Shooting.Ammo[0];
        s.Store.Set_Item_Cost_Index(6); s.Store.Buy(6);
        Assert.Equal((ammo + 100, 350), (s.Shooting.Ammo[0], SaveGame.loadtotalRupee()));
        // Buy(4) is called without setting the cost index first; slot 2 ammo stays at 5 and the
        // coin text stays at 350.
        s.Store.Buy(4);
        Assert.Equal(5, s.Shooting.Ammo[2]);
        Assert.Equal("350", s.Store.Coin_text.text);
        // A second show_Shop call closes the store. Time scale is back to 1 at once, but Immortal
        // and the canvas clear only after the 0.6 seconds run here.
        s.Pause.show_Shop();
        Assert.Equal(1f, Time.timeScale);
        EngineHost.RunSeconds(0.6f);
        Assert.False(s.Health.Immortal || canvas.enabled);
    }

    [Fact]
    public void InMissionStoreRefusesShortCoinsAndTamperedCosts()
    {
        var s = LoadMission();
        Debug.unityLogger.logEnabled = true;
        SaveGame.savetotalRupee(250, 1);
        s.Store.ActivateContent(0);
        // The log carries 300, the price at cost index 1, and nothing is spent or added.
        s.Store.Set_Item_Cost_Index(1); s.Store.Buy(5);
        Assert.True(Logged("Coins needed = 300"));
        Assert.Equal((250, 5), (SaveGame.loadtotalRupee(), s.Shooting.Ammo[2]));
        // Lowering cost[4] to 5 is detected on Buy, logged, and the purchase is refused.
        s.Store.cost[4] = 5;
        s.Store.Set_Item_Cost_Index(4); s.Store.Buy(4);
        Assert.True(Logged("Cost Is hacked Reverting Zero"));
        Assert.Equal((250, 5), (SaveGame.loadtotalRupee(), s.Shooting.Ammo[2]));
    }

    [Fact]
    public void StorePagesOpenAndCloseAndAShopZoneOpensTheStore()
    {
        var s = LoadMission();
        var st = s.Store;
        // ActivateContent(1) shows element 1 and hides basic UI 1, the other content pages and the
        // exit button; DeactivateContent restores all of them.
        st.ActivateContent(1);
        Assert.True(!st.BasicUi[1].activeSelf && st.Elements[1].activeSelf && !st.Contents[0].activeSelf && !st.Contents[2].activeSelf && !st.Exit_Button.activeSelf);
        st.DeactivateContent();
        Assert.True(st.BasicUi[1].activeSelf && !st.Elements[1].activeSelf && st.Contents[0].activeSelf && st.Contents[2].activeSelf && st.Exit_Button.activeSelf);

        // A shop zone with a sphere collider and OnOffShop is built at z = 8. Moving the player
        // onto it and running three frames opens the store, and Escape followed by one step clears
        // Immortal.
        EngineHost.Build(() =>
        {
            var zone = Scenes.Go("ShopZone", new Vector3(0, 0, 8));
            Scenes.Collider<SphereCollider>(zone, true, 1f);
            zone.AddComponent<OnOffShop>();
        });
        EngineHost.Step();
        s.Player.transform.position = new Vector3(0, 0, 8);
        EngineHost.RunFrames(3);
        Assert.True(s.Pause.Store_State && s.StorePanel.activeSelf && s.Health.Immortal);
        Input.Click("Escape");
        EngineHost.Step();
        Assert.False(s.Health.Immortal);
    }
}
