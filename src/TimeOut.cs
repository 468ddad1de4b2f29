/*
 * Destroys its own object once time has counted down to zero.
 */
using UnityEngine;

public class TimeOut : MonoBehaviour {
 public float time = 1;
 void Update () {
  time -= Time.deltaTime ;
  if(time <=0){Destroy ( this.gameObject );}
 }
}
