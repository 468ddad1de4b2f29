/*
 * Loads the Home scene when Escape is pressed, and loads any named scene when a UI button calls
 * BUTTON_ACTION_GOTOPAGE.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Back : MonoBehaviour {
	private void Start () {
		
	}
	
	//back button hit
	private void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Home");
		}
	}

    public void BUTTON_ACTION_GOTOPAGE(string SceneName)
    {
        Application.LoadLevel(SceneName);
    }
}
