/*
 * A homing projectile that turns a fixed step per frame toward its target and destroys itself once
 * the target is gone. Touching an object tagged Cop, Cop2 or Tank1 destroys both, with a break
 * sound when the Sound preference is 0.
 */
using UnityEngine;

public class PlayerMissile : MonoBehaviour
{
    public Transform target;
    public Transform head;
    public Vector3 a;
    
    void Update()
    {
        if (target != null)
        {

            Vector3 v = target.position - this.transform.position;
            float angle1 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
            v = head.position - this.transform.position;
            float angle2 = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
            float delta = angle1 - angle2;
            // delta is the target bearing minus the head bearing, so it lies between -360 and 360.
            // For example, a target at 170 and a head at -170 give 340, so the missile turns by
            // -a. A delta of exactly 0 matches neither branch, and the missile holds its course.
            if ((delta > 0f && delta < 180f) || (delta <= -180f && delta > -360f))
            {
                transform.Rotate(a);
            }
            else if ((delta >= 180f && delta < 360f) || (delta < 0f && delta >= -180f))
            {
                transform.Rotate(-a);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Cop") || other.gameObject.CompareTag("Cop2") || other.gameObject.CompareTag("Tank1"))
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.FindGameObjectWithTag("BreakSound").GetComponent<AudioSource>().Play();
            }
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }
}
