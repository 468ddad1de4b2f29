/*
 * Copies the inspector clips and AudioSource into statics so that the static StartSound and
 * PauseSound can play them from anywhere. Both need this Start to have run first.
 */
using UnityEngine;
public class Sounds : MonoBehaviour
{
    public AudioClip start;
    public AudioClip pause;
    static AudioClip start1;
    static AudioClip pause1;
    static AudioSource asc;
   
    void Start()
    {
        start1 = start;
        pause1 = pause;
        asc = gameObject.GetComponent<AudioSource>();
        DoNotDestroy.Play();
    }
    public static void StartSound()
    {
        
        asc.PlayOneShot(start1);
    }
    public static void PauseSound()
    {
        
        asc.PlayOneShot(pause1);
    }
}
