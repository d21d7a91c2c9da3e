/*
 * Handles the main menu buttons and seeds saved progress. Awake creates the level_handle, id and
 * earnig keys with starting values if they are missing. The other methods load scenes, toggle
 * popups, pause audio or quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour {
    public GameObject Settingpopup;
    public GameObject exitpopup;



    /// <summary>
    /// Only waits 1.5 seconds and shows nothing.
    /// </summary>
    IEnumerator ShowAds()
    {
            yield return new WaitForSeconds(1.5f);
    }

   

    private void Awake()
    {

        StartCoroutine(ShowAds());

        if (!PlayerPrefs.HasKey("level_handle"))
        {
            PlayerPrefs.SetInt("level_handle", 1);
        }
        if (!PlayerPrefs.HasKey("id"))
        {
            PlayerPrefs.SetInt("id", 1);
        }

        if (!PlayerPrefs.HasKey("earnig"))
        {
            PlayerPrefs.SetInt("earnig", 0);
        }






        // Resets the time scale, because the pause and game-over screens in other scenes leave it
        // at 0.
        Time.timeScale = 1;
    }

    public void OnMoreGamesButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void play()
    {
        // Loads scene index 1, then shows a Unity ad if one is ready.
        Application.LoadLevel(1);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }

   

    public void setting()
    {
        Settingpopup.SetActive(true);
    }

    public void soundon()
    {
        // AudioListener.pause is a global switch that affects every audio source at once.
        AudioListener.pause = false;
    }
    public void soundoff()
    {
        AudioListener.pause = true;
    }
    public void settingBack()
    {
        Settingpopup.SetActive(false);
    }
    /// <summary>
    /// Both exit and yes quit directly; exit does not open exitpopup, which only no hides.
    /// </summary>
    public void exit()
    {
        Application.Quit();
    }
    public void yes()
    {
        Application.Quit();
    }
    public void no()
    {
        exitpopup.SetActive(false);
    }
}
