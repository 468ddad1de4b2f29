/*
 * Purchase dialog for a locked car. Show opens it only if saved coins cover the cost and otherwise
 * triggers the coin warning. Buy deducts the cost, saves ownership and selects the car.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCar : MonoBehaviour {
	
	public static CarHolder car;
	public Text Cost;
	private static BuyCar me;
	
	private void Awake(){
		// Show is static and reaches the canvas only through me, so this Awake must run before any
		// Show call.
		me = this;
	}
	
	public static void Show(CarHolder c)
	{
		if(CoinManager.GetCoins ()>= c.cost)
		{
			car = c;
			me.Cost.text = c.cost.ToString();
			me.GetComponent<Canvas>().enabled = true;
		}else{
			CoinManager.Critical ();
		}
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Hide ();
		}
	}
	
	public void Hide()
	{
		me.GetComponent<Canvas>().enabled = false;
	}
	
	public void Buy()
	{
		if(CoinManager.GrabCoins (car.cost))
		{
			PlayerPrefs.SetInt("Car" + car.index, 1);
			car.select1();
			Hide();
		}
	}
}
