using UnityEngine;

/// <summary>
/// The life bar on top of the game screen, shown during a run and full again at every start and
/// continue.
/// </summary>
public class ProgressBarLife : MonoBehaviour {

	// the bar panel shown during a run
	public GameObject progressBarGO;
	// the filling part; its start scale is the full bar
	public Transform bar;
	private Vector3 fullScale;

	void Start () {
		fullScale = bar.localScale;
	}

	public void EnableProgressBarGO (bool value) {
		progressBarGO.SetActive (value);
	}

	public void ResetProgressBar () {
		bar.localScale = fullScale;
	}
}
