using UnityEngine;

public class EndLess : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void InfiniteLevel()
	{
		LevelManager.CurruntLevel = 1;
		AutoMove.endless = 1;
		Application.LoadLevel("Level1");
	}
}
