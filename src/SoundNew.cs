/*
 * At Start, adds a tap sound to every Button that FindObjectsOfType returns at that moment; the
 * sound plays only while the Sound preference is 0. Buttons created later get no listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class SoundNew : MonoBehaviour
{

    public AudioClip Tap;
    static AudioSource asc;

    void Start()
    {
        asc = gameObject.GetComponent<AudioSource>();
        Button[] allButtons = FindObjectsOfType<Button>();
        foreach (Button b in allButtons)
        {
            b.onClick.AddListener(delegate
            {
                PlayTapSound();
            });
        }
    }
    public void PlayTapSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
            asc.PlayOneShot(Tap);
    }
}
