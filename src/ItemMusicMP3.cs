using UnityEngine;

/// <summary>
/// One song of the music list (tag "ItemMusic"). Menu's input code does not handle the list, so a
/// press on this item through the playlist camera (or a VR gaze press) starts the song from here.
/// </summary>
public class ItemMusicMP3 : MonoBehaviour {

	// The song's index in DowloadLocalMusic's lists, given by PlaylistMusic.
	public int idMusic;
	public GameObject iconNewSong;
	public GameObject iconLock;
	Menu menu;
	DowloadLocalMusic dlm;
	Color colorInit;
	Vector3 scaleInit;

	void Awake () {
		colorInit = GetComponent<TextMesh> ().color;
		scaleInit = transform.localScale;
	}

	void Start () {
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent<Menu> ();
		dlm = GameObject.Find ("DownloadMusic").GetComponent<DowloadLocalMusic> ();
	}

	void Update () {
		if (!menu.isPressButton && !dlm.downloading && menu.InputBoutonsDown ()) {
			RaycastHit hit;
			if (Physics.Raycast (menu.GetRayCameraPlaylist (), out hit) && hit.transform == transform) {
				menu.isPressButton = true;
				menu.DesableChangeColorButtonPress ();
				// Run on DowloadLocalMusic, which outlives the list when it is rebuilt.
				dlm.StartCoroutine (dlm.SetMusicToAudioSource (idMusic, gameObject));
			}
		}
	}

	// The chosen song is drawn larger; DowloadLocalMusic colours it.
	public void SetItemSelected (bool selected) {
		transform.localScale = selected ? scaleInit * 1.2f : scaleInit;
		if (!selected)
			GetComponent<TextMesh> ().color = colorInit;
	}

	public void DisableIconNewSong () {
		iconNewSong.SetActive (false);
	}

	// Songs from numberLockMusic on need the pro version.
	void EnableLock (int numberLockMusic) {
		iconLock.SetActive (idMusic >= numberLockMusic);
	}

	void Unlock () {
		iconLock.SetActive (false);
	}
}
