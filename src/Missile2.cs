/*
 * Steers a homing projectile toward AutoMove.location, turning one fixed step per frame while the
 * game plays and freezing its body while play is stopped. Start sets the turn step and forward
 * push from the level and the fast flag. Hitting a Tank1 or another Missile2 destroys both at
 * once; a Cop or Cop2 is destroyed while this projectile plays its hit particles and is removed
 * 0.1 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Missile2 : MonoBehaviour
{
	public Transform handle;
	Vector2 v;

	public Transform missile;
	public GameObject blast;
	public GameObject particle;

	float delta;
	Vector3 turn;
	/// <summary>
	/// True while the body is frozen because play stopped; the first playing frame afterwards
	/// clears it and lifts the constraints.
	/// </summary>
	bool Stop;
	public Rigidbody2D missileBody;



	// Use this for initialization
	void Start()
	{
		if (LevelManager.CurruntLevel == 7 || LevelManager.CurruntLevel == 8)
		{
			turn = new Vector3(0, 0, 3f);
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 750f);
		}
		else if (LevelManager.CurruntLevel >= 15 && LevelManager.CurruntLevel <= 20)
		{
			turn = new Vector3(0, 0, 3f);
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 750f);
		}
		else
		{
			turn = new Vector3(0, 0, 1.5f);
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
		}

		// Fast sets 800 force on every level but lowers the step on levels 15–20 from 3 to 2.5;
		// levels 7 and 8 keep 3.
		if (ShareApp.fast)
		{
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 800f);

			if (LevelManager.CurruntLevel >= 15 && LevelManager.CurruntLevel <= 20)
			{
				turn = new Vector3(0, 0, 2.5f);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

		if (GameState.isPlaying())
		{
			missileBody.velocity = Vector3.zero;
			if (Stop)
			{
				missileBody.constraints = RigidbodyConstraints2D.None;
				Stop = false;
			}
			v = AutoMove.location - transform.position;
			float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

			v = handle.position - transform.position;
			float angle1 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

			delta = angle - angle1;

			// Short-way turn rule: delta 60 turns by +turn, delta -60 by -turn, delta -300 by
			// +turn, and delta 0 not at all.
			if ((delta > 0 && delta < 180) || (delta <= -180 && delta > -360))
			{
				transform.Rotate(turn);
			}
			else if ((delta >= 180 && delta < 360) || (delta < 0 && delta >= -180))
			{
				transform.Rotate(-turn);
			}
		}
		else if (!Stop)
		{
			Stop = true;
			missileBody.constraints = RigidbodyConstraints2D.FreezeAll;
		}
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Tags other than the four checked here leave both objects untouched.
        if (other.gameObject.CompareTag("Tank1"))
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
            Destroy(gameObject);
            Destroy(other.gameObject);
        }
        else if(other.gameObject.CompareTag("Missile2"))
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
            Destroy(gameObject);
            Destroy(other.gameObject);                      
        }
        else if (other.gameObject.CompareTag("Cop"))
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
            transform.GetChild(3).GetComponent<ParticleSystem>().Play();           
            Destroy(other.gameObject);
            // The delay keeps this object, and the hit particles on its child 3, alive for 0.1
            // seconds after the cop is gone.
            StartCoroutine("Wait1");
        }
        else if (other.gameObject.CompareTag("Cop2"))
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
            transform.GetChild(3).GetComponent<ParticleSystem>().Play();
            Destroy(other.gameObject);
            StartCoroutine("Wait1");
        }
        
    }

    private IEnumerator Wait1()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
}
