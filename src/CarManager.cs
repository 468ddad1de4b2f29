using UnityEngine;

public class CarManager : MonoBehaviour {
	
	public CarHolder[] holder;
	public static int current_car;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DeselectAllCars(int index)
	{
		for(int i = 0; i < holder.Length; i++)
		{
			if(i != index)
			{
				holder[i].deselect();
			}
		}
		current_car = index;
	}
}
