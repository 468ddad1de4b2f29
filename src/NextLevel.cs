/*
 * Button handlers for leaving a finished level: loading a named scene, advancing a level,
 * returning to level selection, and buying a skip or revive for 50 coins. AutoMove.endless
 * separates level mode (0) from endless mode (1). Advancing paths reset static values that outlive
 * a scene reload, such as the cop count, then reload the current scene. Escape.no is 2 while a
 * purchase panel is up and 0 once play resumes.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void BUTTON_ACTION_GOTOPAGE(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }

    public void Next_Level()
    {
        Escape.no = 0;
        LevelManager.Next();
        AutoMove.CopCalc = 0;
        AutoMove.endless = 0;

        if (PlayerPrefs.GetInt("Music") == 0)
        {
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
        }

        // Reloading the scene restarts play at the level LevelManager now holds, since static
        // values survive the load.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void SET_BACKPRESS()
    {
        Application.LoadLevel("LevelSelection");
        // Setting the flag after the load request still works, because the scene switch happens
        // after this method returns.
        BackPress.no = 1;
    }

    public void SkipLevel()
    {
        Escape.no = 2;
        GameObject.Find("GameOverCanvas").GetComponent<Canvas>().enabled = false;

        if (AutoMove.endless == 0)
        {
            GameObject.Find("SkipLevelCanvas").GetComponent<Canvas>().enabled = true;
        }
        else if(AutoMove.endless == 1)
        {
            GameObject.Find("SaveMeCanvas").GetComponent<Canvas>().enabled = true;
        }
    }

    public void SkipNext()
    {
        if(AutoMove.endless == 0)
        {
            Escape.no = 2;

            // GrabCoins(50) gates the skip; on failure the skip panel is swapped for the
            // insufficient-funds panel and the level stays put.
            if (CoinManager.GrabCoins(50))
            {
                FindObjectOfType<CatSound>().StartCoroutine("NextPlay");
                // Upgrade runs before Next, and the dog and cat sounds that pausing disables are
                // switched back on before the reload.
                LevelManager.Upgrade();
                LevelManager.Next();
                AutoMove.CopCalc = 0;
                AutoMove.endless = 0;

                if (PlayerPrefs.GetInt("Music") == 0)
                {
                    GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
                }

                Escape.no = 0;

                GameObject.Find("DogSound1").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("DogSound2").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("DogSound3").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("CatSound1").GetComponent<AudioSource>().enabled = true;

                Application.LoadLevel(Application.loadedLevel);
            }

            else
            {
                Escape.no = 2;
                GameObject.Find("SkipLevelCanvas").GetComponent<Canvas>().enabled = false;
                GameObject.Find("InsufficientCanvas").GetComponent<Canvas>().enabled = true;
            }
        }
        else if (AutoMove.endless == 1)
        {
            // The footprint chain restarts before the coin check, so it runs whether or not the
            // revive is bought.
            FindObjectOfType<FootStep>().StartCoroutine("footstep");

            Escape.no = 2;
            if (CoinManager.GrabCoins(50))
            {
                GameState.Play();
                GameObject.Find("DogSound1").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("DogSound2").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("DogSound3").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("CatSound1").GetComponent<AudioSource>().enabled = true;
                FindObjectOfType<CatSound>().StartCoroutine("NextPlay");
                AutoMove.endless = 1;
                GameObject.Find("Cat1").transform.GetChild(1).GetComponent<Animation>().CrossFade("Run Cat");
                // Reviving clears every object tagged Cop and resets health to 1, shown in the
                // Life text.
                GameObject[] cops = GameObject.FindGameObjectsWithTag("Cop");
                foreach(GameObject cop in cops)
                {
                    Destroy(cop);
                }

                GameObject.Find("SaveMeCanvas").GetComponent<Canvas>().enabled = false;

                if (PlayerPrefs.GetInt("Music") == 0)
                {
                    GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
                }

                AutoMove.health = 1;
                FindObjectOfType<AutoMove>().Life.text = AutoMove.health.ToString();
                Escape.no = 0;
            }

            else
            {

                Escape.no = 2;
                AutoMove.endless = 1;
                GameObject.Find("SaveMeCanvas").GetComponent<Canvas>().enabled = false;
                GameObject.Find("InsufficientCanvas").GetComponent<Canvas>().enabled = true;
            }
        }
    }

}
