/*
 * At start, sets a random rotation with each Euler angle drawn between min and max. With the
 * defaults, only Y varies, from 0 to 360.
 */
using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour {

public Vector3 min  = Vector3.zero;
public Vector3 max  = new Vector3(0,360,0);

	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
	}
}
