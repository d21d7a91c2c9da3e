/*
 * Drives the Selection scene's showroom and level selection. The cases step through the three
 * cars, buy and select them with money from PlayerPrefs, and open levels up to level_handle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SelectionTests
{
    /// <summary>
    /// Reads a stat bar's fill, which the tests expect to be the car's stat over 100: braking 50
    /// gives 0.5.
    /// </summary>
    static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

    [Fact]
    public void ShowroomShowsOneCarAtATimeAndStopsAtTheEnds()
    {
        From(1, ("earnig", 150));
        // Going back from the first car stays on Car1.
        Do("Showroom back_Button");
        Assert.True(Shown("Car1") && !Shown("Car2") && !Shown("Car3"));
        Assert.Equal(("0", "150"), (Text("Price"), Text("Money")));
        Assert.Equal((0.5f, 0.6f, 0.4f, 0.55f), (Fill("Braking"), Fill("Speed"), Fill("Acceleration"), Fill("Handling")));
        Assert.True(!Shown("Lock") && Shown("Select") && !Shown("Buy"));

        // Three steps forward from Car1 stop at Car3.
        Do("Showroom next_Button", "Showroom next_Button", "Showroom next_Button");
        Assert.True(Shown("Car3") && !Shown("Car2") && !Shown("Car1"));
        Assert.Equal(("600", 0.9f), (Text("Price"), Fill("Braking")));
        Assert.True(Shown("Lock") && !Shown("Select") && Shown("Buy"));

        // The shown car turns over a second of frames, so its rotation changes.
        var turned = GameObject.Find("Car3").transform.rotation;
        Do("wait 1");
        Assert.NotEqual(turned, GameObject.Find("Car3").transform.rotation);
    }

    [Fact]
    public void BuyPaysThePriceOrShowsTheInsufficientSign()
    {
        From(1, ("earnig", 200));
        // Car2 costs 200, so earnings of 200 are spent down to 0 and the car unlocks.
        Do("Showroom next_Button", "Showroom Buy");
        Assert.Equal(("0", 0), (Text("Money"), Pref("earnig")));
        Assert.True(!Shown("Lock") && Shown("Select") && !Shown("Buy"));

        // Car3's price of 600 exceeds the 0 left, so the sign shows and the car stays locked.
        Do("Showroom next_Button", "Showroom Buy");
        Assert.True(Shown("InsufficientMoney") && Shown("Lock") && Shown("Buy"));
        Do("Showroom insuamount");
        Assert.False(Shown("InsufficientMoney"));

        // Leaving for the menu and coming back rebuilds the scene, yet Car2 is still unlocked
        // afterwards.
        Do("Showroom back", "Menu play", "Showroom next_Button");
        Assert.True(Shown("Car2") && !Shown("Lock") && Shown("Select"));
        Do("Showroom next_Button");
        Assert.True(Shown("Lock"));
    }

    [Fact]
    public void SelectSavesAnUnlockedCarAndStartsTheGame()
    {
        From(1);
        // Select on a locked car neither saves carid nor leaves the showroom.
        Do("Showroom next_Button", "Showroom Select");
        Assert.True(Shown("Showroom"));
        Assert.False(PlayerPrefs.HasKey("carid"));

        Do("Showroom back_Button", "Showroom Select");
        // Select on Car1 saves its id and stats under the keys shown and loads Game Play.
        Assert.Equal((1, 40, 60, 50, 0), (Pref("carid"), Pref("accelaration"), Pref("speed"), Pref("braking"), Pref("price")));
        Assert.True(Shown("LevelManager"));
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevelsOnly()
    {
        // A level_handle of 2 leaves levels 1 and 2 open, while Level3 keeps the lock sprite and
        // ignores clicks.
        From(1, ("level_handle", 2));
        Assert.Null(GameObject.Find("Level2").GetComponent<Image>().sprite);
        Assert.Equal("LockSprite", GameObject.Find("Level3").GetComponent<Image>().sprite.name);
        Do("Level3 OnClick");
        Assert.True(Shown("LevelSelect"));
        Assert.False(PlayerPrefs.HasKey("id"));

        // The loading image is taken before the click, because the scene change drops the
        // Selection objects and Find could not reach it afterwards.
        var loading = GameObject.Find("Level2").GetComponent<levelselection>().i1;
        Do("Level2 OnClick");
        Assert.True(loading.gameObject.activeSelf);
        Assert.Equal(2, Pref("id"));
        Assert.True(Shown("Level2") && Shown("LevelManager"));

        // Back from level selection returns to the main menu.
        From(1);
        Do("LevelSelect back");
        Assert.True(Shown("Menu"));
    }
}
