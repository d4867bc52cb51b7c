using UnityEngine;

/// <summary>
/// The rate-this-app popup. rateText (a child TextMesh, so this object stays findable) shows
/// the localized sentence set by InitLanguage until the next press.
/// </summary>
public class RatingApp : MonoBehaviour {

	public TextMesh rateText;
	private string textRate = string.Empty;
	private Menu menu;

	void Start () {
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent<Menu> ();
		rateText.gameObject.SetActive (false);
	}

	public void SetRateText (string text) {
		textRate = text;
	}

	// Once asked, the player is asked again only after three more games.
	public void RateDialogPopUp () {
		rateText.text = textRate;
		rateText.gameObject.SetActive (true);
		menu.RestetNumbRestart ();
	}

	void Update () {
		// any press closes the popup
		if (rateText.gameObject.activeSelf && menu.InputBoutonsDown ()) {
			rateText.gameObject.SetActive (false);
		}
	}
}
