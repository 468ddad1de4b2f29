/*
 * Spawns shoot1 at this object's position when a Missile comes within 10 units, scanning every
 * frame until active is set.
 */
using UnityEngine;

public class NearMe : MonoBehaviour
{
	public GameObject shoot1;

	bool active;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(!active)
        {
			Missile[] missiles = FindObjectsOfType<Missile>();
			foreach (Missile missile in missiles)
            {
				// A close missile spawns one copy and ends this frame's scan; a farther one met
				// first sets active, ending all later scans.
				if(Vector3.Distance(transform.position,missile.transform.position)<10)
                {
					var fire = Instantiate(shoot1);
					fire.transform.localPosition = GetPosition(Random.Range(0, 360), 0f) + transform.localPosition;
					break;
				}
				else if (Vector3.Distance(transform.position, missile.transform.position)>10)
                {
					active = true;
				}
			}
		}
	}
	public static Vector3 GetPosition(float degrees, float dist)
	{
		float radians = degrees * Mathf.Deg2Rad;
		return new Vector3(Mathf.Sin(radians) * dist, Mathf.Cos(radians) * dist, 0f);
	}
}
