using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so attaching this script adds no behaviour.
/// </summary>
public class CorpLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
