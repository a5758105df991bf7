/*
 * Tests that SaveGame's save and load calls keep their values across a PlayerPrefs reload, fall
 * back when a stored number is edited outside the game, never lower progress, keep story and
 * survival progress apart by menu panel, and return the upgrade cost and value tables. Tests that
 * set PlayerPrefs.FilePath write to a temp file that belongs to this test instance, and Dispose
 * deletes it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveGameTests : GameTest
{
    /// <summary>
    /// The GUID in the name gives every test instance its own prefs file, so runs never read each
    /// other's saved data.
    /// </summary>
    readonly string file = Path.Combine(Path.GetTempPath(), "savegame-test-" + System.Guid.NewGuid() + ".prefs");

    public override void Dispose()
    {
        // File.Delete does not throw when the file is absent, which covers tests that never set
        // PlayerPrefs.FilePath.
        File.Delete(file);
        base.Dispose();
    }

    [Fact]
    public void EveryKindSurvivesARestartFromThePrefsFile()
    {
        // The file path is set before any save, so every write below lands in the temp file that
        // Reload reads back.
        PlayerPrefs.FilePath = file;
        SaveGame.savemissioncomplete(4, 2);
        SaveGame.savelevelcomplete(3);
        SaveGame.savecurrentmiss(5); SaveGame.savecurrentlevel(2); SaveGame.savegamemode(1); SaveGame.savetutorial(1); SaveGame.saveloading(1);
        SaveGame.savePlayerHealth(120);
        SaveGame.htlaehtnerrucpmetevas(87);
        SaveGame.savetotalRupee(1234, 1);
        SaveGame.savelevelupgrades(6, "Range");
        SaveGame.savetotalupdradevalue(16.5f, "Speed");
        SaveGame.savestats(42, "TotalKills");
        SaveGame.save_TotalMissionss(96);
        SaveGame.set_Best_Time(12.5f, "best");
        SaveGame.set_survival(true, "mode");
        SaveGame.set_gun_state("rifle", "k1", "s1");
        SaveGame.set_gun("rifle", "k2", "s2");

        // Reload reads the file again, so the asserts that follow check what was written to disk,
        // not values held only in memory.
        PlayerPrefs.Reload();
        Assert.Equal((4, 3, 5, 2, 1, 1, 1), (SaveGame.loadmissioncomplete(2), SaveGame.loadlevelcomplete(), SaveGame.loadcurrentmiss(),
            SaveGame.loadcurrentlevel(), SaveGame.loadgamemode(), SaveGame.loadtutorial(), SaveGame.loadloading()));
        Assert.Equal((120, 87, 1234, 6, 16.5f, 42, 96), (SaveGame.loadPlayerhealth(), SaveGame.htlaehpmettnerrucdaol(), SaveGame.loadtotalRupee(),
            SaveGame.loadlevelupgrades("Range"), SaveGame.loadtotalupgradevalue("Speed"), SaveGame.loadstats("TotalKills"), SaveGame.load_TotalMissions()));
        Assert.Equal((12.5f, true), (SaveGame.get_Best_Time("best"), SaveGame.get_survival("mode")));
        Assert.True(SaveGame.get_gun_state("rifle", "k1", "s1"));
        // get_gun takes only the key pair and returns the gun name that set_gun stored under that
        // pair.
        Assert.Equal("rifle", SaveGame.get_gun("k2", "s2"));
    }

    [Fact]
    public void TamperedOrMissingValuesLoadAsTheFallback()
    {
        // With nothing saved yet, the loads return 0 for progress and for the upgrade level, but 5
        // for coins.
        Assert.Equal((0, 0, 5, 0), (SaveGame.loadmissioncomplete(1), SaveGame.loadlevelcomplete(), SaveGame.loadtotalRupee(), SaveGame.loadlevelupgrades("Health")));
        PlayerPrefs.FilePath = file;
        SaveGame.savemissioncomplete(4, 1);
        SaveGame.savelevelcomplete(3);
        SaveGame.savetotalRupee(700, 1);
        SaveGame.savelevelupgrades(2, "Damage");
        SaveGame.savestats(9, "Boss");
        SaveGame.savePlayerHealth(100);
        // Every stored whole number is raised by one, as an outside edit would.
        File.WriteAllLines(file, File.ReadAllLines(file).Select(l =>
        {
            // Each line is split on tabs, and only lines tagged "i" are changed: their third field
            // is raised by one, so a stored 700 becomes 701.
            var p = l.Split('\t');
            return p[0] == "i" ? p[0] + "\t" + p[1] + "\t" + (int.Parse(p[2]) + 1) : l;
        }));
        PlayerPrefs.Reload();
        // After the edit, the two progress values read back as 0 rather than 5 and 4, while coins,
        // the Damage level, the Boss stat and health all read back as 5.
        Assert.Equal((0, 0), (SaveGame.loadmissioncomplete(1), SaveGame.loadlevelcomplete()));
        Assert.Equal((5, 5, 5, 5), (SaveGame.loadtotalRupee(), SaveGame.loadlevelupgrades("Damage"), SaveGame.loadstats("Boss"), SaveGame.loadPlayerhealth()));
    }

    [Fact]
    public void SavedProgressNeverGoesDown()
    {
        // Saving 3 and then 0 after 5 leaves 5 in mission slot 0, because a lower value never
        // replaces a higher one.
        SaveGame.savemissioncomplete(5, 0);
        SaveGame.savemissioncomplete(3, 0);
        SaveGame.savemissioncomplete(0, 0);
        Assert.Equal(5, SaveGame.loadmissioncomplete(0));
        SaveGame.savelevelcomplete(4);
        SaveGame.savelevelcomplete(2);
        Assert.Equal(4, SaveGame.loadlevelcomplete());
    }

    [Fact]
    public void StoryAndSurvivalProgressAreKeptApart()
    {
        // The active panel decides where savelevelcomplete writes. Panel 8 first reads 0 because
        // nothing has been saved under it, and switching panels brings back 2 and 5 in turn.
        var m = LoadMenu();
        m.Canvas.ChangePanel(2);
        SaveGame.savelevelcomplete(2);
        m.Canvas.ChangePanel(8);
        Assert.Equal(0, SaveGame.loadlevelcomplete());
        SaveGame.savelevelcomplete(5);
        m.Canvas.ChangePanel(2);
        Assert.Equal(2, SaveGame.loadlevelcomplete());
        m.Canvas.ChangePanel(8);
        Assert.Equal(5, SaveGame.loadlevelcomplete());
    }

    [Fact]
    public void CoinsRoundTripThroughTheirFloatCopiesOnlyWhenTypeIsOne()
    {
        foreach (int coins in new[] { 123456 })
        {
            SaveGame.savetotalRupee(coins, 1);
            Assert.Equal(coins, SaveGame.loadtotalRupee());
        }
        // A save with type 8 leaves the stored total as it was, so the earlier 123456 is still
        // read back.
        SaveGame.savetotalRupee(42, 8);
        Assert.Equal(123456, SaveGame.loadtotalRupee());
    }

    /// <summary>
    /// Health at level 11, Speed at level 10 and the type Armor all cost 100000. Other rows grow
    /// with the level: Speed 9 gives 81000 (9×9×1000) and Range 34 gives 115600 (34×34×100).
    /// </summary>
    [Theory]
    [InlineData("Health", 3, 9000)]
    [InlineData("Health", 11, 100000)]
    [InlineData("Damage", 10, 10000)]
    [InlineData("Speed", 9, 81000)]
    [InlineData("Speed", 10, 100000)]
    [InlineData("Rate", 5, 5000)]
    [InlineData("Range", 34, 115600)]
    [InlineData("Armor", 1, 100000)]
    public void UpgradeCostsPerTypeAndLevel(string type, int level, int cost) => Assert.Equal(cost, SaveGame.loadtotalCost(level, type));

    /// <summary>
    /// The final 3 passed to Assert.Equal is the number of decimal places compared. The rows
    /// include out-of-range levels: Health 0.5 and Damage 36 both give 100000, while Range 0 still
    /// gives 21.
    /// </summary>
    [Theory]
    [InlineData("Health", 1, 10)]
    [InlineData("Health", 5, 125)]
    [InlineData("Health", 6, 144)]
    [InlineData("Health", 12, 400)]
    [InlineData("Health", 0.5f, 100000)]
    [InlineData("Damage", 4, 20)]
    [InlineData("Damage", 11, 220)]
    [InlineData("Damage", 35, 1050)]
    [InlineData("Damage", 36, 100000)]
    [InlineData("Speed", 10, 16.5f)]
    [InlineData("Rate", 25, 7.5f)]
    [InlineData("Range", 35, 108.5f)]
    [InlineData("Range", 0, 21)]
    public void UpgradeValuesPerTypeAndLevel(string type, float level, float value) => Assert.Equal(value, SaveGame.upgradecurrentvalue(level, type), 3);

    [Fact]
    public void GunsSavedWithOneKeyPairAreNotFoundWithAnother()
    {
        // Only the exact gun and key pair used when saving finds the entry. get_gun returns an
        // empty string for a pair that holds nothing.
        SaveGame.set_gun_state("bazooka", "alpha", "one");
        SaveGame.set_gun("bazooka", "beta", "two");
        Assert.True(SaveGame.get_gun_state("bazooka", "alpha", "one"));
        Assert.False(SaveGame.get_gun_state("bazooka", "alpha", "two"));
        Assert.False(SaveGame.get_gun_state("rifle", "alpha", "one"));
        Assert.Equal("bazooka", SaveGame.get_gun("beta", "two"));
        Assert.Equal("", SaveGame.get_gun("beta", "one"));
    }
}
