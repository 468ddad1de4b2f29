/*
 * Keeps a single music AudioSource alive across scene loads. The first instance is stored in asc
 * and made persistent, and later copies destroy themselves. Play and Stop toggle it, and TempStop
 * mutes it and resumes after time seconds.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

	public static AudioSource asc;
	// Use this for initialization
	void Start(){
		AudioSource source = GetComponent<AudioSource>();
		if(asc != null && asc != source)
		{
			Destroy (gameObject);
		}else{
			asc = source;
			DontDestroyOnLoad (gameObject);
		}
	}
	
	public static void Play()
	{
		if(asc != null)
		{
			asc.enabled = true;
		}
	}
	
	public static void Stop()
	{
		if(asc != null)
		{
			asc.enabled = false;
		}
	}
	
	public static void TempStop(float time = 1f)
	{
		if(asc != null)
		{
			asc.enabled = false;
			asc.GetComponent<DoNotDestroy>().Invoke("Resume",time);
		}
	}
	private static void Resume()
	{
		asc.enabled = true;
	}
}
