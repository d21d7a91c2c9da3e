using UnityEngine;

/// <summary>
/// Per-car data read by Car_Selection.
/// </summary>
public class Car_Stats : MonoBehaviour {

		
		public int id;
		public int price;
		public int speed;
		public bool locked ;
		public int braking;
		public int acceleration;
		public int handling;
	
	public float speeds = 0.5f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			// Spins at speeds degrees per second; 0.5 takes 720 s per turn.
			transform.Rotate (0,speeds * Time.deltaTime,0);
	}
}
