/*
 * Keeps the running score, shows it with thousands grouped by spaces, and keeps a ten-slot
 * high-score table with names in PlayerPrefs. StartScoreIncreasing adds a speed-based amount each
 * second, and InstanceAddScoreNow adds bursts while a popup text and a flashing, shaking score
 * show each gain. At the end AddScore places scoreFinalInt into the table and picks a sound.
 * AddName stores a name at the slot AddScore chose, and OrderScoreIndex followed by DisplayScore
 * lists the table from highest to lowest.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public float scoreCurrent;
	public int scoreFinalInt;
	public TextMesh scoreCurrentText;
	public TextMesh scoreFinalText;
	public TextMesh maxCombosText;
	public TextMesh maxLevelText;
	public  int [] scoresMulti;
	public string [] nameMulti;
	int indexMin;
	bool replaceZero;
	public string NameCurrent;
	public int indexSCore;
	public int maxCombos;
	public int maxLevel;
	public GameObject bestScoreText;
	bool addSCoreBool;

	public int[] _indexScoreByOrder;
	public int indexOfIIndexOrderScore;
	public int maxScoreInOrderScore;

	public GameObject goInstanceAddScore;
	InstanciateAsteroid _instance;
	Menu menu;
	TextMesh colorPressButtonTemporaire;
	public Vector3 posInitScoreText;

	GameObject goLastScoreCombo;
	GameObject goLastAddScore;

	//instanceAddScore
	public GameObject[] goBestScoreText;
	GameObject goAddScore;
	Vector3 InitPosgoAddScore;
	MoveItemScreenByCollider goAddScoreMIBSC ;
	GameObject goAddScoreByCombo;
	MoveItemScreenByCollider goAddScoreByComboMIBSC;

	// Use this for initialization
	void Start () {
		NameCurrent = string.Empty;
		// PlayerPrefs returns 0 and an empty string for keys never saved, so a score of 0 marks an
		// empty slot throughout this class.
		scoresMulti = new int[10];
		_indexScoreByOrder = new int[10];
		nameMulti = new string[10];

		LoadScore ();
		LoadName ();

		bestScoreText.SetActive (false);

		// Same TextMesh as scoreCurrentText, so the flashing recolors the live score.
		colorPressButtonTemporaire = scoreCurrentText;
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent <Menu> ();
		_instance = GameObject.FindGameObjectWithTag ("Instantiate").GetComponent <InstanciateAsteroid> ();
		posInitScoreText = scoreCurrentText.transform.localPosition;

		InitGoAddScore ();
		InitGoAddScoreByCombo ();

		int compTempoPos = 0;

		// Best-score rows are stacked 0.7 units apart downward from where they were placed, then
		// hidden until DisplayScore.
		foreach (GameObject goText in goBestScoreText) {
			goText.transform.position = new Vector3 (goText.transform.position.x ,goText.transform.position.y - compTempoPos*0.7f,goText.transform.position.z);
			goText.SetActive (false);
			compTempoPos++;
		}
	}

	public void StartScoreIncreasing ()
	{
		// Cancelling first keeps a restart from running two repeating calls; the first increment
		// comes one second after the start.
		StopScoreIncreasing ();
		scoreCurrent = 0;
		scoreCurrentText.text = convertIntToString (scoreCurrent);
		InvokeRepeating ("IncreaseScore",1,1);
	}

	public void StopScoreIncreasing ()
	{
		if (IsInvoking ("IncreaseScore"))
		{
			CancelInvoke ("IncreaseScore");
		}
	}

	void IncreaseScore()
	{
		// Counts only while the game state is 1 and not paused; a forceMoveAste of 1400 adds 2
		// points per second.
		if (menu.RetrunStateGame () == 1 && !TimeGestion.setTimePause) {
			scoreCurrent += _instance.forceMoveAste/(700);
			scoreCurrentText.text = convertIntToString (scoreCurrent);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	string convertIntToString(float value)
	{
		string tempoConvert = null;
		
		// The cast truncates, and digits are then grouped by length: 1234 gives "1 234", 123456
		// gives "123 456", 1234567 gives "1 234 567". Values of 100000000 or more give "0".
		tempoConvert = ((int)value).ToString ();

		if (value < 1000) {
			return tempoConvert;
		} else if (value >= 1000 && value < 10000) {
			return tempoConvert[0] + " " + tempoConvert[1] + tempoConvert[2] + tempoConvert[3];
		}else if (value >= 10000 && value < 100000) {
			return tempoConvert[0] + string.Empty + tempoConvert[1] +  " " +
				tempoConvert[2] + tempoConvert[3] + tempoConvert[4];
		}else if (value >= 100000 && value < 1000000) {
			return tempoConvert[0] +string.Empty + tempoConvert[1] +  string.Empty +
				tempoConvert[2] + " " + tempoConvert[3] +
					tempoConvert[4] +	tempoConvert[5] ;
		}else if (value >= 1000000 && value < 10000000) {
			return tempoConvert[0] + " " + tempoConvert[1] + string.Empty + tempoConvert[2] + string.Empty + tempoConvert[3] +
				" " + tempoConvert[4] +	tempoConvert[5] + tempoConvert[6] ;
		}else if (value >= 10000000 && value < 100000000) {
			return tempoConvert[0] +string.Empty + tempoConvert[1] + " " +
				tempoConvert[2] + string.Empty + tempoConvert[3] + string.Empty +
				tempoConvert[4] + " " +
				tempoConvert[5] +	tempoConvert[6] + tempoConvert[7] ;
		}else {
			return "0";
		}
	}

	void Recadrer (GameObject go)
	{
		Vector3 scale = go.transform.localScale;
		Vector3 pos = go.transform.localPosition;

		// Aspect ratio over 0.6. For a 1080 by 1920 screen it is 0.5625/0.6 = 0.9375, so scale is
		// kept and an x of -7.5 becomes -8.0.
		float tempoRatio = (float)Screen.height/(float)Screen.width/ 0.6f;
		
		Debug.Log ("(Screen.height/Screen.width) "+ (float)Screen.height/(float)Screen.width);
		
		if ((float)Screen.height/(float)Screen.width > 0.6f) {
			// All three components are replaced, so only go's own scale feeds the result.
			Vector3 tempoScale = transform.localScale;
			tempoScale.x = scale.x / tempoRatio;
			tempoScale.y = scale.y / tempoRatio;
			tempoScale.z = scale.z / tempoRatio;
			go.transform.localScale = tempoScale;
		}
		go.transform.localPosition = new Vector3 (pos.x / tempoRatio, pos.y, pos.z);
	}

	void InitGoAddScore ()
	{
		goAddScore = Instantiate (goInstanceAddScore, Vector3.zero, Quaternion.identity) as GameObject;
		
		// Parented under the object named SCALE before positioning, so the local positions below
		// are relative to it.
		goAddScore.transform.parent = GameObject.Find ("SCALE").transform;
		goAddScore.GetComponent <TextMesh> ().text = string.Empty;

		float tempoScaleS = goAddScore.transform.localScale.x; 
		tempoScaleS = 0.4f;
		goAddScore.transform.localScale = new Vector3 (tempoScaleS, tempoScaleS, tempoScaleS);
		goAddScore.transform.localPosition = new Vector3 (-7.5f, -1.25f, 40);
		Recadrer (goAddScore);
		// The adjusted position is kept so each plain gain can restart the popup from the same
		// spot.
		InitPosgoAddScore = new Vector3 (goAddScore.transform.localPosition.x,
		                                 goAddScore.transform.localPosition.y,goAddScore.transform.localPosition.z);
		goAddScoreMIBSC = goAddScore.GetComponent <MoveItemScreenByCollider> ();
	}

	void InitGoAddScoreByCombo ()
	{
		goAddScoreByCombo = Instantiate (goInstanceAddScore, Vector3.zero, Quaternion.identity) as GameObject;
		
		goAddScoreByCombo.transform.parent = GameObject.Find ("SCALE").transform;
		goAddScoreByCombo.GetComponent <TextMesh> ().text = string.Empty;

		float tempoTextSize = goAddScoreByCombo.transform.localScale.x;
		tempoTextSize = 0.6f;
		goAddScoreByCombo.transform.localScale = new Vector3 (tempoTextSize,tempoTextSize,tempoTextSize);
		goAddScoreByCombo.transform.localPosition = new Vector3 (-7.5f, -3.5f, 40);
		Recadrer (goAddScoreByCombo);

		goAddScoreByComboMIBSC = goAddScoreByCombo.GetComponent <MoveItemScreenByCollider> ();
	}

	public void InstanceAddScoreNow (bool ScoreByCombo, int numberComboMultiple )
	{
		int tempoAddScore = 0;

		if (ScoreByCombo) {
			goAddScoreByComboMIBSC.TextSetChangeColor ();
			// The gain is asteroid speed plus one five-hundredth of the score, truncated: with
			// forceMoveAste 20 and score 5000 it is 30.
			tempoAddScore = (int)(_instance.forceMoveAste + scoreCurrent/500);

			goAddScoreByCombo.GetComponent <TextMesh> ().text = "+" + convertIntToString (tempoAddScore) + " X" + numberComboMultiple;
			goAddScoreByComboMIBSC.ResetAddScoreByComboAndComboName ();
		} else {
			tempoAddScore = (int)(_instance.forceMoveAste + scoreCurrent/500);
			goAddScore.GetComponent <TextMesh> ().text = "+" + convertIntToString (tempoAddScore);
			goAddScore.transform.localPosition = new Vector3 (InitPosgoAddScore.x,InitPosgoAddScore.y,InitPosgoAddScore.z);
			goAddScoreMIBSC.ResetAddScore ();
		}

		// The multiplier applies in both branches, so a multiplier of 3 turns 30 into 90, and 0
		// adds nothing.
		scoreCurrent += tempoAddScore * numberComboMultiple;
		scoreCurrentText.text = convertIntToString (scoreCurrent);
		EnableChangeColorScoreText ();
		// The flashing stops 0.2 s later, which gives about four color and shake steps at 0.05 s
		// each.
		Invoke ("DesableChangeColorScoreText",0.2f);
	}

	public void AddName()
	{
		if (NameCurrent.Length != 0) {
			// indexSCore is the slot picked by the last CheickScoresMulti, so the name lands
			// beside the score AddScore just stored.
			nameMulti [indexSCore] = NameCurrent;
		} else {
			nameMulti [indexSCore] = "unknown_name";
		}

		SaveName ();
	}

	public bool AddScore( ) 
	{
		CheickScoresMulti ();
		SaveScore ();
		// Not stored plays the bad ending; stored with no slot above it plays the best; otherwise
		// it plays the good one.
		if (!addSCoreBool) {
			GameObject.FindGameObjectWithTag ("Sound").GetComponent <Sound>().SoundBadEnd();
		}
		else if (bestScoreText.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("Sound").GetComponent <Sound>().SoundBestEnd();
		}
		else{		
			GameObject.FindGameObjectWithTag ("Sound").GetComponent <Sound>().SoundGoodEnd();
		} 
		return addSCoreBool;
	}


	void EnableChangeColorScoreText ()
	{
		if(colorPressButtonTemporaire.color.Equals (Color.red))
		{
			colorPressButtonTemporaire.color = Color.yellow;
		}
		else
		{
			colorPressButtonTemporaire.color = Color.red;
		}

		float xShake = UnityEngine.Random.Range (posInitScoreText.x - 0.5f, posInitScoreText.x + 0.5f);
		float yShake = UnityEngine.Random.Range (posInitScoreText.y - 0.5f, posInitScoreText.y + 0.5f);

		scoreCurrentText.transform.localPosition = new Vector3 (xShake,yShake, posInitScoreText.z);
		// Reschedules itself; only DesableChangeColorScoreText ends the loop, by cancelling it.
		Invoke ("EnableChangeColorScoreText",0.05f);
	}
	
	void DesableChangeColorScoreText ()
	{
		colorPressButtonTemporaire.color = Color.white;
		CancelInvoke ("EnableChangeColorScoreText");
		scoreCurrentText.transform.localPosition = posInitScoreText;
	}

	void CheickScoresMulti()
	{
		addSCoreBool = false;
		// The best-score text is shown first and hidden by the last loop if any slot holds more.
		bestScoreText.SetActive (true);
		indexSCore = 0;
		indexMin = 0;
		replaceZero = false;

		Debug.Log ("addscore");
		// The first empty slot takes the score.
		for (int i = 0; i < scoresMulti.Length; i++) 
		{
			if(scoresMulti[i] == 0)
			{
				scoresMulti[i] = scoreFinalInt;
				replaceZero = true;
				indexSCore = i;
				addSCoreBool = true;
				break;
			}
		}
		if (!replaceZero) {
			// With no empty slot, the lowest slot is replaced only by a strictly greater score, so
			// a final score of 500 against a lowest of 500 is not stored.
			for (int i = 0; i < scoresMulti.Length; i++)
			{
				if(scoresMulti[i]<scoresMulti[indexMin]) 
				{
					indexMin = i;
					// indexSCore follows the lowest slot and stays 0 when slot 0 is lowest.
					indexSCore = indexMin;
				}
			}
			if (scoreFinalInt > scoresMulti [indexMin]) {
				scoresMulti [indexMin] = scoreFinalInt;
				addSCoreBool = true;
			}
		}
		
		// Only strictly greater slots hide the text, so tying the top score still counts as best.
		for (int i = 0; i < scoresMulti.Length; i++)
		{
			if(scoresMulti[i]>scoreFinalInt)
			{
				bestScoreText.SetActive (false);
				break;
			}
		}

	}

	void SaveScore()
	{
		for (int i = 0 ; i < scoresMulti.Length ; i++) 
		{
			// Keys run from "scoresMulti0" to "scoresMulti9", matching LoadScore.
			PlayerPrefs.SetInt("scoresMulti" + i, scoresMulti[i]);
		}

	}

	void SaveName()
	{
		for (int i = 0 ; i < nameMulti.Length ; i++) 
		{
			PlayerPrefs.SetString("namesMulti" + i, nameMulti[i]);
		}
	}

	void LoadScore()
	{
		for (int i = 0 ; i < scoresMulti.Length ; i++) 
		{
			scoresMulti[i] = PlayerPrefs.GetInt("scoresMulti" + i);
		}
	}

	void LoadName()
	{
		for (int i = 0 ; i < nameMulti.Length ; i++) 
		{
			nameMulti[i] = PlayerPrefs.GetString("namesMulti" + i);
		}
	}

	bool CompareScoreAndOrderSCore (int index)
	{
		for (int i = 0; i < scoresMulti.Length; i++) {
			// The 100 sentinel never equals a slot index, so unfilled positions never match.
			if (_indexScoreByOrder [i] == index) {
				return true;
			}
		}
		return false;
	}

	int _index;


	public void OrderScoreIndex()
	{
		for (int i = 0; i < _indexScoreByOrder.Length; i++) 
		{
			// 100 marks a position as unfilled, so slot 0 is not taken as already chosen.
			_indexScoreByOrder [i] = 100;
		}

		Debug.Log ("OrderScoreIndex");
		indexOfIIndexOrderScore = 0;
		for (int i = 0; i < scoresMulti.Length; i++)
		{
			Debug.Log ("OrderScoreIndex");
			_index = 0;
			maxScoreInOrderScore = 0;
			// Each pass picks the highest positive score among unchosen slots, and on ties the
			// lower index wins. Scores {300, 0, 900, 0…} give 2, then 0. Once no unchosen slot is
			// positive, 0 is recorded.
			for (int j = 0; j < scoresMulti.Length; j++)
			{
				if(scoresMulti[j] > maxScoreInOrderScore && !CompareScoreAndOrderSCore (j))
				{
					maxScoreInOrderScore = scoresMulti[j];
					_index = j;
				}
			}
			_indexScoreByOrder[indexOfIIndexOrderScore] = _index;
			indexOfIIndexOrderScore ++;
		}
	}

	public void DisplayScore()
	{
		// Reloads from PlayerPrefs so the list shows what was saved.
		LoadScore ();
		LoadName ();

		int nbAddScore = 0;
			for (int i = 0; i < scoresMulti.Length; i++) {
				// Row i appears when raw slot i is nonzero, but its text comes from the i-th
				// highest slot in the order OrderScoreIndex last computed.
				if (scoresMulti [i] != 0) 
				{
					goBestScoreText[i].SetActive(true);
					goBestScoreText[i].GetComponent <TextMesh> ().text = 
						nameMulti[_indexScoreByOrder[i]] + 
							"........" + 
								convertIntToString (scoresMulti[
									_indexScoreByOrder[i]]);
					nbAddScore ++;
				}
			}
	}

	public void DesableTexxtScore()
	{
		foreach (GameObject go in goBestScoreText) 
		{
			go.SetActive(false);
		}
	}
}
