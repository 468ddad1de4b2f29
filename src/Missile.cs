/*
 * Steers a walking chaser toward the point in AutoMove.location and, when it hits a Cop, freezes
 * both bodies and plays sleep and blast effects. Start picks the foot sprites, turn step and
 * forward force from the level, endless mode and the fast flag, then snaps the rotation onto the
 * target. While the game plays, Update clears velocity and turns by one fixed step each frame;
 * otherwise it freezes the body. The footstep coroutine drops alternating footprints, and Update
 * stops it on pause or game over and restarts it on resume through Stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Missile : MonoBehaviour
{
	public Transform handle;
	Vector2 v;
	public Transform missile;
	float delta;
	Vector3 turn;
	/// <summary>
	/// True while the body is frozen because play stopped; the first playing frame afterwards
	/// clears it, unfreezes and restarts footstep.
	/// </summary>
	bool Stop;
	public Rigidbody2D missileBody;

	public GameObject footleft;
	public GameObject footright;

	public Transform left;
	public Transform right;

	/// <summary>
	/// Picks the next footprint: true spawns a left one, false a right one, and each step flips it.
	/// </summary>
	public bool odd;

	public Sprite sp1;
	public Sprite sp2;
	public Sprite sp3;
	public Sprite sp4;
	public Sprite sp5;

	public GameObject blast1;

	// Use this for initialization
	void Start()
    {
		
		// In level mode sp1 covers levels 1–5 and sp2 level 6; other levels, and endless values
		// other than 0 or 1, keep the feet's existing sprites.
		if (AutoMove.endless == 0)
        {
			
			if(LevelManager.CurruntLevel >=1 && (LevelManager.CurruntLevel <=5))
			{
				
				footleft.GetComponent<SpriteRenderer>().sprite = sp1;
				footright.GetComponent<SpriteRenderer>().sprite = sp1;
			}
			else if (LevelManager.CurruntLevel == 6)
			{
				footleft.GetComponent<SpriteRenderer>().sprite = sp2;
				footright.GetComponent<SpriteRenderer>().sprite = sp2;
			}           

		}
        else if(AutoMove.endless == 1)
        {
			footleft.GetComponent<SpriteRenderer>().sprite = sp1;
			footright.GetComponent<SpriteRenderer>().sprite = sp1;
		}

		if(LevelManager.CurruntLevel == 1||LevelManager.CurruntLevel == 2||LevelManager.CurruntLevel == 7||LevelManager.CurruntLevel==8|| LevelManager.CurruntLevel == 9||LevelManager.CurruntLevel == 13)
		{ 
			turn = new Vector3(0, 0, 1.3f);
		}
		else if (LevelManager.CurruntLevel >= 15 && LevelManager.CurruntLevel <= 20)
		{
			turn = new Vector3(0, 0, 1.5f);
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
		}
		else
		{
			turn = new Vector3(0, 0, 1f);
		}

		// Fast overrides both settings: force becomes 800 and the step 1.7 on levels 8, 9, 13 and
		// 15–20, or 1.6 elsewhere, so level 1 goes from 1.3 to 1.6.
		if (ShareApp.fast)
        {
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 800f);

			if (LevelManager.CurruntLevel == 8 || LevelManager.CurruntLevel == 9 || LevelManager.CurruntLevel == 13)
			{
				turn = new Vector3(0, 0, 1.7f);
			}
			else if (LevelManager.CurruntLevel >= 15 && LevelManager.CurruntLevel <= 20)
			{
				turn = new Vector3(0, 0, 1.7f);
			}
			else
			{
				turn = new Vector3(0, 0, 1.6f);
			}
		}
		else
		{
			gameObject.GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
		}

		StartCoroutine("footstep");

		// Rotating by the gap between the target bearing and the handle bearing points the handle
		// at the target: target 90° and handle 30° give a 60° turn.
		v = AutoMove.location - transform.position;
		float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

		v = handle.position - transform.position;
		float angle1 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

		transform.Rotate(Vector3.forward, angle - angle1);
	}

	// Update is called once per frame
	void Update ()
    {
		if (GameState.isPaused())
		{
			StopAllCoroutines();
		}

		else if (GameState.isOver())
		{
			StopAllCoroutines();
		}

		if (GameState.isPlaying()) {

			// Clearing velocity each frame keeps speed from carrying over; movement comes from the
			// ConstantForce2D push applied after the reset.
			missileBody.velocity = Vector3.zero;

			if (Stop)
			{
				missileBody.constraints = RigidbodyConstraints2D.None;
				Stop = false;
				StartCoroutine("footstep");
			}

			v = AutoMove.location - transform.position;
			float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
			v = handle.position - transform.position;
			float angle1 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

			delta = angle - angle1;

			// Both ranges mean the target lies counterclockwise of the handle by less than half a
			// turn, so +turn closes the gap the short way: handle 170° and target -170° give delta
			// -340, and turning up past 180° covers 20° instead of 340°. A delta of exactly 0
			// matches neither branch.
			if ((delta > 0 && delta < 180) || (delta <= -180 && delta > -360))
			{
				transform.Rotate(turn);
			}
			else if ((delta >= 180 && delta < 360) || (delta < 0 && delta >= -180))
			{
				transform.Rotate(-turn);
			}
		}

		else if(!Stop){
			Stop = true;
			missileBody.constraints = RigidbodyConstraints2D.FreezeAll;
		}
	}

	/// <summary>
	/// Each pass waits 0.2 seconds, places one footprint if still playing and schedules the next;
	/// if play has stopped the chain ends, and Update starts a new one on resume.
	/// </summary>
	private IEnumerator footstep()
    {
        yield return new WaitForSeconds(0.2f);

        if (GameState.isPlaying())
        {			
			

			if (odd)
			{
				odd = false;

				GameObject footprint = Instantiate(footleft);

				footprint.transform.position = left.position;
				footprint.transform.rotation = left.rotation;
				Destroy(footprint, 2f);
			}
			else
			{
				odd = true;

				GameObject footprint = Instantiate(footright);

				footprint.transform.position = right.position;
				footprint.transform.rotation = right.rotation;
				Destroy(footprint, 2f);
			}

			StartCoroutine("footstep");
		}		
    }
    
    private void OnCollisionEnter2D(Collision2D other)
    {
        // The counter and both texts change on every collision, whatever the other object's tag.
        AutoMove.CopCalc += 1;
        FindObjectOfType<AutoMove>().copCounter.text = AutoMove.CopCalc.ToString();
        FindObjectOfType<AutoMove>().destroyedCops.text = FindObjectOfType<AutoMove>().copCounter.text;

        if (other.gameObject.CompareTag("Cop"))
        {
			// Untagged, with force, steering scripts and colliders off, the pair stays frozen
			// where it met. The other Cop must carry a Missile component and an Animation on its
			// second child.
			gameObject.tag = "Untagged";
			other.gameObject.tag = "Untagged";
			other.gameObject.transform.GetChild(1).GetComponent<Animation>().CrossFade("Sleep");
            transform.GetChild(1).GetComponent<Animation>().CrossFade("Sleep");

            other.gameObject.GetComponent<ConstantForce2D>().enabled = false;
            other.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            other.gameObject.GetComponent<Missile>().enabled = false;

            gameObject.GetComponent<ConstantForce2D>().enabled = false;
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            gameObject.GetComponent<Missile>().enabled = false;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            other.gameObject.GetComponent<CircleCollider2D>().enabled = false;

            if (PlayerPrefs.GetInt("Sound") == 0)
			{
				GameObject.Find("DogSound3").GetComponent<AudioSource>().Play();
			}

			GameObject blast = Instantiate(blast1);
            blast.transform.position = transform.position;

            blast.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            blast.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            Destroy(blast, 3f);

        }

        // Runs after any collision; disabling this component above does not stop coroutines
        // started on it.
        StartCoroutine("Wait1");


    }

    /// <summary>
    /// After 1.5 seconds the player's cat runs when AutoMove.HashShield is nonzero and sleeps when
    /// it is zero; this object goes 2 seconds later.
    /// </summary>
    private IEnumerator Wait1()
	{

		yield return new WaitForSeconds(1.5f);

		if (FindObjectOfType<AutoMove>().HashShield != 0)
		{
			GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Run Cat");
		}

		else if (FindObjectOfType<AutoMove>().HashShield == 0)
		{
			GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Sleep Cat");
		}

		else
		{
			GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Sleep Cat");
		}

		gameObject.tag = "Untagged";
		Destroy(gameObject,2f);
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}
    /// <summary>
    /// Heading is measured clockwise from up: 0 degrees at distance 2 gives (0, 2), 90 degrees
    /// gives (2, 0).
    /// </summary>
    public static Vector3 GetPosition(float degrees, float distance1)
    {
	    float radians = degrees * Mathf.Deg2Rad;
	    return new Vector3(Mathf.Sin(radians) * distance1,Mathf.Cos(radians) * distance1, 0f);
    }
}
