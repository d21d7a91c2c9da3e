/*
 * Checks how the Game Play scene sets up a level from the saved ids, runs and ends its countdown,
 * and handles the level-end buttons. Each case starts from fresh PlayerPrefs through From.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    [Fact]
    public void LevelStartShowsTheLevelAndSpawnsTheChosenCar()
    {
        From(2, ("id", 2), ("carid", 2), ("earnig", 300));
        Assert.True(Shown("Level2") && !Shown("Level1") && Shown("TractorTutorial") && !Shown("HarvesterTutorial"));
        Assert.Equal("300", Text("PlayerMoney"));
        var car = GameObject.FindWithTag("Player");
        Assert.Equal("Car2", car.name);
        // Find("CarSpawn") returns Level2's point, because the other levels' points are inactive.
        Assert.Equal(GameObject.Find("CarSpawn").transform.position, car.transform.position);
        Assert.True(Shown("Truck2"));

        From(2, ("id", 4), ("carid", 3));
        Assert.True(Shown("Level4") && Shown("Harvester2Tutorial") && Shown("Car3"));
        Assert.False(Shown("Truck1") || Shown("Truck2"));
    }

    [Fact]
    public void CountdownRunsFromTheLevelIdAndEndsTheGameAtZero()
    {
        From(2, ("id", 1), ("carid", 1));
        // Level 1 starts at "139", and level 2 reads "197" after two seconds.
        Assert.Equal("139", Text("Timer"));
        From(2, ("id", 2), ("carid", 1));
        Do("wait 2");
        Assert.Equal("197", Text("Timer"));

        // 196 seconds is 1568 frames. The display then reads "01" and the game is not over yet.
        Do("wait 196");
        Assert.Equal("01", Text("Timer"));
        Assert.False(Shown("GameOverPanel"));
        // Game over comes within the next three seconds and leaves "00" with a time scale of 0.
        Do("wait 1", "wait 2");
        Assert.True(Shown("GameOverPanel"));
        Assert.Equal(("00", 0f), (Text("Timer"), Time.timeScale));
    }

    [Fact]
    public void LevelEndButtons()
    {
        From(2, ("id", 3), ("carid", 1), ("level_handle", 3), ("earnig", 50));
        Do("LevelManager levelnext");
        // From level 3, levelnext adds 100 to earnings and raises both level_handle and id to 4.
        Assert.Equal((150, 4, 4), (Pref("earnig"), Pref("level_handle"), Pref("id")));
        Assert.True(Shown("Level4") && Shown("NextLevel"));

        Do("LevelManager playagain1");
        Assert.Equal(4, Pref("id"));
        Assert.True(Shown("Level4"));

        Do("LevelManager pause");
        Assert.True(Shown("Paused"));
        Assert.Equal(0f, Time.timeScale);
        Do("LevelManager resume");
        Assert.False(Shown("Paused"));
        Assert.Equal(1f, Time.timeScale);

        Do("LevelManager MainMenu");
        Assert.True(Shown("Menu"));

        From(2, ("id", 2), ("carid", 1), ("level_handle", 5));
        Do("LevelManager levelnext");
        // A level_handle already above the next id stays at 5, while id still moves on to 3.
        Assert.Equal((5, 3), (Pref("level_handle"), Pref("id")));

        // Level 10, the last, hides the next-level button.
        From(2, ("id", 10), ("carid", 1));
        Assert.False(Shown("NextLevel"));
    }
}
