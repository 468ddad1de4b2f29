/*
 * Wraps a background decoration around the camera's first child, in tiles of 231.33 by 335.5
 * units. On each wrap it gives the decoration's first child a new random offset and scale.
 */
using UnityEngine;

public class Trace : MonoBehaviour {
 Transform cam;
 Vector3 v;
 bool changed;
 Vector3 scale;
 void Start () {
  cam = Camera.main.transform.GetChild(0);
  // The starting scale is kept so that each random rescale starts from it and does not shrink the
  // decoration again and again.
  scale= transform.GetChild(0).localScale;
  change();
 }
 void FixedUpdate () {
  if(GameState.isPlaying() || GameState.isInit()){
   if(cam != null)
    {
     changed = false;
     v = transform.position ;
     // The wrap distance is larger than the gap between the thresholds, so a wrapped object lands
     // inside the band.
     if(v.y < (cam.position.y - 203.8f)){
      v.y += 335.5f;
      changed = true;
     }else if(v.y > (cam.position.y + 203.2f)){
       v.y -= 335.5f;
       changed = true;
     }
     if(v.x < (cam.position.x - 140f)){
      v.x += 231.33f;
      changed = true;
     }else if(v.x > (cam.position.x + 140f)){
      v.x -= 231.33f;
      changed = true;
     
     }
     transform.position = v;
     if(changed){ change();}
    }
  }
 }
 void change(){
  Vector3 offset=  transform.GetChild(0).transform.localPosition ;
  offset.x = Random.Range(-0.3f,0.3f);
  offset.y = Random.Range(-0.4f,0.4f);
  transform.GetChild(0).transform.localPosition = offset; 
  transform.GetChild(0).localScale = scale * Random.Range(0.5f,1);
 
 }
}
