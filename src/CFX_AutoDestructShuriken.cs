/*
 * Every half second, checks whether the particle system or any of its children still has live
 * particles. The first check that finds none deactivates or destroys the object and ends the loop.
 */
using UnityEngine;
using System.Collections;

// Destroys the particle system or deactivates it when it has no more particles or effect has stopped.
[RequireComponent (typeof (ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {

	public bool OnlyDeactivate;

	/// <summary>
	/// Deactivating the object stops its coroutines, so the check restarts on each enable.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		ParticleSystem ps = GetComponent<ParticleSystem>();
		while(ps != null)
		{
			yield return new WaitForSeconds(0.5f);
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
