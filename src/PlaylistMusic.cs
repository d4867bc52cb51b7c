using UnityEngine;

/// <summary>
/// Builds the music list under containt, one row each: the back button, section titles, songs and
/// gaps. Each song takes numberMusic as its id, which matches DowloadLocalMusic's list index. The
/// list follows the scroll bar.
/// </summary>
public class PlaylistMusic : MonoBehaviour {

	public GameObject containt;
	public GameObject camPlaylist;
	public ScrollBar scrollBar;
	// Prefabs: a song (TextMesh, collider, ItemMusicMP3 with its icons, tag "ItemMusic"),
	// a section title (TextMesh) and the back button ("ButtonBack", TextMesh, collider, tag "Button").
	public GameObject prefabItemMusic;
	public GameObject prefabTextMusic;
	public GameObject prefabButtonBack;
	public float spaceBetweenRow = 0.5f;
	public int numberPosInPlayList;
	public int numberMusic;
	float pozYContaintInit;

	void Start () {
		pozYContaintInit = containt.transform.localPosition.y;
	}

	void Update () {
		// The bar runs from 2 (first row at the top) down to -4.5 (last row at the top).
		containt.transform.localPosition = new Vector3 (containt.transform.localPosition.x,
			pozYContaintInit + (2f - scrollBar.transform.localPosition.y) / 6.5f * numberPosInPlayList * spaceBetweenRow,
			containt.transform.localPosition.z);
	}

	public void EnableScrollBar (bool _bool) {
		scrollBar.gameObject.SetActive (_bool);
	}

	// Rows in the list, for the drag speed of ScrollBar.
	public int GetnumberPozPlayList () {
		return numberPosInPlayList;
	}

	GameObject AddRow (GameObject prefab, string name, string text) {
		GameObject row = Instantiate (prefab);
		// Named after its text: VR gaze tells targets apart by name.
		row.name = name;
		row.transform.SetParent (containt.transform, false);
		row.transform.localPosition = new Vector3 (row.transform.localPosition.x, -numberPosInPlayList * spaceBetweenRow, row.transform.localPosition.z);
		row.GetComponent<TextMesh> ().text = text;
		numberPosInPlayList++;
		return row;
	}

	public void AddInstanceBackButton () {
		AddRow (prefabButtonBack, "ButtonBack", prefabButtonBack.GetComponent<TextMesh> ().text);
	}

	public void AddTextMusicGame (string text) {
		AddRow (prefabTextMusic, text, text);
	}

	ItemMusicMP3 AddItem (string title, string artist) {
		ItemMusicMP3 item = AddRow (prefabItemMusic, title, title + "\n" + artist).GetComponent<ItemMusicMP3> ();
		item.idMusic = numberMusic;
		numberMusic++;
		return item;
	}

	public void AddInstancePlayList (string title, string artist) {
		AddItem (title, artist);
	}

	public void AddSpaceInPlayList () {
		numberPosInPlayList++;
	}

	// The ten daily songs (online entries 1 to 10); each shows "new" until it has been downloaded once.
	public void AddMonthyMusic (string[] titles, string[] artists) {
		FTPClient ftpClient = GameObject.Find ("FTPClient").GetComponent<FTPClient> ();
		AddTextMusicGame ("DAILY MUSIC");
		for (int i = 0; i < titles.Length; i++) {
			AddItem (titles[i], artists[i]).iconNewSong.SetActive (!ftpClient.IsSongAlreadyPlayOnce (i + 1));
		}
	}

	public void ResetFontZiseAll () {
		foreach (ItemMusicMP3 item in containt.GetComponentsInChildren<ItemMusicMP3> ())
			item.SetItemSelected (false);
	}
}
