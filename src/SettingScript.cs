/*
 * Toggles between two states by firing matching animator triggers on two scene objects found by
 * name, with the current state kept in a shared static flag.
 */
using UnityEngine.UI;
using UnityEngine;

public class SettingScript : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one state: 0 leads to the "play" triggers, 1 to "play2";
    /// any other value makes SettingOnOff do nothing.
    /// </summary>
    public static int no = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SettingOnOff()
    {
        if(no == 0)
        {
            no = 1;
            // Each call looks both objects up by name again.
            GameObject.Find("SetImg").GetComponent<Animator>().SetTrigger("play");
            GameObject.Find("SetCircle").GetComponent<Animator>().SetTrigger("play");
        }
        else if(no == 1)
        {
            no = 0;
            GameObject.Find("SetImg").GetComponent<Animator>().SetTrigger("play2");
            GameObject.Find("SetCircle").GetComponent<Animator>().SetTrigger("play2");
        }
    }
}
