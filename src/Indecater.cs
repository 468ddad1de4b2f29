/*
 * Edge pointer for its parent object. Each frame it is placed 12 units from the player in the
 * direction of the parent and rotated toward the parent. It is hidden when it lies within 5 units
 * of the parent's origin or when the player is within 13 units of the parent.
 */
using UnityEngine;

public class Indecater : MonoBehaviour {
	
	Transform parent;
	Vector2 v;
	float angle;
	Vector3 scale;
	// Use this for initialization
	void Start () {
		scale = transform.localScale;
		parent = transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
		v = parent.position - AutoMove.location;
		angle = Mathf.Atan2(v.y, v.x)*Mathf.Rad2Deg;
		transform.position = AutoMove.GetPosition(angle, 12) + AutoMove.location;
		
		v = parent.position - transform.position;
		if(Vector2.Distance(Vector2.zero, transform.localPosition) < 5f || Vector2.Distance(AutoMove.location, parent.position) < 13f)
		{
			transform.localScale = Vector3.zero;
		}else{
			transform.localScale = scale;
			angle = Mathf.Atan2(v.y, v.x)*Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
}
