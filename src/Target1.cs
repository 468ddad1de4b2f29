/*
 * Steers a missile toward AutoMove.location by turning it a fixed step each frame, and freezes its
 * body while play is stopped.
 */
using UnityEngine;

public class Target1 : MonoBehaviour {
 public Transform handle;
 Vector2 v;
 public Transform missile;
 public GameObject blast,particle;

 float A;
 Vector3 a;
	void Start () {
   a = new Vector3(0,0 , 1.5f);
   if(ShareApp.fast){
      GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
      a = new Vector3(0,0 , 2f);
   }
  }

 bool Stop;
 public Rigidbody2D missileBody;
	void Update () {
   if(GameState.isPlaying()){
   missileBody.velocity  = Vector3.zero;
   if(Stop){
    missileBody.constraints = RigidbodyConstraints2D.None;
    Stop = false;
   }
   // p is the heading to the target and q is the heading of handle; A = p - q lies in (-360, 360).
   // The branches pick the shorter turn: p=170 and q=-170 give A=340, so it turns by -a. A=0 gives
   // no turn.
   v = AutoMove.location-transform.position;
   float p=Mathf.Atan2(v.y, v.x) *  Mathf.Rad2Deg;

   v = handle.position-transform.position;
   float q=Mathf.Atan2(v.y , v.x ) *  Mathf.Rad2Deg;
   A=p-q;

   if((A>0&&A<180) || (A<=-180&&A>-360)){
    transform.Rotate(a);    
   }else if((A>=180 && A<360) || (A<0 && A>=-180)){
    transform.Rotate(-a);    
   }
   }else if(!Stop){
    Stop =true;
    missileBody.constraints = RigidbodyConstraints2D.FreezeAll;

   }
	}


}
