/*
 * An enemy that turns toward the player and launches a missile every five seconds while the game
 * is playing. Extra instances destroy themselves in Start, so only one exists. MissileGenerator
 * restarts itself after each shot. Pausing or game over stops the coroutines, freezes missileBody
 * and sets Stop; a return to playing unfreezes it and restarts the generator. Any collision
 * destroys the helicopter.
 */
using UnityEngine;
using System.Collections;

public class Helicopter : MonoBehaviour {

	public Transform handle;
	Vector2 v;
	public Transform Choper;
	public GameObject Missile;
	float delta;
	Vector3 turn;
	bool Stop;
	public Rigidbody2D missileBody;
	// Use this for initialization
	void Start () {
		if(FindObjectsOfType<Helicopter>().Length > 1)
		{
			Destroy (gameObject);
			return;
		}
		GameObject m = Instantiate<GameObject>(Missile);
		m.transform.localPosition = new Vector3 (transform.position.x, transform.position.y, -0.5f);
		StartCoroutine("MissileGenerator");
		
		turn = new Vector3(0,0, 1.5f);
		// In fast mode the thrust and the turn rate per frame are both raised.
		if(ShareApp.fast)
		{
			GetComponent<ConstantForce2D>().relativeForce = new Vector2(0, 700);
			turn = new Vector3(0,0, 2f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameState.isPaused())
		{
			StopAllCoroutines();
		}else if(GameState.isOver())
		{
			StopAllCoroutines();
		}
		if(GameState.isPlaying())
		{
			missileBody.velocity = Vector3.zero;
			if(Stop)
			{
				missileBody.constraints = RigidbodyConstraints2D.None;
				Stop = false;
				StartCoroutine("MissileGenerator");
			}
			v = AutoMove.location - transform.position;
			float angle = Mathf.Atan2(v.y, v.x)*Mathf.Rad2Deg;
		
			v = handle.position - transform.position;
			float angle1 = Mathf.Atan2(v.y, v.x)*Mathf.Rad2Deg;
		
			delta = angle - angle1;
			// delta is the player's angle minus the handle's angle, in the range -360 to 360. For
			// example, 30 or -300 turn by +turn, while 200 or -90 turn by -turn, so the helicopter
			// turns the shorter way. A delta of 0 leaves it unchanged.
			if((delta > 0 && delta<180) || (delta <= -180 && delta > -360))
			{
				transform.Rotate (turn);
			}else if((delta >= 180 && delta< 360) || (delta < 0 && delta>=-180))
			{
				transform.Rotate (-turn);
			}
		}else{
			if(!Stop)
			{
				Stop = true;
				missileBody.constraints =  RigidbodyConstraints2D.FreezeAll;
			}
		}
	}
	/// <summary>
	/// Here 0 degrees points along +y and angles grow toward +x. For example, 90 degrees with dist
	/// 2 gives (2, 0, 0).
	/// </summary>
	public static Vector3 GetPosition(float degrees, float dist)
	{
		// Convert degrees to radians
		float radians = degrees * Mathf.Deg2Rad;
		
		return new Vector3(Mathf.Sin(radians) * dist, Mathf.Cos(radians) * dist, 0);
	}
	
	IEnumerator MissileGenerator()
	{
		yield return new WaitForSeconds(5f);
		GameObject m = Instantiate<GameObject>(Missile);
		m.transform.localPosition = new Vector3 (transform.position.x, transform.position.y, -0.5f);
		
		StartCoroutine("MissileGenerator");
		
		
		
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		Destroy (gameObject);
	}
}
