using UnityEngine;

public class Follow : MonoBehaviour {
	
	public Transform target;
	public Vector3 v;
	// Use this for initialization
	void Start () {
		GameState.Play();
		v = transform.position - target.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameState.isPlaying())
		{
			transform.localPosition  = target.localPosition + v;
		}
	}
}
