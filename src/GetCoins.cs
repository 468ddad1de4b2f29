/*
 * A button that buys one extra life for 30 coins. Update scales it to one in endless mode when 30
 * or more coins are available and health is below 3. It scales it to zero when either condition
 * fails. A click spends the coins and updates the life label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener (() => {BUTTON_GET_COINS();});
	}
	
	// Update is called once per frame
	void Update () {
		if((CoinManager.availableCoins >= 30) && AutoMove.health <3)
		{
			if(AutoMove.endless == 1)
			{
				transform.localScale = Vector3.one;
			}
		}else
		{
			transform.localScale = Vector3.zero;
		}
	}
	
	public void BUTTON_GET_COINS()
	{
		if(CoinManager.GrabCoins(30))
		{
			AutoMove.health++;
			FindObjectOfType<AutoMove>().Life.text = AutoMove.health.ToString();
		}
	}
	public void LifeAnimation()
	{
		GameObject.Find ("Life").GetComponent<Animator>().SetTrigger("Play");
	}
}
