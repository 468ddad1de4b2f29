/*
 * At Start, makes this object the parent of every Trace found.
 */
using UnityEngine;

public class Spread : MonoBehaviour
{
    void Start()
    {
        Trace[] p = GameObject.FindObjectsOfType<Trace>();
        foreach (Trace t in p)
            t.transform.parent = transform;
    }

    void Update()
    {
    }
}
