/*
 * Pause menu handlers. Show pauses the game, shows the canvas and silences play by disabling
 * TimeOut, Barking and CatSound components, five named audio sources and the music; Hide undoes
 * each of these and resumes. Home and Restart reset static game state and load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
	public Canvas me;

	float getTime;

	public void Show()
	{
		Escape.no = 1;
		GameState.Pause();
		me.enabled = true;

		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("PauseSound").GetComponent<AudioSource>().Play();
		}

		var timeOuts = FindObjectsOfType<TimeOut>();
		foreach(var timeOut in timeOuts)
        {
			timeOut.enabled = false;
        }

		var barkings = FindObjectsOfType<Barking>();
		foreach(var barking in barkings)
        {
			barking.enabled = false;
        }

		var catSounds = FindObjectsOfType<CatSound>();
		foreach(var catSound in catSounds)
        {
			catSound.enabled = false;
        }

		GameObject.Find("DogSound1").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("DogSound2").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("DogSound3").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("CatSound1").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("CatSound2").GetComponent<AudioSource>().enabled = false;

		// Stops only coroutines started on this Pause component, not those on other objects.
		StopAllCoroutines();
		GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
	}

	public void Hide()
	{
		FindObjectOfType<CatSound>().StartCoroutine("NextPlay");
		// Stopping footstep before starting it keeps a single footprint chain running.
		FindObjectOfType<FootStep>().StopCoroutine("footstep");
		FindObjectOfType<FootStep>().StartCoroutine("footstep");
		Escape.no = 0;
		me.enabled = false;
		GameState.Play();

		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
		}

		var timeOuts = FindObjectsOfType<TimeOut>();
		foreach (var timeOut in timeOuts)
		{
			timeOut.enabled = true;
		}

		var barkings = FindObjectsOfType<Barking>();
		foreach (var barking in barkings)
		{
			barking.enabled = true;
		}

		var catSounds = FindObjectsOfType<CatSound>();
		foreach (var catSound in catSounds)
		{
			catSound.enabled = true;
		}

		GameObject.Find("DogSound1").GetComponent<AudioSource>().enabled = true;
		GameObject.Find("DogSound2").GetComponent<AudioSource>().enabled = true;
		GameObject.Find("DogSound3").GetComponent<AudioSource>().enabled = true;
		GameObject.Find("CatSound1").GetComponent<AudioSource>().enabled = true;
		GameObject.Find("CatSound2").GetComponent<AudioSource>().enabled = true;
	}

	public void Home()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
		}

		Escape.no = 0;
		ChangeLevel.no = 1;
		GameState.Init();
		AutoMove.CopCalc = 0;
		// An endless value of -1 matches neither the 0 nor the 1 checks made elsewhere.
		AutoMove.endless = -1;		
		Application.LoadLevel("Home");
	}

	public void Restart()
	{
		Escape.no = 0;
		AutoMove.CopCalc = 0;

		// Endless mode restarts from level 1; any other value becomes 0, so a Restart after Home's
		// -1 lands in level mode.
		if (AutoMove.endless == 1)
		{
			AutoMove.endless = 1;
			LevelManager.CurruntLevel = 1;
		}
        else
        {
			AutoMove.endless = 0;
		}

		Application.LoadLevel(Application.loadedLevel);				
		// These lines still run before the reload, which happens after this method returns.
		GameState.Play();
		
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
		}				
	}
}
