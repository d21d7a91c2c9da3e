/*
 * Shows the level-complete popup one second after any collider enters this trigger, then stops
 * time by setting timeScale to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loadingpoint : MonoBehaviour {
    public GameObject levelcompletepopup;
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1);
        levelcompletepopup.SetActive(true);
        Time.timeScale = 0;
    }
    void OnTriggerEnter(Collider col)
    {
        StartCoroutine(delay());
    }
}
