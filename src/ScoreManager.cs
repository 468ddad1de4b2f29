/*
 * Keeps per-level score state in statics shared by every caller. Awake resets the run counters,
 * reads the stored best for the current level, and caches every Text and Animator tagged
 * BestScore, CurrentScore, Achivement and Progress. AddScores then updates the running total, the
 * stored best and those cached widgets. SetLevel has to be called before Awake for the best score
 * shown to belong to the level being played.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static int scores = 0,level = 0;
    public static Text[] bestScore, currentScore;
    public static Animator[] progress,achivement;
    static int current = 0;
    static bool triggered = false;
    static int count = 0;
    public Text finalScore, countStar;

    static Text fScore, cStar;
    void Awake()
    {
        fScore = finalScore;
        cStar = countStar;
        triggered = false;
        current = 0;
        count = 0;
        scores = GetScores();
        GameObject[] go = GameObject.FindGameObjectsWithTag("BestScore");

        bestScore = new Text[go.Length];

        for (int i = 0; i < go.Length; i++)
            bestScore[i] = go[i].GetComponent<Text>();

        go = GameObject.FindGameObjectsWithTag("CurrentScore");

        currentScore = new Text[go.Length];

        for (int i = 0; i < go.Length; i++)
            currentScore[i] = go[i].GetComponent<Text>();

        go = GameObject.FindGameObjectsWithTag("Achivement");

        achivement = new Animator[go.Length];

        for (int i = 0; i < go.Length; i++)
            achivement[i] = go[i].GetComponent<Animator>();

        go = GameObject.FindGameObjectsWithTag("Progress");

        progress = new Animator[go.Length];

        for (int i = 0; i < go.Length; i++)
            progress[i] = go[i].GetComponent<Animator>();

        for (int i = 0; i < bestScore.Length; i++)
            bestScore[i].text = string.Empty + scores;
    }
    void Update()
    {
    }

    public static void SetLevel(int lvl)
    {
        level = lvl;
    }
    /// <summary>
    /// Best scores are stored per level under "scores" plus the level number; for example, level 3
    /// reads "scores3". A missing key reads as 0.
    /// </summary>
    public static int GetScores()
    {
        return PlayerPrefs.GetInt("scores"+level);
    }
    public static int GetCurrentScore()
    {
        return current;
    }
    public static void AddScores(int v)
    {
        current += v;
        // count tallies only additions larger than 1, and that tally, not current, is what the
        // CurrentScore texts show. For example, AddScores(5) then AddScores(1) leaves current at 6
        // and count at 1.
        if(v > 1)
        {
            count++;
        }
        // A tie with the stored best also rewrites it and refreshes the BestScore texts.
        if (current >= GetScores())
        {
            scores = current;
            PlayerPrefs.SetInt("scores"+level, scores);

            if (!triggered)
            {
                triggered = true;
            }

            for (int i = 0; i < bestScore.Length; i++)
                bestScore[i].text = string.Empty + scores;
        }
        for (int i = 0; i < currentScore.Length; i++)
            currentScore[i].text = string.Empty + count;

            // The v > 1 test sits in the loop condition, so an addition of 1 or less fires no
            // Progress trigger.
            for (int i = 0; i < progress.Length && v > 1; i++)
                progress[i].SetTrigger("Active");
    }
}
