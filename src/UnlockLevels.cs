/*
 * Unlocks level buttons from the saved level_handle count, and returns to the menu with an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnlockLevels : MonoBehaviour {

    public Button[] b;
    int count;
    void Start()
    {
        count = PlayerPrefs.GetInt("level_handle");

        // level_handle 3 unlocks b[0] through b[2]. The loop is capped at 11 buttons and at the
        // array length.
        for (int i = 0; i < count; i++)
        {
            if (i <= 10 && i < b.Length)
                b[i].GetComponent<levelselection>().locked = false;
        }
    }
    public void back()
    {
        Application.LoadLevel(0);
        if(Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            // Falls back to Adds.instance only when no Unity ad is ready.
            Adds.instance.ShowAdmobInterstitialAd();
        }
    }
}
