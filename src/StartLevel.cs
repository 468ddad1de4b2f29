/*
 * Button handlers: one loads Level1 in non-endless mode, and the other loads the named scene and
 * sets BackPress.no to 1.
 */
using UnityEngine;

public class StartLevel : MonoBehaviour
{
    public static int value1 = -1;
    void Start()
    {
    }

    void Update()
    {
    }

    public void LoadSelectedLevel()
    {
        AutoMove.endless = 0;
        Application.LoadLevel("Level1");
    }

    public void BUTTON_ACTIONGOTOPAGE(string sceneName)
    {
        Application.LoadLevel(sceneName);
        BackPress.no = 1;
    }
}
