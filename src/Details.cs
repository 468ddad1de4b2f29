using UnityEngine;
using UnityEngine.UI;

public class Details : MonoBehaviour {
	
	
	public Text carName;
	public Text carSpeed;
	public Text carControl;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
