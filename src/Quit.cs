/*
 * Escape toggles the pause menu through the shared no: 0 shows the menu and sets 1, 1 hides it and
 * sets 0, and any other value does nothing. On frames without Escape, no is copied from Escape.no.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
    public Canvas me;
    public static int no = 0;
    bool isPlay = false;
    bool isInit = false;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (no == 0)
            {
                FindObjectOfType<Pause>().Show();
                no = 1;
                print("Pause show");
            }
            else
            {
                if(no == 1)
                {
                    FindObjectOfType<Pause>().Hide();
                    no = 0;
                    print("Pause hide");
                }
            }
        }
        else
            no = Escape.no;
    }
}
