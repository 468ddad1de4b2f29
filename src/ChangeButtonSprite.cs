/*
 * Switches between easy and hard mode. Each handler sets ShareApp.fast, passes the current level
 * to ScoreManager.SetLevel, sets AutoMove.endless to 0 and swaps the button and background
 * sprites. The static no keeps the choice (0 easy, 1 hard) across scene loads, and Start reapplies
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonSprite : MonoBehaviour {

	public static int no = 0;

	public Sprite sp11, sp12, sp21, sp22;
	public Sprite EasyBG, HardBG;

	// Use this for initialization
	void Start () {
		if (no == 0)
		{
			SelectEasy();
		}
		else if (no == 1)
		{
			SelectHard();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SelectEasy()
	{
		ShareApp.fast = false;

		ScoreManager.SetLevel(LevelManager.CurruntLevel);
		AutoMove.endless = 0;
		
		GameObject.Find("EasyButton").GetComponent<Image>().sprite = sp12;
		GameObject.Find("HardButton").GetComponent<Image>().sprite = sp21;
		
		GameObject.Find("CarBG").GetComponent<Image>().sprite = EasyBG;

		no = 0;
	}
	public void SelectHard()
	{
		ShareApp.fast = true;

		ScoreManager.SetLevel(LevelManager.CurruntLevel);
		AutoMove.endless = 0;
		
		GameObject.Find("EasyButton").GetComponent<Image>().sprite = sp11;
		GameObject.Find("HardButton").GetComponent<Image>().sprite = sp22;
		
		GameObject.Find("CarBG").GetComponent<Image>().sprite = HardBG;

		no = 1;
	}
}
