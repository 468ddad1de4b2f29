/*
 * Toggles background music. The saved "Music" value is 0 for on and 1 for off, and an unset key
 * reads as on. SoundOn and SoundOff save that value, enable or disable the Music source and swap
 * the button sprite. FlipSound chooses between them based on the current state, and Start applies
 * the off state when it was saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {

	public Sprite on, off;
	public Image music;

	// Use this for initialization
	void Start () {
		if(!SoundState())
		{
			LoadSound();
			SoundOff();
		} // if
	} // func
	
	public static void LoadSound() // global func
	{
		if(SoundState())
		{
		} // if
	} // func

	public void FlipSound() 
	{
		if (SoundState ()) {
			SoundOff ();
		} else {
			SoundOn ();
		}
		LoadSound ();
	} // func
	
	public void SoundOn()
	{		
		PlayerPrefs.SetInt("Music", 0);

		GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
        music.sprite = on;
	} // func

	public void SoundOff()
	{
		PlayerPrefs.SetInt("Music", 1);

		GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
        music.sprite = off;
	} // func

	public static bool SoundState()
	{
		if (PlayerPrefs.GetInt("Music") == 0) {
			return true;
		} // if

		return false;
	} // func
	
} // class
