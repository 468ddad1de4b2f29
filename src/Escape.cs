/*
 * Handles Escape during a level using the static no: 0 opens the pause menu, 1 closes it, and 2
 * loads Home. The pause buttons toggle PauseCanvas by name and keep no in step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Escape : MonoBehaviour {
	
	public static int no=0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(no==0)
			{
				FindObjectOfType<Pause>().Show();
				no=1;
			}
			else if(no==1)
			{
				FindObjectOfType<Pause>().Hide();
				no=0;
			}
			else if(no==2)
			{
				Application.LoadLevel("Home");
				no=0;
			}
		}
	}
	public void BUTTON_PAUSE()
	{
		GameObject.Find ("PauseCanvas").GetComponent<Canvas>().enabled=true;
		no=1;
	}
	public void BUTTON_PAUSE_CLOSE()
	{
		GameObject.Find ("PauseCanvas").GetComponent<Canvas>().enabled=false;
		no=0;
	}
}
