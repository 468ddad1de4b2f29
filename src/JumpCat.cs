/*
 * Jump finds PlayerObject and calls AddForce on its Rigidbody2D with 100 along its heading. The
 * other callbacks are empty.
 */
using UnityEngine;

public class JumpCat : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Jump()
	{
		GameObject cat = GameObject.Find("PlayerObject");
		cat.GetComponent<Rigidbody2D>().AddForce(cat.transform.up * 100);
	}
}
