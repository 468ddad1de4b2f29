/*
 * Freezes this object whenever the game is not playing and unfreezes it when play resumes; an
 * instance with issemipause set also keeps running while the static semipause flag is on. Update
 * acts once per transition, using paused to tell the first frame of a pause from the later ones.
 */
using UnityEngine;

public class Pause2 : MonoBehaviour
{
    public bool paused = false;
    public Animator animator;
    public Rigidbody2D body;
    public Vector2 velocity;

    private RigidbodyConstraints2D constraints;

    public Vector2 position, angles;
    public static bool semipause;
    public bool issemipause;
    void Start()
    {
        animator = GetComponent<Animator>();
        body = GetComponent<Rigidbody2D>();
        position = transform.position;
        angles = transform.eulerAngles;
    }

    void Update()
    {
        // The semipause case only counts when both the shared static flag and this instance's own
        // flag are true.
        if (GameState.isPlaying() || (issemipause && semipause))
        {
            if (paused)
            {
                paused = false;
                if (animator != null)
                {
                    animator.enabled = true;
                }
                if (body != null)
                {
                    body.constraints = constraints;
                    body.velocity = velocity;
                }
            }

        }
        else
        {
            if (!paused)
            {
                paused = true;
                if (animator != null)
                {
                    animator.enabled = false;
                }
                if(body != null)
                {
                    // Velocity and constraints are saved before FreezeAll overwrites them, so the
                    // resume branch can give back exactly what the body had.
                    velocity = body.velocity;
                    constraints = body.constraints;
                    body.constraints = RigidbodyConstraints2D.FreezeAll;
                }
                position = transform.position;
                angles = transform.eulerAngles;
            }
            else
            {
                // Writing the saved pose back on each paused frame keeps the object in place even
                // if something else moves it.
                transform.position = position;
                transform.eulerAngles = angles;
            }
        }
    }
}
