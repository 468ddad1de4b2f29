/*
 * Has no behaviour; both Unity callbacks are empty.
 */
using UnityEngine;

public class coins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

} // class
