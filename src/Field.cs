using UnityEngine;

public class Field : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// A harv-tagged collider that enters hides this field patch.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "harv")
        {
            this.gameObject.SetActive(false);
        }
    }
}
