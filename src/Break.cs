/*
 * Freezes this object's Rigidbody2D while the game is paused and frees it on resume; stop keeps
 * each change to a single call per transition.
 */
using UnityEngine;

public class Break : MonoBehaviour {

	void Update () {
		if(GameState.isPaused())
		{
			if(!stop)
			{
				stop = true;
				GetComponent<Rigidbody2D>().constraints =  RigidbodyConstraints2D.FreezeAll;
			}
		}else
		{
			if(stop)
			{
				stop = false;
				GetComponent<Rigidbody2D>().constraints=  RigidbodyConstraints2D.None;
			}
		}
	}

	private bool stop;
}
