/*
 * Enables the Music source when the saved "Music" value is 0, stops the screen from sleeping
 * and sets a 1080×1920 full-screen resolution.
 */
using UnityEngine;

public class NeverSleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Music") == 0)
			GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.SetResolution(1080, 1920, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
