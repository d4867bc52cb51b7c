using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it changes nothing at runtime.
/// </summary>
public class NoRewriteFont : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
}
