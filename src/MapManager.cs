/*
 * Unlocks and opens a world when the player has enough stars, holds an earlier unlock, has the
 * allow flag, or can pay the coins.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {

 public int world;
 public static int index = 0;
 public int need;
 public int coins;
 public static bool allow;
	void Start () {
  
	}
	
	void Update () {
	
	}

 public void Select(){
    // Because || short-circuits, CoinManager.GrabCoins is called only when the other three checks
    // fail.
    if(LevelManager.CollectedStars() >= need || allow || PlayerPrefs.GetInt("myMap" + world) == 1 || CoinManager.GrabCoins(coins))
     {
      index = world;
      PlayerPrefs.SetInt("myMap" + world,1);
      Application.LoadLevel("LevelSelection");
     }
 }
}
