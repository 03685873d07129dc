using UnityEngine;

/**
 * A script to Move a Cube to show how the Camera Overlay script works
 */
[ExecuteInEditMode]
public class CubeMover : MonoBehaviour {

	public float xSpeed, ySpeed, zSpeed;
	public float maxMovement=10f;
	
	Vector3 startPos = Vector3.zero;
	bool forward = true;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		pos.x+=xSpeed*Time.deltaTime*(forward?1:-1);
		pos.y+=ySpeed*Time.deltaTime*(forward?1:-1);
		pos.z+=zSpeed*Time.deltaTime*(forward?1:-1);
		transform.position = pos;
		
		if(Vector3.Distance(startPos, pos)>=maxMovement){
			forward=!forward;
			startPos = transform.position;
		}
	}
}
