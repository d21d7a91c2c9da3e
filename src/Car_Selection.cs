using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one car from obj1 at a time; every entry needs a Car_Stats component and obj1 must hold at
/// least one car.
/// </summary>
public class Car_Selection : MonoBehaviour {
	
	public GameObject[] obj1;
	
	/// <summary>
	/// Index of the car on screen, starting at 0 and kept within obj1 by the clamps below.
	/// </summary>
	int count;
	
	public Text tprice;
	public Text tmoney;
	
	public Image tbraking;
	public Image tspeed;
	public Image tacceleration;
	public Image thandling;
	
	public GameObject xlock;
	
	public int playerMoney;		// Saved local player money (player can buy car if he has money)
	
	public int prMoney;
	
	public int remMoney;
	
	public Image unlock;
	public Image insufi_amount;
	
	public Button b1;
	public Button b2;

	int num1;
	
	public bool levelunlocked;
	
	public bool locked;
	private int firstplay;
	
		void Awake() {
				
	}
	
	// Use this for initialization
	void Start () {
		// A missing "earnig" key reads as 0, so a new player starts with no money.
		playerMoney = PlayerPrefs.GetInt("earnig");							// Read player Money
		for(int a = 0; a < obj1.Length; a++) {												// Unlocks every car bought before
			if(PlayerPrefs.GetInt("unlocked" + a) == 1)
				obj1[a].GetComponent<Car_Stats>().locked = false;
		}
		updatestats();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Selection()
	{
		for(int a = 0; a < obj1.Length; a++) {												// Mesh Visibility Code//
			
			obj1[a].gameObject.SetActive(false);
			
		}
	
		obj1[count].gameObject.SetActive(true);												// to make the respective Car true(Visible) according to the count variable(stats)
		}
	
	public void next_Button()																// code for the next car (Check the Count variable below)
	{
		// Stops at the last car instead of wrapping; with 5 cars, count 4 stays 4.
		count = Mathf.Clamp(count+1,0,obj1.Length-1);
		updatestats();
	}
	
	public void back_Button()																// code for the Back (Check the Count variable down)
	{
		// Stops at the first car, so count 0 stays 0.
		count = Mathf.Clamp(count-1,0,obj1.Length-1);
		updatestats();
	}
	
	public void Buy()																		// code for the Buy button which will pay the required amount of money if the player has it
	{
		// Having exactly the price is enough to buy.
		if(playerMoney >= obj1[count].GetComponent<Car_Stats>().price)						// Comparision (The player has required amount of money?) (Yes) then Buy the car else Not
		{
			playerMoney = playerMoney - obj1[count].GetComponent<Car_Stats>().price;		// Reduce the money by syncing the Money values with stats
			PlayerPrefs.SetInt("earnig",playerMoney);										// Save the remaining amount of money
			obj1[count].GetComponent<Car_Stats>().locked = false;							

			// Holds only the most recently bought car's index.
			PlayerPrefs.SetInt("levelcounter",count);										// This saves the index of the bought car
			PlayerPrefs.SetInt("unlocked" + count, 1);										// This saves the unlock, read back in Start
			Debug.Log (PlayerPrefs.GetInt("levelcounter"));

			b1.gameObject.SetActive(true);													// This will enable the Select button after you buy the car
			b2.gameObject.SetActive(false);													// This will disable the buy button once you buy the car you donot need it anymore
		}
			
		else																				// If the player doesnot has the required money then this code will be played
		{
			// The sign stays up until insuamount hides it.
			insufi_amount.gameObject.SetActive(true);										// Activates the insufiecientamount sign
			b1.gameObject.SetActive(false);													// Disables the Select Button
			b2.gameObject.SetActive(true);													// Keeps the Buy button
		}
		// This re-applies the buttons from the locked flag, so it decides the final Buy/Select
		// state.
		updatestats();																		// To Update the Stats 
		
	}
	
	public void Select()																	// Select Button is provided to select the car to play with
	{
		
		// Only an unlocked car writes its stats and starts the race.
		if (obj1[count].GetComponent<Car_Stats>().locked == false) {						// Locked is a bool check if its not locked then this will execute 
		
		// Key names are matched exactly, so "accelaration" must keep this spelling wherever it is
		// read.
		PlayerPrefs.SetInt ("carid", obj1 [count].GetComponent<Car_Stats>().id);			// These code selects the car and go for the game
		PlayerPrefs.SetInt ("accelaration", obj1 [count].GetComponent<Car_Stats>().acceleration);
		PlayerPrefs.SetInt ("speed", obj1 [count].GetComponent<Car_Stats>().speed);
		PlayerPrefs.SetInt ("braking", obj1 [count].GetComponent<Car_Stats>().braking);
		PlayerPrefs.SetInt ("price", obj1 [count].GetComponent<Car_Stats>().price);
		
		Application.LoadLevel(2);
		}
		else																				// If the car is locked this will display on the console
		{
			Debug.Log("Car Is Locked");
		}
	
	}
	
	public void insuamount()																// This Code is made in case of Insufiecient amount that would be used in the Button in Unity3D game
	{
		insufi_amount.gameObject.SetActive(false);
	}
	
	void updatestats()																		// This is the Most important code that is used to update the stats 
	{																						// Colaborates with every other code (See Where it would be called many place)
		Selection();																		// Performs to set the selection of the Car
		
		tmoney.text = ""+playerMoney;														// To update player Money amount when the player buys the car
		tprice.text = ""+obj1[count].GetComponent<Car_Stats>().price;						// To set the price to the respective car 
		
		// Stats are on a 0–100 scale; 75 fills 0.75 of the bar, and fillAmount clamps anything
		// outside 0–1.
		tbraking.fillAmount = obj1[count].GetComponent<Car_Stats>().braking/100f;			// To fill the car Stats 
		tacceleration.fillAmount = obj1[count].GetComponent<Car_Stats>().acceleration/100f;
		tspeed.fillAmount = obj1[count].GetComponent<Car_Stats>().speed/100f;
		thandling.fillAmount = obj1[count].GetComponent<Car_Stats>().handling/100f;
		
		if(obj1[count].GetComponent<Car_Stats>().locked == true)							// If the car which is on screen is locked this will execute
		{
			xlock.SetActive (true);															// Makes the locked graphic true										
			b2.gameObject.SetActive(true);													// Activates the buy button
			b1.gameObject.SetActive(false);													// Deactivates the select button until you buy the car
		}
		else
		{
			xlock.SetActive (false);														// When Car is unlocked this hides the locked graphic
			b2.gameObject.SetActive(false);													// This code will close the Buy button 
			b1.gameObject.SetActive(true);													// Activates the Select button ( You cna select to play with)
		}
	}
	
	
	public void back()																		// This code will switch you from this level back to the main screen
	{
		// The scene switch completes after this method returns, so the ad check below still runs.
		Application.LoadLevel(0);
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			UnityEngine.Advertisements.Advertisement.Show();    
	}
}
}
