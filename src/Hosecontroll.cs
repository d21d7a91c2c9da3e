/*
 * Switches between the driving and firefighting views based on levelmanager.reach. While reach is
 * true, the driving camera is off and the hose, hose camera and water cannon are on, aimed at the
 * Fire-tagged object; otherwise the reverse applies.
 */
using UnityEngine;

public class Hosecontroll : MonoBehaviour {
    public GameObject hose;
    public GameObject watercanon;
    public GameObject rcc_cam;
    public GameObject hosecam;
    Transform fire;
   
	// Use this for initialization
	void Start () {
        rcc_cam.SetActive(true);
        watercanon.SetActive(false);
        fire = GameObject.FindWithTag("Fire").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {

        // levelmanager.Rescue sets reach and clears it seven seconds later, so the hose view lasts
        // that long.
        if (levelmanager.reach)
        {
            rcc_cam.SetActive(false);
            watercanon.SetActive(true);
            hosecam.SetActive(true);
            hose.SetActive(true);
            this.transform.LookAt(fire.transform);
        }
        if (!levelmanager.reach)
        {
            rcc_cam.SetActive(true);
            watercanon.SetActive(false);
            hosecam.SetActive(false);
            hose.SetActive(false);
        }
    }
}
