/*
 * Handles Escape on a screen whose back step depends on the shared static no: 1 loads Home, 2
 * loads CarStore, and 3 hides ModeCanvas; each of these resets no to 1.
 */
using UnityEngine;

public class BackPress : MonoBehaviour {
	// Use this for initialization
	public static int no=1;
	void Start () {
		no = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(no==1)
			{
				Application.LoadLevel("Home");
				// Resets the home menu state so that Escape there first opens the quit dialog.
				ChangeLevel.no = 1;
			}
			else if(no==2)
			{
				Application.LoadLevel("CarStore");
				no=1;
			}
			else if(no==3)
			{
				GameObject.Find ("ModeCanvas").GetComponent<Canvas>().enabled=false;
				no =1;
			}
		}
	}
	
	public void NUMBER()
	{
		if(no==1)
		{
			Application.LoadLevel("Home");
			ChangeLevel.no = 1;
		}
	}

	public void CLOSE_MODE()
	{
		GameObject.Find ("ModeCanvas").GetComponent<Canvas>().enabled=false;
		no =1;
	}
}
