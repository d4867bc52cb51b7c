/*
 * Fills a TextMesh once at startup with one of several fixed about-screen texts, chosen by the
 * inspector value of _stateAbout. Start first looks up the DowloadLocalMusic component on the
 * scene object named DownloadMusic. The music credits text is then built from that component's
 * musicName and artistName arrays.
 */
using UnityEngine;

public class InitTextAbout : MonoBehaviour {

	
	public enum StateAbout
	{
		credit,
		objectives,
		versionPro,
		musicBy 
	}

	public StateAbout _stateAbout;

	DowloadLocalMusic DLM;


	// Use this for initialization
	void Start () {
		// The lookup happens before the setters run, because SetTextMusicBy reads DLM.
		DLM = GameObject.Find ("DownloadMusic").GetComponent <DowloadLocalMusic>();

		if (_stateAbout == StateAbout.credit) { SetTextCredit (); }
		if (_stateAbout == StateAbout.objectives) { SetTextObjectives (); }
		if (_stateAbout == StateAbout.versionPro) { SetTextVersionPro (); }
		if (_stateAbout == StateAbout.musicBy) { SetTextMusicBy (); }

	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void SetTextCredit()
	{ gameObject.GetComponent <TextMesh> ().text = "GAME DEVELOPED BY \n \n \n \n \n PUBLISHED BY \n LANVERA ENTERTAINMENT \n \n  \n" ; }

	void SetTextObjectives()
	{ gameObject.GetComponent <TextMesh> ().text = "Your goal is to get as far as possible \nwith as much skill as you can muster.\n The more agressive your driving, the better! \n \n "; }

	void SetTextVersionPro()
	{ gameObject.GetComponent <TextMesh> ().text = " ★ no pub \n \n ★ To have the chance to continue x12, get the VERSION PRO"; }

	/// <summary>
	/// Rebuilds the text from empty, appending one "name - artist" line per track for indices 0 to
	/// 13, skipping index 3. Both arrays therefore need at least 14 entries.
	/// </summary>
	void SetTextMusicBy()
	{ 
		gameObject.GetComponent <TextMesh> ().text = string.Empty ;
		for (int i = 0; i < 14; i++) { 
			if (i != 3) { 
				gameObject.GetComponent <TextMesh> ().text = 
					gameObject.GetComponent <TextMesh> ().text 
					+ DLM.musicName[i] +" - "+ DLM.artistName[i] + "\n" ; 
			}
		}


	}

}
