/*
 * OnEnable resets the countdown, so re-enabling the object runs it again. At zero, it stops the
 * particle system and its children and disables any CFX_Demo_Translate on the object.
 */
using UnityEngine;

// Automatically stops a looped particle effect after a specified time.
// Set the time value (in seconds) in the effectDuration variable.
[RequireComponent (typeof (ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {

	public float effectDuration = 2.5f;
	private float d;

	void OnEnable () {
		d = effectDuration;
	}
	
	void Update () {
	    if (d > 0)
	    {
	    	d -= Time.deltaTime;
	    	if (d <= 0)
		    {
				GetComponent<ParticleSystem>().Stop(true);
				CFX_Demo_Translate t = gameObject.GetComponent<CFX_Demo_Translate>();
				if (t != null)
					t.enabled = false;
	    	}   
	   	}
	}
}
