/*
 * Represents one level button. While locked, it shows the locked sprite; once unlocked, a click
 * stores its id and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelselection : MonoBehaviour {

    public int id;
    public bool locked;
    public Sprite sprite;
    Image image;
    public Image i1;

	// Use this for initialization
	void Start () {

        image = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log(id);
        if (locked)
        {
            image.sprite = sprite;

        }	
	}
        
      
    public void OnClick()
    {
        if(!locked)
        {
            // levelmanager activates levels[id-1], so id 1 selects the first level.
            PlayerPrefs.SetInt("id", id);
            Application.LoadLevel(2);
            i1.gameObject.SetActive(true);
        }
    }

}
