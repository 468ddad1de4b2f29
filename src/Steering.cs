/*
 * Turns this wheel toward the pointer while the game is playing and the mouse button is held, at
 * most 10 degrees per frame, and copies the result to myCar. Inject seeds oldangle from the
 * pointer so the first drag frame starts from its current bearing.
 */
using UnityEngine;

public class Steering : MonoBehaviour
{

    public Transform myCar;
    Vector2 v;
    bool state = false;
    float newangle;
    public float oldangle;

    // Use this for initialization
    void Start()
    {
        GameState.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameState.isPlaying())
        {

            if (Input.GetMouseButton(0))
            {

                v = Input.mousePosition - transform.position;
                float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
                // DeltaAngle gives the shortest signed turn. For example, oldangle 350 with the
                // pointer at -20 gives -10, so newangle is 340 and the wheel turns -10.
                newangle = oldangle + Mathf.DeltaAngle(oldangle, angle);
                if (oldangle < newangle)
                    transform.Rotate(new Vector3(0, 0, Mathf.Clamp((newangle - oldangle), 0, 10)));
                else
                    transform.Rotate(new Vector3(0, 0, Mathf.Clamp((newangle - oldangle), -10, 0)));
                // oldangle takes the full new bearing even when the turn was clamped, so a
                // 30-degree jump turns the wheel only 10.
                oldangle = newangle;
                      myCar.rotation = transform.rotation;
            }
            else
            {
                state = false;
            }
        }
    }

    public void Inject()
    {
        v = Input.mousePosition - transform.position;
        float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
        oldangle = (angle);
        state = true;
    }
  }
