/*
 * Runs the level countdown and shows the game-over panel when it reaches zero. While
 * levelmanager.timer is true, Update decrements the timer once per second, using check as a lock
 * that delay holds for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public Text timertext;
    private int timer;
    public GameObject gameover;
    public bool check;
    int levelid;

	// Use this for initialization
	void Start () {

        // The starting time depends on the level id. An odd id gives 50 + 90·id and an even id
        // gives 20 + 90·id, so id 1 gives 140 and id 2 gives 200.
        if (PlayerPrefs.GetInt("id") % 2 == 1)
            timer = 50 + (PlayerPrefs.GetInt("id") * 90);
        else timer = 20 + (PlayerPrefs.GetInt("id") * 90);
    }
	
	// Update is called once per frame
	void Update () {

        if (levelmanager.timer)
            if (!check)
            {
                timer--;
                StartCoroutine(delay());
            }

	}
    IEnumerator delay()
    {
        check = true;
        if (timer <1)
        {
            gameover.SetActive(true);
            // WaitForSeconds runs on scaled time. With timeScale at 0 the coroutine never resumes,
            // so check stays true and the countdown stops.
            Time.timeScale = 0;
            levelid = PlayerPrefs.GetInt("id");

        }
        else
        {
            Time.timeScale = 1;
        }
        timertext.text = timer.ToString("00");
        yield return new WaitForSeconds(1);
        check = false;
    }
}
