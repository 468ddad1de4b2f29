/*
 * Spawns a smoke object at this position every distance seconds while the game is in the init or
 * playing state. time counts down between spawns.
 */
using UnityEngine;

public class Engine : MonoBehaviour {
	
	private float time;
	public float distance = 1f;
	public GameObject smoke;
	
	// Update is called once per frame
	void Update () {
		if(GameState.isPlaying() || GameState.isInit())
		{
			time -= Time.deltaTime;
			if(time <=0)
			{
				time = distance;
			
				GameObject o = Instantiate<GameObject>(smoke);
				o.transform.position = transform.position;
			}
		}
	}
}
