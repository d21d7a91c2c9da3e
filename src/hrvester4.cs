/*
 * Tallies the Finish-tagged triggers this object passes through. When the tally equals 442, the
 * level-complete popup appears one second later and time is frozen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hrvester4 : MonoBehaviour {
    public GameObject levelcompletepopup;
    int counter;
    bool completed;
	// Use this for initialization
	void Start () {
        counter = 0;
    }
	
	// Update is called once per frame
	void Update () {

        Debug.Log(counter);
        if(counter == 442 && !completed)
        {
            // Setting completed first keeps later frames from launching the coroutine again.
            completed = true;
            StartCoroutine(delay());
        }
	}


    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if (other.gameObject.tag == "Finish")
        {
            counter++;
        }
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1);
        levelcompletepopup.SetActive(true);
        Time.timeScale = 0;
    }
}
