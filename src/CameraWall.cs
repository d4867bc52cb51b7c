using UnityEngine;

public class CameraWall : MonoBehaviour {

    Camera camP;
    Camera camWall;

	// Use this for initialization
	void Start () {
        camP = transform.parent.GetComponent<Camera>();
       
		camWall=GetComponent<Camera>();

	}
	
	// Update is called once per frame
	void Update () {
        // Copies the parent camera's field of view each frame; the parent must have a Camera.
        camWall.fieldOfView = camP.fieldOfView;
		
	}
}
