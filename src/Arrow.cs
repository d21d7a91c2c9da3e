/*
 * Points this object at the object tagged Finish every frame; the target is looked up once in
 * Start.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	Transform destination;
	
    private void Start()
    {
        destination = GameObject.FindWithTag("Finish").GetComponent<Transform>();
    }

    private void Update()
    {
        transform.LookAt(destination.transform);
	
    }
}
