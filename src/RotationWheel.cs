/*
 * An empty component: Start and Update do nothing.
 */
using UnityEngine;

public class RotationWheel : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
    }
}
