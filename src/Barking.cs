/*
 * Plays a dog or owl sound once at start and then every five seconds while the game is playing.
 * Each clip plays only when the saved "Sound" value is 0, which is also what PlayerPrefs returns
 * for a key that was never set. The dog cycles through three clips. The owl always uses OwlSound1,
 * but on levels 0 and 1 the timer disables that AudioSource instead of playing it.
 */
using UnityEngine;
using System.Collections;

public class Barking : MonoBehaviour {

	int no = 0;
	public bool isOwl = false;
	public bool isCat = false;

	// Use this for initialization
	void Start () {
		no = 1;

		if(!isOwl)
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
				GameObject.Find("DogSound1").GetComponent<AudioSource>().Play();
		}
		else if(isOwl)
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
				GameObject.Find("OwlSound1").GetComponent<AudioSource>().Play();
		}		

		StartCoroutine ("NextPlay");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator NextPlay()
	{
		// The playing check runs before the wait, so one clip can still sound five seconds after
		// play stops. While the check fails, it is made again the next frame.
		if(GameState.isPlaying())
		{
			yield return new WaitForSeconds(5f);

			if(no == 1)
			{
				if(!isOwl)
				{
					if(PlayerPrefs.GetInt("Sound") == 0)
						GameObject.Find("DogSound1").GetComponent<AudioSource>().Play();
				}
				else if(isOwl)
				{
					if(AutoMove.checkLevel == 0 || AutoMove.checkLevel == 1)
						GameObject.Find("OwlSound1").GetComponent<AudioSource>().enabled = false;
					else
					{
						if(PlayerPrefs.GetInt("Sound") == 0)
							GameObject.Find("OwlSound1").GetComponent<AudioSource>().Play();
					} // if - else
					
				} // if - else if
				
			} // if
			else if(no == 2)
			{
				if(!isOwl){ if(PlayerPrefs.GetInt("Sound") == 0) GameObject.Find("DogSound2").GetComponent<AudioSource>().Play(); }
				else if(isOwl){
					if(AutoMove.checkLevel == 0 || AutoMove.checkLevel == 1)					
						GameObject.Find("OwlSound1").GetComponent<AudioSource>().enabled = false;
					else
					{
						if(PlayerPrefs.GetInt("Sound") == 0)
							GameObject.Find("OwlSound1").GetComponent<AudioSource>().Play();
					} // if - else
				}// if

			} // if
			else if(no == 3)
			{
				if(!isOwl){ if(PlayerPrefs.GetInt("Sound") == 0) GameObject.Find("DogSound3").GetComponent<AudioSource>().Play(); }
				else if(isOwl){
					if(AutoMove.checkLevel == 0 || AutoMove.checkLevel == 1)					
						GameObject.Find("OwlSound1").GetComponent<AudioSource>().enabled = false;
					else
					{
						if(PlayerPrefs.GetInt("Sound") == 0)
							GameObject.Find("OwlSound1").GetComponent<AudioSource>().Play();
					} // if - else
				} // if

			} // if - else if

			// Example: no goes 1, 2, 3, then 4 resets to 1, so DogSound1, DogSound2 and DogSound3
			// repeat in turn.
			no = no + 1;
			
			if(no > 3)
				no = 1;

			StartCoroutine ("NextPlay");
		}
		else
		{
			yield return null;
			StartCoroutine ("NextPlay");
		}
	}

} // class
