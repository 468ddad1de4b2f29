/*
 * Keeps the coin balance, saved in PlayerPrefs under coins, and mirrors it into every Text and
 * Animator that Awake finds by tag. coins holds the saved total, and current counts coins gained
 * since this scene's Awake. availableCoins is a copy that GetCoins reads each frame. AddCoins and
 * GrabCoins change the saved total and refresh the labels. GrabCoins refuses a cost above the
 * balance and plays the warning animation instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour {

	public static int coins;
	public static Text[] showCoin;
	public static Text[] currentCoin;
	public static Animator[] container;
	public static int availableCoins;
	// Use this for initialization
	private static int current;
	void Awake () {
		current= 0;
		coins = GetCoins();

		// Tagged objects are gathered only here, so each one must carry the expected component,
		// and objects tagged later are never refreshed.
		GameObject [] obj = GameObject.FindGameObjectsWithTag("CoinAvailable");
		showCoin = new Text[obj.Length];
		for(int i = 0; i < obj.Length;i++)
		{
			showCoin[i] = obj[i].GetComponent<Text>();
		}
		
		obj = GameObject.FindGameObjectsWithTag("CoinCollected");
		currentCoin = new Text[obj.Length];
		for(int i = 0; i < obj.Length;i++)
		{
			currentCoin[i] = obj[i].GetComponent<Text>();
		}
		
		obj = GameObject.FindGameObjectsWithTag("CoinContainer");
		container = new Animator[obj.Length];
		for(int i = 0; i < obj.Length;i++)
		{
			container[i] = obj[i].GetComponent<Animator>();
		}
		
		for(int i = 0; i < showCoin.Length; i++)
		{
			showCoin[i].text = ""+coins;
		}
		
		availableCoins = GetCoins();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static int GetCoins()
	{
		return PlayerPrefs.GetInt("coins");
	}
	
	public static int GetCurrentCoins()
	{
		return current;
	}
	
	public static void AddCoins(int v){
		current +=v;
		coins += v;
		PlayerPrefs.SetInt("coins",coins);
		for(int i = 0; i < showCoin.Length; i++)
		{
			showCoin[i].text = ""+coins;
		}
		
		for(int i = 0; i < currentCoin.Length; i++)
		{
			currentCoin[i].text = ""+current;
		}
		availableCoins = GetCoins();
		for(int i = 0; i < container.Length; i++)
		{
			container[i].SetTrigger("Active");
		}
		
		
	}
	
	public static bool GrabCoins(int v)
	{
		// The check uses the saved value. For example, with 40 saved, GrabCoins(30) leaves 10 and
		// returns true, while GrabCoins(50) changes nothing and returns false.
		if(v <= GetCoins())
		{
			coins -= v;
			PlayerPrefs.SetInt("coins",coins);
			availableCoins = GetCoins();
		
			for(int i =0; i < showCoin.Length; i++)
			{
				showCoin[i].text = ""+coins;
			}
			return true;
		}
		Critical();
		return false;
	}
	
	public static void Critical()
	{
		for(int i = 0; i < container.Length; i++)
		{
			container[i].SetTrigger("Active");
		}
	}
}
