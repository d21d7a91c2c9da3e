/*
 * Checks the main menu: the first-run defaults in PlayerPrefs, the popup, sound, quit and play
 * buttons, and the steering choice that writes the shared RCC_Settings asset.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void FirstRunSeedsValuesAndLeavesSavedOnesAlone()
    {
        From(0);
        // With empty prefs, the menu seeds level_handle 1, id 1 and earnig 0.
        Assert.Equal((1, 1, 0), (Pref("level_handle"), Pref("id"), Pref("earnig")));
        From(0, ("level_handle", 3), ("id", 2), ("earnig", 500));
        Assert.Equal((3, 2, 500), (Pref("level_handle"), Pref("id"), Pref("earnig")));
    }

    [Fact]
    public void MenuButtons()
    {
        From(0);
        Do("Menu setting");
        Assert.True(Shown("SettingsPopup"));
        Do("Menu settingBack", "Menu soundoff");
        Assert.False(Shown("SettingsPopup"));
        Assert.True(AudioListener.pause);
        Do("Menu soundon");
        Assert.False(AudioListener.pause);

        // The exit popup is switched on directly so that "no" can be seen to close it.
        GameObject.Find("Menu").GetComponent<MainMenu>().exitpopup.SetActive(true);
        Do("Menu no");
        Assert.False(Shown("ExitPopup") || Application.quitRequested);
        Do("Menu exit");
        Assert.True(Application.quitRequested);
        // The flag is cleared so that "yes" is shown to quit on its own.
        Application.quitRequested = false;
        Do("Menu yes");
        Assert.True(Application.quitRequested);

        Do("Menu play");
        Assert.True(Shown("Showroom"));
    }

    [Fact]
    public void SteeringChoiceSetsTheSharedSettingsAndClosesTheBoard()
    {
        From(0);
        Do("Menu setting");
        // Controls is live only once the popup is shown, so "Menu setting" comes first.
        // Assert.Same checks that it holds the one asset Resources.Load keeps.
        Assert.Same(RCC_Settings.Instance, GameObject.Find("Controls").GetComponent<Controlsetting>().Instance);
        foreach (var (button, wheel, tilt) in new[] { ("steering", true, false), ("sensor", false, true), ("btns", false, false) })
        {
            // Each choice closes the board, so the settings popup is reopened before every choice.
            Do("Menu setting", "Controls " + button);
            Assert.Equal((wheel, tilt), (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering));
            Assert.False(Shown("SettingsPopup"));
        }
    }
}
