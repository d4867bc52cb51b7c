using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches between the normal scene "Game" and the VR scene "GameVR".
/// </summary>
public class LoadingLevelGame : MonoBehaviour {

	public void EnableLoadingLevel () {
		// VRmode is set in the scene, so the other scene is the one to load.
		if (GameObject.FindGameObjectWithTag ("Menu").GetComponent<Menu> ().VRmode) {
			SceneManager.LoadScene ("Game");
		} else {
			SceneManager.LoadScene ("GameVR");
		}
	}
}
