/*
 * Leaves footprints by spawning copies alternately at the left and right foot transforms every 0.2
 * seconds while the game is playing, and destroys each copy ten seconds later. Start first sets
 * the sprite on both footprint templates, so every later copy carries it. Endless mode always uses
 * sp1. Otherwise the current level picks sp1 or sp4.
 */
using UnityEngine;
using System.Collections;

public class FootStep : MonoBehaviour {

	public GameObject footleft;
	public GameObject footright;
	public Transform left;
	public Transform right;
	public bool odd;
	public Sprite sp1, sp2, sp3, sp4, sp5;

	// Use this for initialization
	void Start () {
		if(AutoMove.endless == 0)
		{
			// Levels 1–5, 7, 9, 12, 15, 17 and 19 use sp1. A level outside 1–20 matches neither
			// branch and keeps the template's existing sprite.
			if((LevelManager.CurruntLevel >= 1 && LevelManager.CurruntLevel <= 5) 
			   || LevelManager.CurruntLevel == 7 || LevelManager.CurruntLevel == 9 || LevelManager.CurruntLevel == 12 || LevelManager.CurruntLevel == 15
			   || LevelManager.CurruntLevel == 17 || LevelManager.CurruntLevel == 19)
			{
				footleft.GetComponent<SpriteRenderer>().sprite = sp1;
				footright.GetComponent<SpriteRenderer>().sprite = sp1;
			} // if
			else if(LevelManager.CurruntLevel == 6 || LevelManager.CurruntLevel == 8 || LevelManager.CurruntLevel == 10 || LevelManager.CurruntLevel == 11 
			        || LevelManager.CurruntLevel == 13 || LevelManager.CurruntLevel == 14 || LevelManager.CurruntLevel == 16 || LevelManager.CurruntLevel == 18
			        || LevelManager.CurruntLevel == 20)
			{
				footleft.GetComponent<SpriteRenderer>().sprite = sp4;
				footright.GetComponent<SpriteRenderer>().sprite = sp4;
			} // if - else if
		} // if
		else if(AutoMove.endless == 1)
		{
			footleft.GetComponent<SpriteRenderer>().sprite = sp1;
			footright.GetComponent<SpriteRenderer>().sprite = sp1;
		} // if - else if

		StartCoroutine ("footstep");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator footstep()
	{
		// Because the wait comes first, the first footprint appears 0.2 s after Start. The chain
		// stops the first time the playing check fails.
		yield return new WaitForSeconds (0.2f);
		
		if(GameState.isPlaying())
		{
			// odd flips on every step, so the next call spawns the other foot.
			if(odd)
			{
				odd = false;
				GameObject foot = Instantiate(footleft);
				foot.transform.position = left.position;	
				foot.transform.rotation = left.rotation;
				Destroy (foot, 10f);
			} // if
			else
			{
				odd = true;
				GameObject foot = Instantiate(footright);
				foot.transform.position = right.position;	
				foot.transform.rotation = right.rotation;
				Destroy (foot, 10f);				
			} // if - else
			
			StartCoroutine("footstep");
			
		} // if
	} // func

} // class
