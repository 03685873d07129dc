/*
 * Resizes each child transform of a camera every frame so it fills the view. Start gathers the
 * children once; Update sizes them from the orthographic size and screen ratio, or in perspective
 * mode from field of view and each child's distance.
 */
using UnityEngine;
using System.Collections.Generic;


/**
 * A script to resize any number of quads to always fit the screen, Like GUI items, for placing backgrounds and such.
 */
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class CameraOverlay : MonoBehaviour {
	
	/// <summary>
	/// Stays null when there are no children, and Update then does nothing.
	/// </summary>
	private List<Transform> quads;
	
	
	// Use this for initialization
	void Start () {
		Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
		if(allChildren.Length>0){
			foreach(Transform child in allChildren){
				// GetComponentsInChildren includes this object's own transform, so it is skipped
				// here.
				if(child!=transform){
					if(quads==null)
						quads = new List<Transform>();
					quads.Add(child);
				}
			}
		}
		if(quads==null|| GetComponent<Camera>()==false){
			Debug.Log("This script must be attached to Camera. Camera must have at least one Quad Transform as a child");
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if(GetComponent<Camera>() && quads!=null){
			if(GetComponent<Camera>().orthographic){
				float screenRatio = (float)Screen.width/(float)Screen.height;
				// orthographicSize is half the view height, so size 5 on 1920x1080 gives 10 high
				// by about 17.8 wide.
				float ySize = GetComponent<Camera>().orthographicSize * 2f;
				Vector3 size = new Vector3(ySize*screenRatio, ySize, 0);
				foreach (Transform item in quads) {
					item.localScale = new Vector3(size.x, size.y, 1);
				}
			}else{
				foreach (Transform item in quads) {
					float dist = Vector3.Distance(item.position, GetComponent<Camera>().transform.position);
					item.LookAt(GetComponent<Camera>().transform);
					// After LookAt, forward points at the camera, so a quad inside the near plane
					// is pushed away from it and the distance is measured again.
					if(dist<GetComponent<Camera>().nearClipPlane){
						Vector3 tr = (1.1f*GetComponent<Camera>().nearClipPlane)*item.forward;
						item.Translate(-tr, Space.World);
						dist = Vector3.Distance(item.position, GetComponent<Camera>().transform.position);
					}
					
					// The visible height at distance d is 2·d·tan(fov/2), so 60 degrees at
					// distance 10 gives about 11.5.
					float height = Mathf.Tan(GetComponent<Camera>().fieldOfView*Mathf.Deg2Rad*.5f)*dist*2;
					float width = height*GetComponent<Camera>().aspect;
					
					item.localScale = new Vector3(width, height, 1);
				}
			}
		}
	}
}
