/*
 * Drives the home menu overlays through the static no, which records the open overlay so that
 * Escape closes the right one. Each button method shows or hides a canvas found by name and sets
 * no to match. Update maps Escape to the matching close step. The values are: 0 quit dialog, 1 no
 * overlay, 2 help, 3 mode picker, 4 car selection, 5 purchase prompt, 6 insufficient coins, 7
 * rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChangeLevel : MonoBehaviour {
	
	public static int no=1;
	
	private int i;
	// Use this for initialization
	void Start () {
		no = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// With no open overlay, Escape opens the quit dialog instead of leaving. Nested overlays
		// step back one level at a time, for example insufficient coins (6) to purchase prompt (5)
		// to car selection (4) to the menu (1).
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(no==1)
			{
				// GameObject.Find returns only active objects, so these canvases stay active and
				// are toggled through Canvas.enabled rather than SetActive.
				GameObject.Find ("QuitCanvas").GetComponent<Canvas>().enabled=true;
				// The play button animation is stopped while the quit dialog covers the menu and
				// is restarted when the dialog closes.
				GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=false;
				no = 0;
			}
			else if(no==2)
			{
				GameObject.Find ("HelpCanvas").GetComponent<Canvas>().enabled=false;
				no = 1;
			}
			else if(no==3)
			{
				GameObject.Find ("ModeCanvas").GetComponent<Canvas>().enabled=false;
				GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=true;
				no =1;
			}
			else if(no == 4)
			{
				GameObject.Find ("CarSelectionCanvas").GetComponent<Canvas>().enabled=false;
				no = 1;
			}
			else if(no == 5)
			{
				GameObject.Find ("AskPurchase").GetComponent<Canvas>().enabled=false;
				no = 4;
			}
			else if(no == 6)
			{
				GameObject.Find ("InsufficientCanvas").GetComponent<Canvas>().enabled=false;
				no = 5;
			}
			else if(no==0)
			{
				GameObject.Find ("QuitCanvas").GetComponent<Canvas>().enabled=false;
				GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=true;
				no=1;
			}
			else if(no==7)
			{
				GameObject.Find ("RateCanvas").GetComponent<Canvas>().enabled=false;
				GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=true;
				no = 1;
			}
		}
	}
	
	public void BUTTON_ACTION_GOTO_PAGE(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
		// Resets BackPress.no so that back handling in the loaded scene starts from its first
		// case.
		BackPress.no=1;
	}
	
	public void BUTTON_HELP()
	{
		GameObject.Find ("HelpCanvas").GetComponent<Canvas>().enabled=true;
		no=2;
	}
	
	public void BUTTON_QUIT()
	{
		GameObject.Find ("QuitCanvas").GetComponent<Canvas>().enabled=true;
		GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=false;
		no = 0;
	}
	
	public void BUTTON_QUIT_YES()
	{
		Application.Quit();
	}
	
	public void BUTTON_QUIT_NO()
	{
		GameObject.Find ("QuitCanvas").GetComponent<Canvas>().enabled=false;
		GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=true;
		no=1;
	}
	
	public void BUTTON_HELP_CLOSE()
	{
		GameObject.Find ("HelpCanvas").GetComponent<Canvas>().enabled=false;
		no=1;
	}
	
	public void BUTTON_PLAY()
	{
		GameObject.Find ("ModeCanvas").GetComponent<Canvas>().enabled=true;
		GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=false;
		// Clears endless mode before the mode picker opens; EndLess.InfiniteLevel sets it back to
		// 1 when the endless run is chosen.
		AutoMove.endless = 0;
		no=3;
	}
	
	public void BUTTON_CAR_SELECTION()
	{
		GameObject.Find ("CarSelectionCanvas").GetComponent<Canvas>().enabled=true;
		no = 4;
	}
	public void BUTTON_CLOSE_CARSELECTION()
	{
		GameObject.Find ("CarSelectionCanvas").GetComponent<Canvas>().enabled=false;
		no =1;
	}
	public void BUTTON_ASK_SHOW()
	{
		GameObject.Find ("AskPurchase").GetComponent<Canvas>().enabled=true;
		no = 5;
	}
	public void BUTTON_ASK_CLOSE()
	{
		GameObject.Find ("AskPurchase").GetComponent<Canvas>().enabled=false;
		no = 4;
	}
	public void BUTTON_Insufficient_Close()
	{
		GameObject.Find ("InsufficientCanvas").GetComponent<Canvas>().enabled=false;
		no = 5;
	}
	
	public void BUTTON_MODE_CLOSE()
	{
		GameObject.Find ("ModeCanvas").GetComponent<Canvas>().enabled=false;
		no =1;
	}
	
	public void ShowRate()
	{
		GameObject.Find ("RateCanvas").GetComponent<Canvas>().enabled=true;
		GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=false;
		no=7;
	}
	public void CloseRate()
	{
		GameObject.Find ("RateCanvas").GetComponent<Canvas>().enabled=false;
		GameObject.Find ("PlayButton").GetComponent<Animator>().enabled=true;
		no=1;
	}
}
