/*
 * Holds a level at its intro screen and then releases it. Start disables the player's movement and
 * force, freezes every Cop, stops steering, the timer, animal sounds and music, pauses GameState,
 * and shows StartingCanvas with an objective chosen from the level and mode. CloseInstruction
 * turns those parts back on, hides the canvas and resumes play. Every name passed to
 * GameObject.Find must exist in the scene, or the access that follows throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;

public class StartWait : MonoBehaviour
{
    public Text description;
    void Start()
    {
        
        // FindObjectsOfType skips inactive objects, so footsteps activated later are never
        // disabled here.
        FootStep[] foot = FindObjectsOfType<FootStep>();
        foreach (FootStep fs in foot)
        {
            fs.enabled = false;
        }
        FindObjectOfType<AutoMove>().enabled = false;
        GameObject.Find("PlayerObject").GetComponent<ConstantForce2D>().enabled = false;
        GameObject[] gm = GameObject.FindGameObjectsWithTag("Cop");
        foreach (GameObject go in gm)
        {
            // Each Cop is frozen with FreezeAll and must carry Rigidbody2D, ConstantForce2D,
            // Missile and TimeOut, or the chained GetComponent calls throw.
            go.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            go.GetComponent<ConstantForce2D>().enabled = false;
            go.GetComponent<Missile>().enabled = false;
            go.GetComponent<TimeOut>().enabled = false;
        }
        GameState.Pause();
        FindObjectOfType<Steering>().enabled = false;
        FindObjectOfType<Timer>().enabled = false;
        GameObject.Find("StartingCanvas").GetComponent<Canvas>().enabled = true;

        // The objective text depends on the level; for example, level 5 shows the 00:35 text. A
        // level outside 1 to 20, or an endless value other than 0 or 1, leaves the text as it was
        // set in the scene.
        if (AutoMove.endless == 0)
        {
            if (LevelManager.CurruntLevel == 1 || LevelManager.CurruntLevel == 3 || LevelManager.CurruntLevel == 7 || LevelManager.CurruntLevel == 8)
            {
                description.text = "Survive for 00:40 seconds and save your cat...";
            }

            else if (LevelManager.CurruntLevel == 2 || LevelManager.CurruntLevel == 4 || LevelManager.CurruntLevel == 5 || LevelManager.CurruntLevel == 6 || LevelManager.CurruntLevel == 11 || LevelManager.CurruntLevel == 12 || LevelManager.CurruntLevel == 13 || LevelManager.CurruntLevel == 14)
            {
                description.text = "Survive for 00:35 seconds and save your cat...";
            }
            else if (LevelManager.CurruntLevel == 9 || LevelManager.CurruntLevel == 10 || LevelManager.CurruntLevel == 15 || LevelManager.CurruntLevel == 16 || LevelManager.CurruntLevel == 17 || LevelManager.CurruntLevel == 18 || LevelManager.CurruntLevel == 19 || LevelManager.CurruntLevel == 20)
            {
                description.text = "Survive for 00:30 seconds and save your cat...";
            }
        }
        else if (AutoMove.endless == 1)
        {
            description.text = "This is Endless mode, in which no time limit for survive...";
        }
        // Quit reacts to Escape only when its no is 0 or 1, and it copies Escape.no on other
        // frames, so 2 keeps Escape from opening the pause menu during the intro.
        Escape.no = 2;
        GameState.Pause();
        // A Music preference of 0 means music is on; this key is separate from the Sound key used
        // for effects.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            GameObject.Find("PauseSound").GetComponent<AudioSource>().Play();
        }
        TimeOut[] timeOuts = FindObjectsOfType<TimeOut>();

        foreach (TimeOut timeOut in timeOuts)
        {
            timeOut.enabled = false;
        }
        Barking[] barkings = FindObjectsOfType<Barking>();

        foreach (Barking barking in barkings)
        {
            barking.enabled = false;
        }
        CatSound[] catSounds = FindObjectsOfType<CatSound>();
        foreach (CatSound catSound in catSounds)
        {
            catSound.enabled = false;
        }
        GameObject.Find("DogSound1").GetComponent<AudioSource>().enabled = false;
        GameObject.Find("DogSound2").GetComponent<AudioSource>().enabled = false;
        GameObject.Find("DogSound3").GetComponent<AudioSource>().enabled = false;
        GameObject.Find("CatSound1").GetComponent<AudioSource>().enabled = false;
        GameObject.Find("CatSound2").GetComponent<AudioSource>().enabled = false;
        // This stops coroutines on this component only, not those running on CatSound or other
        // objects.
        StopAllCoroutines();
        GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
    }

    void Update()
    {
    }

    /// <summary>
    /// Hides StartingCanvas one second after it is started.
    /// </summary>
    IEnumerator Wait1()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("StartingCanvas").GetComponent<Canvas>().enabled = false;
    }

    public void CloseInstruction()
    {
        FootStep[] foot = FindObjectsOfType<FootStep>();
        foreach (FootStep fs in foot)
        {
            fs.enabled = true;
        }
        FindObjectOfType<AutoMove>().enabled = true;
        GameObject.Find("PlayerObject").GetComponent<ConstantForce2D>().enabled = true;
        GameObject[] gm = GameObject.FindGameObjectsWithTag("Cop");
        foreach (GameObject go in gm)
        {
           // Cops resume with no constraints at all, whatever they had before Start froze them.
           go.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
           go.GetComponent<ConstantForce2D>().enabled = true;
           go.GetComponent<Missile>().enabled = true;
            go.GetComponent<TimeOut>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Music") == 0)
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("StartingCanvas").GetComponent<Canvas>().enabled = false;
        GameState.Play();

        FindObjectOfType<Steering>().enabled = true;
        FindObjectOfType<Timer>().enabled = true;
        // NextPlay is restarted by name only on the first CatSound found; the others are just
        // re-enabled below.
        FindObjectOfType<CatSound>().StartCoroutine("NextPlay");
        // Setting 0 lets Quit's Escape toggle work again.
        Escape.no = 0;
        GameState.Play();

        if (PlayerPrefs.GetInt("Music") == 0)
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
        TimeOut[] timeOuts = FindObjectsOfType<TimeOut>();

        foreach (TimeOut timeOut in timeOuts)
        {
            timeOut.enabled = true;
        }
        Barking[] barkings = FindObjectsOfType<Barking>();

        foreach (Barking barking in barkings)
        {
            barking.enabled = true;
        }
        CatSound[] catSounds = FindObjectsOfType<CatSound>();
        foreach (CatSound catSound in catSounds)
        {
            catSound.enabled = true;
        }
        GameObject.Find("DogSound1").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("DogSound2").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("DogSound3").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("CatSound1").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("CatSound2").GetComponent<AudioSource>().enabled = true;
    }
}
