/*
 * Plays each kind of level goal from the Game Play scene, starting from a level id and car id in
 * PlayerPrefs. Each case types the start's commands and checks what is shown, the saved money and
 * the time scale. Level 3 is a fire rescue, levels 1, 4 and 9 are harvests, level 2 is a delivery,
 * and level 5 checks the arrow.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GoalTests
{
    [Fact]
    public void FireRescue()
    {
        From(2, ("id", 3), ("carid", 1));
        Do("enter Truck1 Destination", "wait 1");
        Assert.False(Shown("RescueButton"));
        // Only the player's car entry counts, and even then the rescue button appears only after
        // waiting.
        Do("enter Car1 Destination");
        Assert.False(Shown("RescueButton"));
        Do("wait 1");
        Assert.True(Shown("RescueButton"));

        // "wait 6.5" runs 52 frames.
        Do("LevelManager Rescue", "wait 6.5");
        Assert.True(Shown("HoseCamera") && Shown("Hose") && Shown("WaterCannon") && !Shown("DrivingCamera"));
        Facing("HoseRig", "Fire");
        Do("wait 1");
        Assert.True(Shown("DrivingCamera") && !Shown("HoseCamera"));

        // If the timer text is unchanged after two more seconds, the countdown has stopped.
        Do("wait 4");
        var countdown = Text("Timer");
        Do("wait 2");
        Assert.Equal((100, countdown), (Pref("earnig"), Text("Timer")));
        // FindWithTag("Player") reaches the spawned car copy, because the prefabs are inactive.
        Assert.False(Shown("Fire") || GameObject.FindWithTag("Player").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("LevelComplete"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(4)]
    [InlineData(9)]
    public void HarvestEndsWhenTheWholeFieldIsCut(int id)
    {
        From(2, ("id", id), ("carid", 1));
        Do("enter Car1 Patch", "enter Car1 Harvester", "wait 1");
        // Neither the car entering the patches nor the car entering the harvester cuts anything.
        Assert.Equal(442, GameObject.scene.FindAll(o => o.name == "Patch" && o.activeInHierarchy).Count);

        // One command delivers all 442 entries in a single frame, yet completion still waits for a
        // later frame.
        Do("enter Harvester Patch");
        Assert.False(Shown("Patch") || Shown("LevelComplete"));
        Do("wait 1");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void DeliveryEndsASecondAfterTheLoadingPoint()
    {
        From(2, ("id", 2), ("carid", 1));
        Do("enter Car1 LoadingPoint");
        Assert.False(Shown("LevelComplete"));
        Do("wait 1");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ArrowPointsAtTheFinish()
    {
        From(2, ("id", 5), ("carid", 1));
        Facing("Arrow", "Destination");
    }
}
