/*
 * Turns this object each frame to face the main camera.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {
	public Camera m_Camera;
	void Awake(){
		m_Camera = Camera.main;
	}
	
	void Update(){
		transform.LookAt (m_Camera.transform.position);
	}
}
