/*
 * Menu button handlers. shareText hands a subject and a store link to Android's share sheet
 * through JNI. Play and PlayFast set the shared fast flag, the ScoreManager level and non-endless
 * mode, and only Play loads the LevelSelection scene. Rate opens the app's store page and hides
 * the rate canvas three seconds later.
 */
using UnityEngine;
using System.Collections;

public class ShareApp : MonoBehaviour
{
    public static bool fast = false;

    public string subject;
    string body;
    
    void Awake()
    {
        // The share body is built only here, from the app identifier, so shareText depends on
        // Awake having run.
        body = "Downlod from https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en";

    }

    public void shareText()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        // The Intent setters return the Intent, hence Call with an AndroidJavaObject result that
        // is then discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("startActivity", intentObject);
    }

    public void Play()
    {
        fast = false;
        ScoreManager.SetLevel(LevelManager.CurruntLevel);
        AutoMove.endless = 0;
        Application.LoadLevel("LevelSelection");
    }

    public void PlayFast()
    {
        fast = true;
        ScoreManager.SetLevel(LevelManager.CurruntLevel);
        AutoMove.endless = 0;
    }

    // rate
    public void Rate()
    {
        // The coroutine is started by name, so the string must match wait exactly. Rate returns at
        // once, and the canvas is hidden later.
        StartCoroutine("wait");
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
       
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
        GameObject.Find("RateCanvas").GetComponent<Canvas>().enabled = false;
        ChangeLevel.no = 1;
    }
}
