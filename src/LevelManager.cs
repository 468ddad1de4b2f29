/*
 * Stores level progress in PlayerPrefs and loads levels. A key is "Level" followed by the world
 * index and the level number, so world 0, level 5 reads "Level05". The value 0 means locked, 1
 * means unlocked, and a higher value is one more than the stars earned.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
 public static int CurruntLevel = 1;

 public Text label;
 public Sprite[] sp;

 void Awake(){
  
 }
 void Start () {
  label = transform.GetChild(0).GetComponent<Text>();
  // The second child is hidden only when the state is exactly 1.
  if(GetState()==1)  transform.GetChild(1).gameObject.SetActive(false);
  GetComponent<Button>().onClick.AddListener(()=>{LoadLevel();});

 }
 public static void SetRate(int rate){
  int r = GetRate();
  // Only an improvement is stored. The gain in stars is added before the new rate is saved, so
  // going from rate 2 to 4 adds 2.
  if(rate > r){  
   AddStar(rate - r);
   SaveRate(rate);
  }
  
 }

 
 public static int GetRate(){
  return PlayerPrefs.GetInt("Level" + MapManager.index + CurruntLevel);
 }
 public static void SaveRate(int rate){
  PlayerPrefs.SetInt("Level" + MapManager.index + CurruntLevel,rate);
 }
 public static void Upgrade(){
  // Reachability moves forward only when the frontier level itself is finished.
  if(CurruntLevel >= reachableLevel())
     setReachable(CurruntLevel + 1);
 }
 public void LoadLevel(){
  // int.Parse throws if the label does not hold a whole number.
  CurruntLevel = int.Parse(label.text);

  if(CurruntLevel <= reachableLevel()  || MapManager.allow)
  {
    BackPress.no=3;
     FindObjectOfType<StartLevel>().LoadSelectedLevel();
     AutoMove.endless = 0;
     StartLevel.value1 = 0;
  }
 }
 
 public void End_Level(){
  CurruntLevel = int.Parse(label.text);
  if(CurruntLevel <= reachableLevel()  || MapManager.allow)
  {
    BackPress.no=3;
     AutoMove.endless = 1;
     Application.LoadLevel("Level1");
  }
 
 }
 public int GetState(){
  // GetState saves a newly reachable level as 1, so it stays unlocked later.
  int val = PlayerPrefs.GetInt("Level" + MapManager.index + label.text);
  
  if(val == 0 && MapManager.allow )
   val = 1;

  if(val  == 0 && int.Parse(label.text) <= reachableLevel())
  {
   val = 1;
   PlayerPrefs.SetInt("Level" + MapManager.index + label.text,1);
  }
  return val;
 }
 public static int reachableLevel(){
  // The stored value is one less than the reachable level, so a new world starts with level 1
  // reachable.
  return (PlayerPrefs.GetInt("Level"+MapManager.index)) + 1;
 }
 public static void setReachable(int i){
  PlayerPrefs.SetInt("Level"+MapManager.index , i - 1); 
 }
 public static int CollectedStars(){  
  int stars = 0;
  int read;
  // Counts worlds 0 to 2 and levels 1 to 20.
  for (int k =0; k <3; k++) {
   for (int j =1; j <=20; j++) {
    read = PlayerPrefs.GetInt("Level"+ k + j);
    if(read > 1)
    {
     stars += read - 1;
    }
   }
  }
  return stars;
 }
 public static void AddStar(int amount){
  // Rebuilds the total from saved ratings, so the value passed in must be the stars not saved yet.
  PlayerPrefs.SetInt("Collection" , CollectedStars() + amount);
 }
 
 public  static void Next(){
  if(CurruntLevel < 20)
  {
   CurruntLevel++;
  }else{
   // After level 20 play moves to level 1 of the next world.
   MapManager.index ++;
   CurruntLevel = 1;
  }
 }
}
