/*
 * Plays CatSound1 every five seconds while the saved "Sound" value is 0. The coroutine waits
 * first, then restarts itself only while the playing check holds.
 */
using UnityEngine;
using System.Collections;

public class CatSound : MonoBehaviour {

	int no = 0;

	// Use this for initialization
	void Start () {
		no = 1;
		
		StartCoroutine ("NextPlay");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator NextPlay()
	{
		yield return new WaitForSeconds(5f);

		if (GameState.isPlaying())
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
				GameObject.Find("CatSound1").GetComponent<AudioSource>().Play();
			
			StartCoroutine ("NextPlay");
		}
	}

} // class
