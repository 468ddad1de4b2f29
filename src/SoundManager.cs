/*
 * A sound on/off toggle stored in the PlayerPrefs key "Sound", where 0 means on and 1 means off.
 * The music button's sprite is kept in step, and Start only changes the sprite when sound is off.
 */
using UnityEngine;
using UnityEngine.UI;


public class SoundManager : MonoBehaviour
{
    public Sprite on,off;
    public Image music;

    void Start()
    {
        if (!SoundState())
        {
            LoadSound();
            SoundOff();
        }
    }

    public static void LoadSound()
    {
    }

    public  void FlipSound()
    {
        if (SoundState())
            SoundOff();
        else
            SoundOn();
        LoadSound();
    }

    public  void SoundOn()
    {
        PlayerPrefs.SetInt("Sound", 0);
        music.sprite = on;
    }

    public  void SoundOff()
    {
        PlayerPrefs.SetInt("Sound", 1);
        music.sprite = off;
    }

    public static bool SoundState()
    {
        // GetInt returns 0 for a missing key, so sound counts as on until it is first turned off.
        if (PlayerPrefs.GetInt("Sound") == 0)
            return true;
        else return false;
    }
}
