using UnityEngine;

/// <summary>
/// The about screen. Its sections are InitTextAbout texts under this object (credit,
/// objectives, version pro, music by).
/// </summary>
public class GestionAbout : MonoBehaviour {

	// Refills every section when the screen opens, so the music list shows the songs loaded since.
	public void InitAllAbout () {
		foreach (InitTextAbout section in GetComponentsInChildren<InitTextAbout> ()) {
			section.SendMessage ("Start");
		}
	}
}
