using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the daily online songs. Entry 0 is never shown; entries 1 to 10 are the ten daily songs.
/// The music server's evvaniaServer.txt lists them, one "title|artist|link" line per entry.
/// </summary>
public class FTPClient : MonoBehaviour {

	public string[] evvaniaTile = Daily ("Daily song {0}");
	public string[] evvaniaArtist = Daily ("Evvania");
	public string[] evvaniaLink = Daily ("http://music-server.example/daily/{0}.mp3");

	static string[] Daily (string format) {
		string[] entries = new string[11];
		for (int i = 0; i < 11; i++)
			entries[i] = string.Format (format, i);
		return entries;
	}

	// Refreshes the three lists from the server; they stay as they were if the server cannot be reached.
	public IEnumerator Getib3dDataText () {
		WWW list = new WWW ("http://music-server.example/evvaniaServer.txt");
		yield return list;
		if (list.error == null) {
			string[] lines = list.text.Split (new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			string[] title = new string[lines.Length], artist = new string[lines.Length], link = new string[lines.Length];
			for (int i = 0; i < lines.Length; i++) {
				string[] fields = lines[i].Trim ().Split ('|');
				title[i] = fields[0];
				artist[i] = fields[1];
				link[i] = fields[2];
			}
			evvaniaTile = title;
			evvaniaArtist = artist;
			evvaniaLink = link;
		}
	}

	// Kept by link, so a new song in the list shows as new again.
	public void SaveSongAlreadyPlayOnce (int id) {
		PlayerPrefs.SetInt ("songPlayOnce_" + evvaniaLink[id], 1);
	}

	public bool IsSongAlreadyPlayOnce (int id) {
		return PlayerPrefs.GetInt ("songPlayOnce_" + evvaniaLink[id]) == 1;
	}
}
