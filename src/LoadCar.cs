/*
 * Activates the car chosen on the selection screen, indexed by CarManager.current_car. If the
 * first car is active, it sets the player's upward relative force to 750 and turns the steering
 * wheel white.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadCar : MonoBehaviour {
		
	public GameObject [] cars;
	public static int carNo = 1;
	// Use this for initialization
	void Start () {
		cars[CarManager.current_car].SetActive(true);
		if(cars[0].active)
		{
			Vector2 v = GameObject.Find ("PlayerObject").GetComponent<ConstantForce2D>().relativeForce;
			v.y = 750;
			GameObject.Find ("PlayerObject").GetComponent<ConstantForce2D>().relativeForce = v;
			GameObject.Find ("SteeringWheel").GetComponent<Image>().color = Color.white;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
