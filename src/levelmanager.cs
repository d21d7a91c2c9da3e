/*
 * Drives a gameplay level. It activates the level object for the saved id, shows per-level
 * tutorial objects and the money display, and handles the pause, replay, next-level and menu
 * buttons. Rescue sets the static reach flag that Hosecontroll reads. It later clears reach and
 * sets timer to false, which stops the GameOver countdown and starts Destination's fade before the
 * result popup appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;



public class levelmanager : MonoBehaviour
{
    int id;
    GameObject hose;
    public GameObject[] levels;
    public GameObject popup;
    public static bool check;
    /// <summary>
    /// reach and timer are static, shared with Hosecontroll, GameOver and Destination, and keep
    /// their values across scene loads. Start therefore resets timer, and the navigation methods
    /// reset reach.
    /// </summary>
    public static bool reach;
    public GameObject paused;
    public static bool timer = true;
    public GameObject nextlevelbutton;

    //tutual show
    public GameObject harvester;
    public GameObject tractor;
    public GameObject tractor2;
    public GameObject harvester2;


    private RewardBasedVideoAd rewardBasedVideo;
    public Text playermoneytext;

    void Start()
    {
        // A previous pause or game over may have left timeScale at 0.
        Time.timeScale = 1;
        timer = true;
        nextlevelbutton.SetActive(true);
        id = PlayerPrefs.GetInt("id");
        foreach (GameObject l in levels)
        {
            l.SetActive(false);
        }

        // id is 1-based, so id 1 activates levels[0].
        levels[id - 1].SetActive(true);
        if (id > 10)
        {
            id = 1;
        }
    }

    void Update()
    {
        Debug.Log(PlayerPrefs.GetInt("earnig"));
        playermoneytext.text = string.Empty + PlayerPrefs.GetInt("earnig");


        //tutorial mangement
        if (id == 1)
        {

            // Tutorial objects appear per level: harvester on 1, tractor on 2, harvester2 on 4 and
            // tractor2 on 7. They are hidden on all other levels.
            harvester.SetActive(true);
            
        }

        else
            harvester.SetActive(false);

        if (id == 2)
        {
            tractor.SetActive(true);
            
        }

        else
            tractor.SetActive(false);

        if (id == 4)
        {
            harvester2.SetActive(true);
           
        }
        else
            harvester2.SetActive(false);

        if (id == 7)
        {
            tractor2.SetActive(true);
            
        }
        else
            tractor2.SetActive(false);


        if (id == 10)
        {
            // Level 10 has no next level, so its Next button is hidden.
            nextlevelbutton.SetActive(false);
        }
        
        //ADMOB

        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Update requests the rewarded video that the navigation buttons show when no Unity ad is
        // ready.
        this.RequestRewardedVideo();
    }
   

    private void RequestRewardedVideo()
    {
        string adUnitId = string.Empty;

        AdRequest request = new AdRequest.Builder().Build();

        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
    public void levelnext()
    {
        // Each level pays 100 here on top of the 100 added in wait, so a completed level followed
        // by Next earns 200 in total.
        PlayerPrefs.SetInt("earnig", (PlayerPrefs.GetInt("earnig") + 100));
        // level_handle is the number of level buttons that UnlockLevels enables. Only the last
        // unlocked level opens the next one, so a replayed earlier level unlocks nothing.
        if (PlayerPrefs.GetInt("id") >= PlayerPrefs.GetInt("level_handle"))
            PlayerPrefs.SetInt("level_handle", PlayerPrefs.GetInt("level_handle") + 1);
        // Advancing id makes the reloaded Game Play scene open the next level.
        PlayerPrefs.SetInt("id", PlayerPrefs.GetInt("id") + 1);
        Application.LoadLevel("Game Play");
        popup.SetActive(false);

        // Unity ads take priority; the rewarded video is shown only when none is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    public void MainMenu()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        reach = false;
        Application.LoadLevel(0);
    }
    public void playagain1()
    {
        // Writes back the same id, so scene 2 reloads the current level.
        PlayerPrefs.SetInt("id", (PlayerPrefs.GetInt("id")));
        reach = false;
        Application.LoadLevel(2);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    public void pause()
    {
        paused.SetActive(true);
        // Freezing time also stalls the WaitForSeconds steps in wait and in GameOver's countdown
        // until resume sets the scale back to 1.
        Time.timeScale = 0;
        if(Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if(rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }
    public void resume()
    {
        paused.SetActive(false);

        Time.timeScale = 1;
    }
    public void Rescue()
    {
        reach = true;
        StartCoroutine(wait());
    }
    /// <summary>
    /// Timeline after Rescue: the hose view lasts 7 s. One second later, 100 is added to earnings
    /// and timer is turned off. One second after that, the popup appears, 9 s of scaled time in
    /// all.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(7);
        reach = false;
        yield return new WaitForSeconds(1);
        PlayerPrefs.SetInt("earnig", (PlayerPrefs.GetInt("earnig") + 100));
        timer = false;
        yield return new WaitForSeconds(1);
        popup.SetActive(true);
    }
}
