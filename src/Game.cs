/*
 * Sets the game to playing on start and drives the pause and quit screens through GameState.
 * Resume and BUTTON_CANCELEXIT hide their canvas at once. Play resumes only after a delay of 0.5
 * or 1 second, set by the coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameState.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public Canvas pauseScreen;
	public Canvas quitScreen;
	public void Pause()
	{
		GameState.Pause();
		
		pauseScreen.enabled = true;
	}
	
	public void Resume()
	{
		StartCoroutine("WaitResume");
	
		pauseScreen.enabled = false;
	}
	
	IEnumerator WaitResume()
	{
		yield return new WaitForSeconds(0.5f);
		GameState.Play();
	}

	public void Restart()
	{
		GameState.Over();
		
		pauseScreen.enabled = false;
	}
	
	public void BUTTON_CANCELEXIT()
	{
		StartCoroutine("WaitCancel");
		quitScreen.enabled = false;
	}
	IEnumerator WaitCancel()
	{
		yield return new WaitForSeconds(1f);
		GameState.Play();
	}
	
}
