/*
 * Spawns the player's vehicle for the current level from the saved id and carid keys. A branch for
 * each id from 1 to 10 uses spawn[id-1] for position and rotation. carid 1 or 2 chooses car1 or
 * car2.
 */
using UnityEngine;

public class New_Truck : MonoBehaviour {
    public GameObject car1;
    public GameObject car2;

    /// <summary>
    /// Needs one entry per level reached, because index id-1 is read for ids up to 10.
    /// </summary>
    public GameObject[] spawn;
    private int id;
    private int carid;

    
	// Use this for initialization
	void Start () {
        // GetInt returns 0 when the key is missing. That value matches no branch below, so nothing
        // spawns.
        id = PlayerPrefs.GetInt("id");

        // Only the values 1 and 2 are handled; any other carid leaves the level without a vehicle.
        carid = PlayerPrefs.GetInt("carid");

        Debug.Log(id);

        // Every branch runs the same two checks with its own id. For example, id 4 with carid 2
        // spawns car2 at spawn[3].
        if(id ==1)
        {

            // For id 1 the first spawn point, spawn[0], is used.
            if (carid == 1)
                Instantiate(car1 , spawn[id-1].transform.position , spawn[id-1].transform.rotation) ;

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }

        else if (id == 2)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 3)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 4)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 5)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 6)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 7)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 8)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 9)
        {

            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }
        else if (id == 10)
        {

            // The last branch handles id 10 with spawn[9]; larger ids fall through every branch
            // and spawn nothing.
            if (carid == 1)
                Instantiate(car1, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);

            if (carid == 2)
                Instantiate(car2, spawn[id - 1].transform.position, spawn[id - 1].transform.rotation);
        }



    }
	
	// Update is called once per frame
	void Update () {

	}
}
