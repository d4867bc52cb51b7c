using UnityEngine;

public class ProgressBarLife : MonoBehaviour {

	public void EnableProgressBarGO (bool value) { }
	public void ResetProgressBar () { }
}
