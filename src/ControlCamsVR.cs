using UnityEngine;

/// <summary>
/// Holds references to two VR camera transforms, TL and TR.
/// </summary>
public class ControlCamsVR : MonoBehaviour {

    public Transform TL;
    public Transform TR;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
