/*
 * Shows a level clock as mm:ss. It counts down from a time chosen per level, or counts up from
 * zero in endless mode, and starts after a one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
  public Text timerText;
  public float maxtime;



  void Start(){

   if(AutoMove.endless == 0)
   {
    // Levels missing from these lists keep the maxtime set on the component.
    if(LevelManager.CurruntLevel == 1 || LevelManager.CurruntLevel == 3 || LevelManager.CurruntLevel == 7 || LevelManager.CurruntLevel == 8)
       {
         maxtime = 40;
       }else
      if(LevelManager.CurruntLevel == 2 || LevelManager.CurruntLevel == 4 || LevelManager.CurruntLevel == 5 || LevelManager.CurruntLevel == 6 || LevelManager.CurruntLevel == 11 || LevelManager.CurruntLevel == 12 || LevelManager.CurruntLevel == 13 || LevelManager.CurruntLevel == 14)
       {
         maxtime = 35;
       }else
     if(LevelManager.CurruntLevel == 9 || LevelManager.CurruntLevel == 10 || LevelManager.CurruntLevel == 15 || LevelManager.CurruntLevel == 16 || LevelManager.CurruntLevel == 17 || LevelManager.CurruntLevel == 18 || LevelManager.CurruntLevel == 19 || LevelManager.CurruntLevel == 20)
       {
        maxtime = 30;
       }

    }else if(AutoMove.endless == 1)
    {
     maxtime = 0;
    }

   timerText.text = ToTime(maxtime);
   // Update stays off for one second, and Enable turns it back on.
   this.enabled = false;
   Invoke("Enable",1);
  
  }

  void Enable(){
   this.enabled = true;
  }


  /// <summary>
  /// Drops the fraction, then splits the seconds into minutes: 95.7 gives "01:35".
  /// </summary>
  string ToTime(float f){
   // Seconds
   int s = (int) f;
   
   // Mins
   int m = s / 60;
   s %= 60;
   
   // output
   return m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');
  }

 void Update(){
 if(GameState.isPlaying())
 {

  if(AutoMove.endless == 0)
  {
    // Dividing by timeScale counts real seconds: at scale 0.5, a scaled step of 0.01 counts as
    // 0.02.
    maxtime -= Time.deltaTime / Time.timeScale;
    timerText.text = ToTime(maxtime);
    // The clock is clamped so it never shows a negative time.
    if (maxtime <= 0) {
     maxtime = 0;
     timerText.text = ToTime(maxtime);

    }
  }else if(AutoMove.endless == 1){
        maxtime += Time.deltaTime / Time.timeScale;
        timerText.text = ToTime(maxtime);


  }
   }

 }

}
