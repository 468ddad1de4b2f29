/*
 * Drives the player object of a timed chase round. Start dresses the scene for
 * LevelManager.CurruntLevel (a level label, the 25 background tiles under "Sheet", a time limit)
 * and sets the time scale to 1.3. While GameState reports playing or init, Update advances a timer
 * in real seconds and ends the level when the timer's whole-second text reaches that level's
 * limit. In endless mode it awards points and raises the level instead, and in both modes it runs
 * countdowns that spawn cops, treasure chests and shield pickups on a circle of radius 20 around
 * the player. Cop collisions either cost a life or, under a shield, knock the cop out, and
 * triggers collect shields and chests. Both a level finish and the loss of the last life run the
 * Wait coroutine, which pauses the game, saves the score and after four seconds shows the pass or
 * fail panel; static fields such as health, endless, checkLevel and location are shared with other
 * scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class AutoMove : MonoBehaviour
{

    /// <summary>
    /// Seconds in scaled time until the next cop spawn. Update refills it with a random 5–8 s minus
    /// 0.2 s per level each time it reaches zero.
    /// </summary>
    public float time = 2;
    /// <summary>
    /// Countdown to the next treasure chest spawn, refilled with a random 10–15 s.
    /// </summary>
    public float coinTime = 4;
    /// <summary>
    /// Countdown to the next shield pickup spawn. It only ticks while no shield is active, then
    /// refills with a random 15–20 s.
    /// </summary>
    public float shildTime = 5;
    /// <summary>
    /// Per-level time limit set in Start. Update's finish checks use literal strings one below this
    /// value (41 pairs with "40", 31 with "30") and never read this field, so a change must be made
    /// in both places.
    /// </summary>
    public float playertime = 40;
    /// <summary>
    /// Timer value at which endless mode awards its next point; it moves forward one second per
    /// award.
    /// </summary>
    float nextPointTime = 1;
    /// <summary>
    /// Remaining lives, static so other scripts can read it. Start resets it to 1, so one
    /// unshielded cop hit ends the round unless something raises it.
    /// </summary>
    public static int health = 1;
    int no;

    /// <summary>
    /// Latch recording that the body was frozen while the game was not playing, so the freeze and
    /// the unfreeze each happen once per change of state.
    /// </summary>
    bool stop = false;
    public Rigidbody2D PlayerCar;
    /// <summary>
    /// Player position, copied on every playing frame so other scripts can read it without a
    /// reference to this component.
    /// </summary>
    public static Vector3 location;
    public GameObject shields;
    public GameObject chestCartoon;
    public Canvas score;

    /// <summary>
    /// Visible shield around the player, shown or hidden by scale: zero hides it, and Update sets
    /// scale 2 while HashShield is positive.
    /// </summary>
    public Transform shield;
    /// <summary>
    /// Elapsed round time in real seconds. Its truncated value feeds the Timer text and the
    /// level-finish checks.
    /// </summary>
    public float timer;
    /// <summary>
    /// Endless-mode accumulator that rolls over every 30 seconds to raise the level.
    /// </summary>
    public float second;
    public Text Timer;
    public Text Life;
    public Text TimeOver;
    public Text playertimetext;
    public Text TotalScore;
    public Text HighScore;

    /// <summary>
    /// Seconds of shield left, counted down in scaled time. A positive value means a cop collision
    /// is absorbed instead of costing a life.
    /// </summary>
    public float HashShield;
    /// <summary>
    /// Warning object that is active while any Missile is within 10 units.
    /// </summary>
    public GameObject Anim;

    /// <summary>
    /// Outcome that Wait reads after its delay: 0 shows the fail panel and 1 the pass panel. The 2
    /// set in Start matches neither branch.
    /// </summary>
    public static int checkLevel;
    public static int CopCalc;


    /// <summary>
    /// Background sprites chosen per level in Start. Several levels reuse the same sprite with a
    /// different tint.
    /// </summary>
    public Sprite bg1;
    public Sprite bg2;
    public Sprite bg3;
    public Sprite bg4;
    public Sprite bg5;
    public Sprite bg6;
    public Sprite bg7;
    public Sprite bg8;
    public Sprite bg9;
    public Sprite bg10;
    public Sprite bg11;
    public Sprite bg12;
    public Sprite bg13;
    public Sprite bg14;
    public Sprite bg15;
    public Sprite bg16;
    public Sprite bg17;
    public Sprite bg18;
    public Sprite bg19;
    public Sprite bg20;


    /// <summary>
    /// Mode flag: 0 for timed levels, 1 for endless. The default -1 matches neither, so Update then
    /// neither advances the timer nor checks for a finish.
    /// </summary>
    public static int endless = -1;
    /// <summary>
    /// Cop prefabs. The numbers in each Level.Cars array are indices into this array.
    /// </summary>
    public GameObject[] Cops;
    public GameObject Pass;
    public GameObject Faile;
    /// <summary>
    /// Chests collected this round; AddCoins2 counts the display up to this value on the pass
    /// screen.
    /// </summary>
    public int counter;
    /// <summary>
    /// Number of chests AddCoins2 has displayed so far.
    /// </summary>
    public int addme = 0;
    /// <summary>
    /// Coin total shown on the pass screen, 10 per displayed chest.
    /// </summary>
    public int no2;
    public GameObject blast1;
    public GameObject playAgain;
    public Text copCounter;
    public Text destroyedCops;


    /// <summary>
    /// Inspector-editable list of the cop kinds allowed in one level.
    /// </summary>
    [System.Serializable]
    public class Level
    {
        public int[] Cars;
    }

    /// <summary>
    /// One entry per level, read at index CurruntLevel - 1, so level 1 uses element 0 and all 20
    /// levels need 20 entries. Each Cars array must hold at least one index, or the spawn lookup in
    /// Update has no element to read.
    /// </summary>
    public Level[] Levels;

    public GameObject skip;
    public GameObject saveme;
    public GameObject bestscore;
    public GameObject Coins;
    public GameObject dontdkip;
    /// <summary>
    /// High score parsed back from the HighScore text in Wait and stored to PlayerPrefs.
    /// </summary>
    public int getHScore;
    public int getCScore;

    // Use this for initialization
    void Start()
    {
        // Neutral outcome until LevelFinish sets 1 or a fatal hit sets 0. The field is static, so
        // without this line the previous round's value would carry over.
        checkLevel = 2;
        // Each branch sets the level label's text and color, retextures and tints children 0–24 of
        // Sheet, and sets playertime. Both objects are looked up by name, so they must exist and
        // be active, and Sheet needs at least 25 children.
        if (LevelManager.CurruntLevel == 1)
        {
            // Level 1 is the only level split by mode. With endless at -1 neither inner branch
            // runs and the scene keeps its default look.
            if (endless == 0)
            {
                GameObject.Find("LevelText").GetComponent<Text>().text = "Level 1";
                GameObject.Find("LevelText").GetComponent<Text>().color = Color.white;
                
                for (int i = 0; i <= 24; i++)
                {
                    GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg1;
                    GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
                }
                playertime = 41;
            }
            else if (endless == 1)
            {
                GameObject.Find("LevelText").GetComponent<Text>().text = "End Less Mode";
                GameObject.Find("LevelText").GetComponent<Text>().color = Color.white;
                for (int i = 0; i <= 24; i++)
                {
                    GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg1;
                    GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
                }
                // Endless mode has no time limit; Update raises its level over time instead.
                playertime = 0;
            }
        }
        else if (LevelManager.CurruntLevel == 2)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 2";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(40f / 255f, 40f / 255f, 40f / 255f, 1f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg12;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 3)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 3";
            GameObject.Find("LevelText").GetComponent<Text>().color = Color.white;
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg3;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(255f / 255f, 216f / 255f, 137f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 41;
        }
        else if (LevelManager.CurruntLevel == 4)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 4";
            GameObject.Find("LevelText").GetComponent<Text>().color = Color.white;
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg4;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(158f / 255f, 205f / 255f, 255f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 5)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 5";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(40f / 255f, 40f / 255f, 40f / 255f, 1f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg5;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(255f / 255f, 237f / 255f, 221f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 6)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 6";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(255f / 255f, 223f / 255f, 23f / 255f, 1f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg6;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(55f / 255f, 133f / 255f, 190f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 7)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 7";
            GameObject.Find("LevelText").GetComponent<Text>().color = Color.white;
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg7;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(105f / 255f, 181f / 255f, 143f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 41;
        }
        else if (LevelManager.CurruntLevel == 8)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 8";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg8;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(60f / 255f, 60f / 255f, 60f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 41;
        }
        else if (LevelManager.CurruntLevel == 9)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 9";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg1;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 10)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 10";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg10;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(90f / 255f, 90f / 255f, 90f / 255f,150f/255);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 11)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 11";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg11;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 200f / 255f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 12)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 12";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(40f / 255f, 40f / 255f, 40f / 255f, 1f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg12;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(241f / 255f, 221f / 255f, 151f / 255f, 1f);
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 13)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 13";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(255f / 255f, 236f / 255f, 170f / 255f, 1f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg13;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 100f / 255f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 14)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 14";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg6;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(60f / 255f, 60f / 255f, 60f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 36;
        }
        else if (LevelManager.CurruntLevel == 15)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 15";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(30f / 255f, 30f / 255f, 30f / 255f, 1f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg15;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(255f / 255f, 190f / 255f, 140f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 16)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 16";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg16;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(70f / 255f, 150f / 255f, 1f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 17)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 17";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg7;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(130f / 255f, 1f, 220f / 255f, 1f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 18)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 18";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg6;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(80f / 255f, 80f / 255f, 80f / 255f,200f/255f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 19)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 19";
            GameObject.Find("LevelText").GetComponent<Text>().color = new Color(1f, 1f, 1f, 200f / 255f);
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg1;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        else if (LevelManager.CurruntLevel == 20)
        {
            GameObject.Find("LevelText").GetComponent<Text>().text = "Level 20";
            GameObject.Find("LevelText").GetComponent<Text>().color = Color.white;
            
            for (int i = 0; i <= 24; i++)
            {
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg11;
                GameObject.Find("Sheet").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 200f / 255f);
            }
            if (GameState.isOver() && GameState.isPaused())
            {
                StopAllCoroutines();
            }
            playertime = 31;
        }
        // Common setup after every branch: one life, and a 1.3 time scale that makes everything
        // driven by scaled time run 30% faster. Update divides that scale back out for the timer.
        health = 1;
        Life.text = health.ToString();
        Time.timeScale = 1.3f;
        // The fast option sets the constant push on this object to 850 along its local y axis.
        if (ShareApp.fast)
        {
            GetComponent<ConstantForce2D>().relativeForce = new Vector2(0, 850);
        }
    }



    // Update is called once per frame
    void Update()
    {
        // All gameplay runs only while the state is playing or init; any other state falls through
        // to the freeze branch at the end.
        if (GameState.isPlaying() || GameState.isInit())
        {
            // Velocity is zeroed every frame, so speed built up in earlier frames does not carry
            // over.
            PlayerCar.velocity = Vector2.zero;
            if (endless == 0)
            {
                // Dividing by timeScale turns scaled delta back into real seconds. A 1/60 s frame
                // at scale 1.3 gives a deltaTime of about 0.0217, and 0.0217 / 1.3 is about
                // 0.0167.
                timer += Time.deltaTime/Time.timeScale;
                Timer.text = ((int)timer).ToString();
            }
            else if(endless == 1)
            {
                timer += Time.deltaTime/Time.timeScale;
                Timer.text = ((int)timer).ToString();
                second+= Time.deltaTime/Time.timeScale;
                // Every 30 real seconds the level rises, capped at 20. This shortens cop spawn
                // intervals and switches the Levels entry that supplies cop kinds, and the current
                // time is copied to playertimetext.
                if(second>=30)
                {
                    if (LevelManager.CurruntLevel < 20)
                        LevelManager.CurruntLevel += 1;
                    playertimetext.text = ((int)timer).ToString();
                    second = 0;
                }
            }
          

            // The time-over text mirrors the running timer, so the end screen shows the final
            // value.
            TimeOver.text = Timer.text;

            // The finish checks compare the truncated timer text, so each one matches on every
            // frame of that whole second. The first match calls LevelFinish, whose Wait coroutine
            // calls GameState.Pause before its first yield.
            if (endless == 0)
            {
                if (LevelManager.CurruntLevel == 1 && Timer.text == "40")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 2 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 3 && Timer.text == "40")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 4 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 5 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 6 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 7 && Timer.text == "40")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 8 && Timer.text == "40")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 9 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 10 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 11 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 12 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 13 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 14 && Timer.text == "35")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 15 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 16 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 17 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 18 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 19 && Timer.text == "30")
                {
                    LevelFinish();
                }
                else if (LevelManager.CurruntLevel == 20 && Timer.text == "30")
                {
                    LevelFinish();
                }
            }
            //endless mode

            

            if(endless == 1)
            {
                   // One point per whole second survived. For example, a timer of 1.02 passes
                   // nextPointTime 1, scores 1 and moves the mark to 2; at most one point is
                   // awarded per frame.
                   if(timer > nextPointTime)
                {
                    nextPointTime += 1.0f;
                    ScoreManager.AddScores(1);
                }
            }
            location = transform.position;
            // First playing frame after a freeze: rotation-only freezing replaces FreezeAll, so
            // the body can move again.
            if (stop == true)
            {
                PlayerCar.constraints = RigidbodyConstraints2D.FreezeRotation;
            }
            // Clearing the latch lets the next non-playing frame freeze the body again.
            stop = false;

            time -= Time.deltaTime;
            if (time <= 0)
            {
                // The interval shrinks by 0.2 s per level: level 1 gives 4.8–7.8 s and level 20
                // gives 1–4 s.
                time = Random.Range(5f, 8f) - LevelManager.CurruntLevel * 0.2f;
                int count = Levels[LevelManager.CurruntLevel - 1].Cars.Length;
                // Integer Random.Range excludes its maximum, so index runs from 0 to count - 1.
                int index = Random.Range(0, count);
                int kind = Levels[LevelManager.CurruntLevel - 1].Cars[index];
                // Once Escape.no is 2 (Wait and the level-20 finish set it), this and the other
                // two spawners stop creating objects, although their countdowns keep resetting.
                if (Escape.no != 2)
                {
                    GameObject car = Instantiate(Cops[kind]);
                    // The spawn point lies on a circle of radius 20 around the player, at a random
                    // whole-degree angle from 0 to 359.
                    car.transform.localPosition = GetPosition(Random.Range(0, 360), 20) + transform.localPosition;
                }
            }
            coinTime -= Time.deltaTime;
            if (coinTime <= 0)
            {
                coinTime = Random.Range(10f, 15f);
                if (Escape.no != 2)
                {
                    GameObject chest = Instantiate(chestCartoon);
                    chest.transform.localPosition = GetPosition(Random.Range(0, 360), 20) + transform.localPosition;
                }
            }
            // Shield time runs down every frame. While it is spent, the shield is hidden and the
            // pickup countdown advances, so no new pickup can appear while a shield is active.
            HashShield -= Time.deltaTime;
            if (HashShield <= 0)
            {
                shildTime -= Time.deltaTime;
                shield.localScale = Vector3.zero;
            }
            else
            {
                // Scale 2 is reapplied every frame while shielded, replacing the 1.8 set on
                // pickup.
                shield.localScale = Vector3.one * 2;
            }
            if (shildTime <= 0)
            {
                shildTime = Random.Range(15f, 20f);
                if (Escape.no != 2)
                {
                    GameObject pickup = Instantiate(shields);
                    pickup.transform.localPosition = GetPosition(Random.Range(0, 360), 20) + transform.localPosition;
                }
            }

            // Every Missile in the scene is scanned each frame; any one within 10 units turns the
            // warning on.
            Missile[] missiles = FindObjectsOfType<Missile>();
            bool near = false;

            foreach (Missile missile in missiles)
            {
                if (Vector3.Distance(transform.position, missile.transform.position) < 10)
                {
                    near = true;
                    break;
                }
            }

            // SetActive is called only when the wanted state differs from the object's current
            // active flag.
            if (near != Anim.active)
            {
                Anim.SetActive(near);
            }
        }
        else if (stop == false)
        {
            // In a non-playing state the body is frozen fully once, and the latch records it.
            PlayerCar.constraints = RigidbodyConstraints2D.FreezeAll;
            stop = true;
        }
    }
    /// <summary>
    /// Ends a timed level. Below level 20 it plays the cat's success animation, records a pass,
    /// starts Wait and calls LevelManager.Upgrade; checkLevel must be 1 before Wait reads it four
    /// seconds later. At level 20 it instead blocks spawning, shows the game-won canvas, and stops
    /// the cop, chopper and music sources.
    /// </summary>
    public void LevelFinish()
    {
        if (LevelManager.CurruntLevel != 20)
        {
            // The cat's Animation sits at PlayerObject, child 6, child 1; the same path is used
            // throughout this script.
            GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Success Cat");
            checkLevel = 1;
            StartCoroutine("Wait");
            // This runs after Wait has already paused the game and saved the scores, because a
            // started coroutine executes up to its first yield immediately.
            LevelManager.Upgrade();
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
        }
        else if (LevelManager.CurruntLevel == 20)
        {
            Escape.no = 2;
            GameObject.Find("GameWonCanvas").GetComponent<Canvas>().enabled = true;
            GameObject.FindGameObjectWithTag("CopSound").GetComponent<AudioSource>().Stop();
            GameObject.FindGameObjectWithTag("ChoperSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
        }
    }

    /// <summary>
    /// Returns the point at the given angle (degrees, counterclockwise from +x) and distance from
    /// the origin, with z fixed at -0.7 so spawned objects share one depth. For example, 90 and 20
    /// give about (0, 20, -0.7), and 180 and 20 give about (-20, 0, -0.7).
    /// </summary>
    public static Vector3 GetPosition(float degrees, float dist)
    {
        float angle = degrees * Mathf.Deg2Rad;
        float cosa = Mathf.Cos(angle);
        float sina = Mathf.Sin(angle);
        var ret = new Vector3(cosa, sina, 0) * dist;
        ret.z = -0.7f;
        return ret;
    }

    /// <summary>
    /// Handles contact with objects tagged Cop. Without a shield the player loses a life, with a
    /// blast at the player and a repeating dog sound, and at zero lives the game is over and Wait
    /// shows the fail screen. With a shield, the shield is used up and the cop is disabled,
    /// untagged and destroyed after 3 s.
    /// </summary>
    void OnCollisionEnter2D(Collision2D hit)
    {
        if (hit.gameObject.CompareTag("Cop"))
        {
            // Throughout this script, sounds play only when the Sound preference is 0.
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.Find("CatSound2").GetComponent<AudioSource>().Play();
            }

            // The cop's body is frozen in both outcomes.
            hit.transform.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            if (HashShield <= 0)
            {
                hit.transform.GetChild(1).GetComponent<Animation>().CrossFade("Success");
                if (PlayerPrefs.GetInt("Sound") == 0)
                {
                    GameObject.Find("DogSound2").GetComponent<AudioSource>().Play();
                    // Each unshielded hit with sound on starts its own repeat loop of the dog
                    // sound.
                    StartCoroutine("playSoundAgain");
                }

                GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Sleep Cat");

                GameObject blast = Instantiate(blast1);
                blast.transform.position = transform.position;
                blast.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                blast.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                Destroy(blast, 3);

                // Each unshielded hit removes one life and updates the Life text.
                health--;
                Life.text = health.ToString();
                // Reached only if health was 2 before this hit; it starts the frame warning
                // animation.
                if (health == 1)
                {
                    GameObject.Find("FrameAnimation").GetComponent<Animator>().enabled = true;
                }
                // Last life lost: the game is marked over and Wait receives the fail outcome 0.
                if (health == 0)
                {
                    GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Sleep Cat");
                    GameObject.Find("FrameAnimation").GetComponent<Animator>().enabled = true;
                    GameState.Over();
                    checkLevel = 0;
                    StartCoroutine("Wait");
                }
            }
            else
            {
                // Shielded hit: the cop's Missile component is disabled and the player cat plays
                // its success animation, then returns to running after 2 s.
                hit.transform.GetComponent<Missile>().enabled = false;
                GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Success Cat");
                StartCoroutine("StartRun");
                // One hit consumes the whole shield; the next Update hides it and restarts the
                // pickup countdown.
                HashShield = 0f;

                // Untagging stops later contacts with this cop from counting as cop hits; its
                // collider and constant force are turned off as well.
                hit.gameObject.tag = "Untagged";
                hit.gameObject.transform.GetChild(1).GetComponent<Animation>().CrossFade("Sleep");
                hit.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                hit.gameObject.GetComponent<ConstantForce2D>().enabled = false;
                hit.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;

                GameObject blast = Instantiate(blast1);
                blast.transform.position = hit.transform.position;
                blast.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                blast.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                Destroy(blast, 3);

                // The cop is removed after 3 s, the same lifetime as the blast effect.
                Destroy(hit.gameObject, 3);
                // RunCat returns the Player-tagged object to running after 0.4 s, while StartRun
                // does the same for the PlayerObject cat at 2 s.
                StartCoroutine("RunCat");
            }
        }
    }
    /// <summary>
    /// Repeats the dog sound every 1.2 s while GameState reports playing, by starting a fresh copy
    /// of itself. The sound after each wait plays before the state is checked, so one more plays
    /// after play ends.
    /// </summary>
    IEnumerator playSoundAgain()
    {
        yield return new WaitForSeconds(1.2f);
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("DogSound2").GetComponent<AudioSource>().Play();
        }
        if (GameState.isPlaying())
        {
            StartCoroutine("playSoundAgain");
        }
    }
    /// <summary>
    /// After 2 s, cross-fades the cat under PlayerObject back to its run animation.
    /// </summary>
    IEnumerator StartRun()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("PlayerObject").transform.GetChild(6).GetChild(1).GetComponent<Animation>().CrossFade("Run Cat");
    }

    /// <summary>
    /// Clears the shield at once, then waits one second with nothing after the wait.
    /// </summary>
    IEnumerator Recover()
    {
        HashShield = 0f;
        yield return new WaitForSeconds(1);
    }
    /// <summary>
    /// End-of-round sequence shared by both outcomes. Before its first yield it pauses the game,
    /// mutes music, fills the total and high score texts, and saves the high score under "scores".
    /// After 4 s it stops spawning, shows the pass or fail panel according to checkLevel, disables
    /// every TimeOut, and enables the score canvas.
    /// </summary>
    IEnumerator Wait()
    {
        GameState.Pause();
        GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
        TotalScore.text = ScoreManager.GetCurrentScore().ToString();
        HighScore.text = ScoreManager.GetScores().ToString();

        // The high score is read back from the text just written and stored as an integer.
        getHScore = int.Parse(HighScore.text);
        PlayerPrefs.SetInt("scores", getHScore);

        yield return new WaitForSeconds(4);
        Escape.no = 2;
        if (checkLevel == 0)
        {
            Faile.SetActive(true);
            Pass.SetActive(false);

            if (PlayerPrefs.GetInt("Music") == 0)
            {
                GameObject.Find("GameoverSound").GetComponent<AudioSource>().Play();
            }

            // Every TimeOut component in the scene is disabled.
            TimeOut[] timeOuts = FindObjectsOfType<TimeOut>();
            foreach (TimeOut timeout in timeOuts)
            {
                timeout.enabled = false;
            }

            // Timed mode: below level 20 the fail screen offers skip only with at least 50 coins
            // and play again otherwise. At level 20, dontdkip is the only one of these buttons
            // shown.
            if (endless == 0)
            {
                if (LevelManager.CurruntLevel != 20)
                {
                    if (CoinManager.GetCoins() < 50)
                    {
                        skip.SetActive(false);
                        playAgain.SetActive(true);

                    }
                    else
                    {
                        skip.SetActive(true);
                        playAgain.SetActive(false);
                    }
                    saveme.SetActive(false); bestscore.SetActive(false); dontdkip.SetActive(false);
                }
                else if (LevelManager.CurruntLevel == 20)
                {
                    skip.SetActive(false); saveme.SetActive(false); bestscore.SetActive(false); dontdkip.SetActive(true);
                }

            }
            else if (endless == 1)
            {
                // Endless mode: save-me appears only with 50 or more coins and then replaces play
                // again; the best-score object is always shown.
                if (CoinManager.GetCoins() < 50)
                {
                    saveme.SetActive(false);

                }
                else
                {
                    saveme.SetActive(true);
                    playAgain.SetActive(false);
                }
                skip.SetActive(false);
                bestscore.SetActive(true);
                dontdkip.SetActive(false);
            }




        }
        else if (checkLevel == 1)
        {
            Pass.SetActive(true);
            Faile.SetActive(false);
            Coins.SetActive(true);
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                GameObject.Find("GamewinSound").GetComponent<AudioSource>().Play();
            }

            TimeOut[] timeOuts = FindObjectsOfType<TimeOut>();
            foreach (TimeOut timeout in timeOuts)
            {
                timeout.enabled = false;
            }
            // The collected chests are counted up on the pass screen.
            StartCoroutine("AddCoins2");


        }


        // Reached for both outcomes. With checkLevel 2 neither panel branch runs, and only the
        // spawn block and this canvas take effect after the delay.
        score.enabled = true;
    }


    /// <summary>
    /// Ticks every 0.2 s, adding 10 to the displayed coins per collected chest until addme catches
    /// up with counter. With counter 3 the text reads 10, 20 and 30 at 0.2, 0.4 and 0.6 s, and the
    /// loop ends at the 0.8 s check; with counter 0 it ends after the first wait.
    /// </summary>
    IEnumerator AddCoins2()
    {
        yield return new WaitForSeconds(.2f);
        if (addme != counter)
        {
            addme += 1;
            no2 = no2 + 10;
            Coins.transform.GetChild(0).GetComponent<Text>().text = no2.ToString();
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("TreasurySound").GetComponent<AudioSource>().Play();
            }
            StartCoroutine("AddCoins2");
        }

    }
    /// <summary>
    /// Collects pickups. A Shield tag gives 10 s of shield in scaled time, about 7.7 real seconds
    /// at the 1.3 scale. A TreasuryBox gives 10 coins, 10 points in endless mode, and one more
    /// chest for the pass-screen count; both pickups are destroyed and play a sound.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Shield"))
        {
            shield.localScale = new Vector3(1.8f, 1.8f, 1f);
            // A shield picked up while one is active resets the time to 10 rather than adding to
            // it.
            HashShield = 10;

            Destroy(other.gameObject);
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("DimondSound").GetComponent<AudioSource>().Play();
            }
        }
        else if (other.CompareTag("TreasuryBox"))
        {
            CoinManager.AddCoins(10);
            if(endless == 1)
            {
                ScoreManager.AddScores(10);
            }
            // Counted in both modes, so the pass screen can tally chests even though coins were
            // already granted above.
            counter += 1;
            Destroy(other.gameObject);

            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("TreasurySound").GetComponent<AudioSource>().Play();
            }
        }
    }
    /// <summary>
    /// After 0.4 s, cross-fades the object tagged Player to its run animation.
    /// </summary>
    IEnumerator RunCat()
    {
        yield return new WaitForSeconds(0.4f);
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animation>().CrossFade("Run Cat");
    }
}
