using UnityEngine;

public class CarInitializer : MonoBehaviour {
		
	public GameObject [] cars;
	public static int carIndex;
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
