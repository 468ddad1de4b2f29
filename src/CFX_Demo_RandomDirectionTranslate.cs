/*
 * Moves the object every frame at speed along a direction fixed at start. That direction is a
 * random unit vector scaled per component by axis, plus baseDir. When gravity is on,
 * Physics.gravity is added each frame.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {

public bool gravity = false;
public float speed = 30;
public Vector3 baseDir = Vector3.zero;
public Vector3 axis = Vector3.forward;

private Vector3 dir;
	
	void Start () {
		dir = new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f,360f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}
	
	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity){
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}
