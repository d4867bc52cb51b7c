using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Both callbacks are empty, so this component does nothing at runtime.
/// </summary>
public class AnimatorCamera : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}






}
