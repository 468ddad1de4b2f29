/*
 * Counts time down, destroys its own object, and spawns chestCartoon at a random point 20 units
 * away.
 */
using UnityEngine;

public class TimeOut2 : MonoBehaviour {
 public GameObject chestCartoon;
 public float time = 1;
 void Update () {
  time -= Time.deltaTime ;
  if(time <=0){
    Destroy ( this.gameObject );
    GameObject go = Instantiate(chestCartoon);
    go.transform.localPosition = GetPosition(Random.Range(0,360),20); 
    go.transform.localPosition += this.transform.localPosition;

  }
 }
 /// <summary>
 /// Sine gives x and cosine gives y, so 0 degrees points up to (0, dist) and 90 degrees points
 /// right to (dist, 0).
 /// </summary>
 public static Vector3 GetPosition(float degrees,float dist){
  float angle = Mathf.Deg2Rad * degrees;
  return new Vector3(Mathf.Sin(angle) * dist,Mathf.Cos(angle)* dist);
 }

}
