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

 float delta;
 Vector3 turn;
	void Start () {
   turn = new Vector3(0,0 , 1.5f);
   if(ShareApp.fast){
      GetComponent<ConstantForce2D>().relativeForce = new Vector2(0f, 700f);
      turn = new Vector3(0,0 , 2f);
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
   // p is the heading to the target and q is the heading of handle; delta = p - q lies in
   // (-360, 360). The branches pick the shorter turn: p=170 and q=-170 give delta=340, so it turns
   // by -turn. delta=0 gives no turn.
   v = AutoMove.location-transform.position;
   float p=Mathf.Atan2(v.y, v.x) *  Mathf.Rad2Deg;

   v = handle.position-transform.position;
   float q=Mathf.Atan2(v.y , v.x ) *  Mathf.Rad2Deg;
   delta=p-q;

   if((delta>0&&delta<180) || (delta<=-180&&delta>-360)){
    transform.Rotate(turn);    
   }else if((delta>=180 && delta<360) || (delta<0 && delta>=-180)){
    transform.Rotate(-turn);    
   }
   }else if(!Stop){
    Stop =true;
    missileBody.constraints = RigidbodyConstraints2D.FreezeAll;

   }
	}


}
