using UnityEngine;

/// <summary>
/// On-screen keyboard for the player's name after a top-ten score. Its keys are child objects
/// with colliders, named "Key" + their character (e.g. "KeyA"), plus "KeyDelete" and
/// "KeyValidate".
/// </summary>
public class Keyboard : MonoBehaviour {

	private Menu menu;
	private Score _score;
	private Sound sound;

	// Awake runs when Menu first activates the keyboard, before it calls ClearAllCharName.
	void Awake () {
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent<Menu> ();
		_score = GameObject.FindGameObjectWithTag ("Score").GetComponent<Score> ();
		sound = GameObject.FindGameObjectWithTag ("Sound").GetComponent<Sound> ();
	}

	// clears the name left from the previous game
	public void ClearAllCharName () {
		_score.NameCurrent = string.Empty;
		menu.nameText.text = string.Empty;
	}

	void Update () {
		if (!menu.isPressButton && menu.InputBoutonsDown ()) {
			RaycastHit hit;
			Ray ray = menu.GetRayCamera ();
			if (Physics.Raycast (ray, out hit)) {
				string key = hit.transform.name;
				if (key == "KeyValidate") {
					ValidateName ();
				} else if (key == "KeyDelete") {
					if (_score.NameCurrent.Length > 0)
						_score.NameCurrent = _score.NameCurrent.Substring (0, _score.NameCurrent.Length - 1);
				} else if (key.Length == 4 && key.StartsWith ("Key")) {
					_score.NameCurrent += key.Substring (3);
				} else {
					return;
				}
				menu.nameText.text = _score.NameCurrent;
				sound.SoundKeyBoard ();
			}
		}
	}

	// stores the name in the top ten and brings back the end buttons
	private void ValidateName () {
		_score.AddName ();
		menu.keyBoard.SetActive (false);
		menu.EnableButtonEnd (true);
	}
}
