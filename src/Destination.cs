/*
 * Marks the player's arrival at the rescue point and later ends the level. Entering the trigger
 * sets the static enter flag and shows the rescue button one second later. While
 * levelmanager.timer is false, Update starts the fade that hides the fire, silences the player's
 * siren and shows the level-complete panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destination : MonoBehaviour {
    public GameObject Rescuebtn;
    public GameObject fire;
    public GameObject levelcomplete;
    public static bool enter = false;
    AudioSource siren;
    
    // Use this for initialization
    void Start () {
        // Static fields keep their value across scene loads, so the flag is reset here for each
        // new level.
        enter = false;
    }
	
	// Update is called once per frame
	void Update () {

        siren = GameObject.FindWithTag("Player").GetComponent<AudioSource>();
        if (!levelmanager.timer)
        {
            StartCoroutine(waitforfade());
        }
	}
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {
            enter = true;
            StartCoroutine(wait());

        }
    }
    IEnumerator wait()
    {

        yield return new WaitForSeconds(1);
        Rescuebtn.SetActive(true);
    }
    IEnumerator waitforfade()
    {
        yield return new WaitForSeconds(1);
        fire.SetActive(false);

        // The siren comes from the Player-tagged object's AudioSource, fetched in Update. It is
        // switched off three seconds after the fade starts.
        yield return new WaitForSeconds(2);
        siren.enabled = false;
        levelcomplete.SetActive(true);
    }
}
