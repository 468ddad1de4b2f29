/*
 * Represents one car slot on the car selection screen. Start reads the price from the slot's label
 * and hides the lock if the car is free or already owned. It also selects the slot if it matches
 * the saved Selected_Car. select1 selects an owned car, saving it and asking CarManager to
 * deselect the others; for a car that is not owned it opens the BuyCar dialog. In both cases it
 * fills the details panel with fixed text for the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarHolder : MonoBehaviour {
	
	public int cost;
	public int index;
	public GameObject selection;
	public GameObject lock1;

	public static int getCoins;

	
	public Text carName;
	public Text carSpeed;
	public Text carControl;
	
	// Use this for initialization
	void Start () {
		// int.Parse throws unless the text of that grandchild label is a plain whole number, so
		// the price label must hold only digits.
		cost = int.Parse (transform.GetChild(1).GetChild (0).GetComponent<Text>().text);
		// A cost of 0 counts as owned without any saved key; for index 3 the key checked is Car3.
		if(cost == 0 || PlayerPrefs.GetInt ("Car" + index) == 1)
		{
			lock1.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt ("Selected_Car") == index)
		{
			select1();
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void select1()
	{
		if(cost == 0 || PlayerPrefs.GetInt ("Car" + index) == 1)
		{
			
			lock1.SetActive(false);
			PlayerPrefs.SetInt("Selected_Car", index);
			// This also sets CarManager.current_car, which LoadCar reads to decide which car to
			// activate in the level.
			FindObjectOfType<CarManager>().DeselectAllCars(index);
			selection.SetActive(true);
		}else{
			BuyCar.Show(this);
		}
		
		//Left Box
		if (index == 0)
		{
			carName.text = "RedKet";
			carSpeed.text = "80Km/H";
			carControl.text = "Normal";
		} 
		else if(index == 1)
		{
			carName.text = "OFFROAD JEEP";
			carSpeed.text = "88Km/H";
			carControl.text = "Medium";
		}
		else if(index == 2)
		{
			carName.text = "HeavyLoader";
			carSpeed.text = "96Km/H";
			carControl.text = "High";
		}
		else if(index == 3)
		{
			carName.text = "GrayBoxer";
			carSpeed.text = "80Km/H";
			carControl.text = "Normal";
		}
		else if(index == 4)
		{
			carName.text = "LoadingBuggy";
			carSpeed.text = "88Km/H";
			carControl.text = "Medium";
		}
		else if(index == 5)
		{
			carName.text = "RedNitro";
			carSpeed.text = "96Km/H";
			carControl.text = "High";
		}
		else if(index == 6)
		{
			carName.text = "BlueVelly";
			carSpeed.text = "88Km/H";
			carControl.text = "Normal";
		}
		else if(index == 7)
		{
			carName.text = "BoostLion";
			carSpeed.text = "96Km/H";
			carControl.text = "Medium";
		}
		else if(index == 8)
		{
			carName.text = "NinjaRocker";
			carSpeed.text = "104Km/H";
			carControl.text = "High";
		}
		else if(index == 9)
		{
			carName.text = "RellyRacer";
			carSpeed.text = "88Km/H";
			carControl.text = "Normal";
		}
		else if(index == 10)
		{
			carName.text = "NitroWeagun";
			carSpeed.text = "96Km/H";
			carControl.text = "Medium";
		}
		else if(index == 11)
		{
			carName.text = "BlackMonster";
			carSpeed.text = "112Km/H";
			carControl.text = "High";
		}
		else if(index == 12)
		{
			carName.text = "RollingTracker";
			carSpeed.text = "88Km/H";
			carControl.text = "Normal";
		}
		else if(index == 13)
		{
			carName.text = "JungleJelly";
			carSpeed.text = "96Km/H";
			carControl.text = "Medium";
		}
		else if(index == 14)
		{
			carName.text = "JumboSkey";
			carSpeed.text = "112Km/H";
			carControl.text = "High";
		}
		else{
			carName.text = "---";
			carSpeed.text = "---";
			carControl.text = "---";
		}
		//Left Box Finished
		
		
		
	}
	
	public void deselect()
	{
		selection.SetActive(false);
	}
}
