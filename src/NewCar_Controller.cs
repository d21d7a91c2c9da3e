/*
 * Activates the level chosen by the saved id and spawns the saved car at that level's position.
 */
using UnityEngine;

public class NewCar_Controller : MonoBehaviour {
    int carid;

    public GameObject[] cars;
    public GameObject[] Levels;
    public GameObject[] pos;
    int level_handler;
    int levelid;
	// Use this for initialization
	void Start () {
        carid = PlayerPrefs.GetInt("carid");
        Debug.Log(carid);
        levelid = PlayerPrefs.GetInt("id");
        // Only index id-1 is activated. For example, id 3 with carid 2 enables Levels[2] and
        // spawns cars[1] at pos[2]. Both keys are 1-based, and GetInt returns 0 for a missing key.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == levelid - 1)
            {
                Levels[i].gameObject.SetActive(true);
                Instantiate(cars[carid - 1], pos[i].transform.position, pos[i].transform.rotation);
            }

            else
                Levels[i].gameObject.SetActive(false);
        }
        
    }
	
	// Update is called once per frame
	void Update () {

        Debug.Log(carid);
    }
}
