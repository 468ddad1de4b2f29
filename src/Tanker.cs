/*
 * Steers a self-propelled body a fixed angle each frame toward AutoMove.location and drops
 * MissileBomb objects five units above itself. Start picks the turn step from
 * LevelManager.CurruntLevel and ShareApp.fast, spawns one bomb and starts the MissileGenerator
 * coroutine. Update freezes the body whenever GameState is not playing and restores it afterwards,
 * restarting the generator only while generating is still true. Collisions raise AutoMove.CopCalc,
 * refresh both counter texts, and then, by the other object's tag, play sounds or particles and
 * destroy this object, the other one, or both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tanker : MonoBehaviour
{
    public Transform handle;
    private Vector2 v;

    public Transform missile;

    public GameObject blast;

    public GameObject particle;

    public GameObject MissileBomb;

    private float delta;
    private Vector3 turn;

    private bool Stop;
    private bool generating = true;
    public Rigidbody2D missileBody;


    void Start()
    {
        // Levels 7 and 8 are tested first, so the 4–10 branch below only covers the other levels
        // in that range.
        if(LevelManager.CurruntLevel == 7 || LevelManager.CurruntLevel == 8)
        {
            turn = new Vector3(0, 0, 2f);
            GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
        }
        else if(LevelManager.CurruntLevel >= 4 && LevelManager.CurruntLevel <= 10)
        {
            turn = new Vector3(0, 0, 1.4f);
        }
        else if(LevelManager.CurruntLevel >= 11 && LevelManager.CurruntLevel <= 20)
        {
            turn = new Vector3(0, 0, 1.4f);
        }
        else
        {
            turn = new Vector3(0, 0, 1f);
        }

        // The fast flag overrides the level choice, so fast mode always turns 1.5 degrees per
        // frame.
        if(ShareApp.fast == true)
        {
            GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
            turn = new Vector3(0, 0, 1.5f);
        }
        GameObject bomb = Instantiate(MissileBomb);
        bomb.transform.localPosition = new Vector3(transform.position.x, transform.position.y + 5f , -0.5f);
        GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
        StartCoroutine("MissileGenerator");

    }

    // Update is called once per frame
    void Update()
    {
        if(GameState.isPaused()){
            StopAllCoroutines();
            
        } else if(GameState.isOver()){
            StopAllCoroutines();
        }
        if (GameState.isPlaying())
        {
            missileBody.velocity = Vector3.zero; 

            // Stop is set while not playing; a pause or game over also stops every coroutine, so
            // the generator has to be started again here.
            if(Stop == true)
            {
                missileBody.constraints = RigidbodyConstraints2D.None;
                Stop = false;
                if(generating)
                    StartCoroutine("MissileGenerator");
            }

            

             v = AutoMove.location - transform.position;
            float r1 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

            v = handle.position - transform.position;
            float r2 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

            // Both angles lie in (-180, 180], so delta lies in (-360, 360); subtracting the
            // handle's bearing from the target's gives the turn still needed.
            delta = r1 - r2;




            // The branches pick the shorter way round: with r1 = 170 and r2 = -170, delta is 340,
            // which falls in the second branch, so the body turns by -turn and covers 20 degrees
            // rather than 340. A delta of exactly 0 matches neither branch, so the body does not
            // rotate.
            if ((delta > 0f && delta < 180f) || (delta <= -180f && delta > -360f))
            {
                transform.Rotate(turn);
            }
            else if ((delta >= 180f && delta < 360f) || (delta < 0f && delta >= -180f))
            {
                transform.Rotate(-turn);
            }
        }
        else
        {
            if(Stop == false)
            {
                Stop = true;
                missileBody.constraints = RigidbodyConstraints2D.FreezeAll;
            }
            
        }

    }

    /// <summary>
    /// The angle is measured from +y toward +x: 90 degrees at distance 2 gives (2, 0, 0).
    /// </summary>
    public static Vector3 GetPosition(float degrees, float distance1)
	{
		float f = degrees * Mathf.Deg2Rad;
		return new Vector3(Mathf.Sin(f) * distance1, Mathf.Cos(f) * distance1);
	}

    /// <summary>
    /// If play is paused during the wait, the coroutine is stopped while generating is still true,
    /// so on resume it restarts with a full four-second wait.
    /// </summary>
    IEnumerator MissileGenerator()
    {
        yield return new WaitForSeconds(4);

        GameObject bomb = Instantiate(MissileBomb);
        bomb.transform.localPosition = new Vector3(this.transform.position.x, this.transform.position.y + 5f , -0.5f);
        // On levels 18–20 this repeats, giving one bomb every six seconds. On other levels
        // generating is cleared, so resuming play does not spawn another bomb.
        if(LevelManager.CurruntLevel >= 18 && LevelManager.CurruntLevel <= 20)
        {
            yield return new WaitForSeconds(2);
            StartCoroutine("MissileGenerator");
        }
        else
            generating = false;
        

    }

    



    void OnCollisionEnter2D(Collision2D other)
    {
        // The counter rises on every collision, whatever the tag.
        AutoMove.CopCalc++;
        FindObjectOfType<AutoMove>().copCounter.text = AutoMove.CopCalc.ToString();
        FindObjectOfType<AutoMove>().destroyedCops.text = FindObjectOfType<AutoMove>().copCounter.text;

        if (other.gameObject.CompareTag("Cop"))
        {
            GameObject.FindGameObjectWithTag("CopSound").GetComponent<AudioSource>().Stop();
            // GetInt returns 0 when the key is missing, so sound plays unless "Sound" has been
            // stored as nonzero.
            if(PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
                
            
            // Child index 1 must carry a ParticleSystem. Wait1 keeps this object alive for 0.1
            // seconds after the particles start.
            transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            StartCoroutine("Wait1");
            Destroy(other.gameObject);
        }
        else if(other.gameObject.CompareTag("Cop2"))
        {
            GameObject.FindGameObjectWithTag("CopSound").GetComponent<AudioSource>().Stop();
            if(PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
                
            
            transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            StartCoroutine("Wait1");
            Destroy(other.gameObject);
        }

        else if(other.gameObject.CompareTag("Missile2"))
        {
            GameObject.FindGameObjectWithTag("CopSound").GetComponent<AudioSource>().Stop();
            if(PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
                
            
            // A Missile2 hit destroys both objects at once, with no particles or delay.
            Destroy(gameObject);
            Destroy(other.gameObject);
        }

       

        else if(other.gameObject.CompareTag("Player"))
        {
            if(PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
            Destroy(gameObject);

        }
        else if(other.gameObject.CompareTag("Tank1"))
        {
            GameObject.FindGameObjectWithTag("CopSound").GetComponent<AudioSource>().Stop();
            if(PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
                
            
            
            
            transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            StartCoroutine("Wait1");
            Destroy(other.gameObject);

        }
    }

    /// <summary>
    /// Any trigger contact destroys both this object and the other one.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        Destroy(other.gameObject);
        Destroy(gameObject);
    }

    IEnumerator Wait1()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }
    
}
