/*
 * Counts hits in a streak and shows the count and combo names on two text objects created once at
 * start and reused. GetHit bumps the count, refreshes the display, records the best streak in
 * Score and resets a countdown that Update decays; when it falls below zero the streak ends. Exact
 * counts of 4, 8, 12, 16 and 32 show a combo name, play its clip, add a score bonus and unlock an
 * achievement.
 */
using UnityEngine;

public class Combo : MonoBehaviour {

    public GameObject goInstanceHitCombo;

	int numbHit=0;
	float timeToAddCombo=0;
	bool canAddCombo = false;

	public GameObject goInstanceSuperCombo;
	
	public AudioClip soundSuperCombo;
	public AudioClip soundSUltraCombo;
	public AudioClip soundMegaCombo;
	public AudioClip soundMonsterCombo;
	public AudioClip soundUltimateCombo;

	Sound _sound;
    Score _score;

	GameObject goInstanceNumberHit;
	Vector3 initPosgoInstanceNumberHit;
	MoveItemScreenByCollider goInstanceNumberHitMIBSC; 

	GameObject goInstanceComboName;
	MoveItemScreenByCollider goInstanceComboNameMIBSC; 

    // Use this for initialization
    void Start()
    {
		_sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
        _score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();

		InitInstanceNumberHit();
		InitInstanceComboName();
    }
	
	// Update is called once per frame
	void Update () {
		if(canAddCombo)
		{
			// Lerp toward -1 by the frame time closes the gap exponentially: from 4 the value
			// drops below 0 after roughly 1.6 seconds without a hit, since 5 × (1 − dt)ⁿ must fall
			// under 1.
			timeToAddCombo = Mathf.Lerp(timeToAddCombo, -1f, Time.deltaTime);
            if (timeToAddCombo < 0f)
			{
				canAddCombo = false;
				numbHit = 0;

			}
		}
	}

	public void GetHit()
	{
		numbHit++;
		InstanceNumberHit();

		timeToAddCombo = 4f;

		// Keeps the longest streak reached.
		_score.maxCombos = Mathf.Max(_score.maxCombos,numbHit);

		canAddCombo = true;
		// Milestones use exact equality, so each fires once per streak and counts in between add
		// nothing.
		if(numbHit== 4)
		{
			InstanceComboName("SUPER COMBO !", soundSuperCombo);
		    _score.InstanceAddScoreNow(true,4);
			GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_SUPER_COMBO");
		}
		if(numbHit== 8)
		{
			InstanceComboName("ULTRA COMBO !!", soundSUltraCombo);
			_score.InstanceAddScoreNow(true,8);
			GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_ULTRA_COMBO");
		}
        if (numbHit == 12)
		{
			InstanceComboName("MEGA COMBO !!!", soundMegaCombo);
			_score.InstanceAddScoreNow(true,12);
			GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_MEGA_COMBO");
		}
        if (numbHit == 16)
		{
			InstanceComboName("MONSTER COMBO !!!!", soundMonsterCombo);
			_score.InstanceAddScoreNow(true,16);
			GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_MONSTER_COMBO");
		}
        if (numbHit == 32)
		{
			InstanceComboName("ULTIMATE COMBOOOO !!!!!!!!", soundUltimateCombo);	
			_score.InstanceAddScoreNow(true,32);
			GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_ULTIMATE_COMBO");
		}
		}

	// Hides the hit count and the combo name, as the score pop-ups are hidden.
	public void DestroyDisplayCombo()
	{
		goInstanceNumberHitMIBSC.DesableAllInstanceScore();
		goInstanceComboNameMIBSC.DesableAllInstanceScore();
	}

	void InitInstanceNumberHit()
	{
        goInstanceNumberHit = Instantiate(goInstanceHitCombo, Vector3.zero, Quaternion.identity);
		goInstanceNumberHit.GetComponent<TextMesh>().text=" ";
		goInstanceNumberHit.transform.parent = GameObject.Find("SCALE").transform;
		
		float _value = 0f;
		_value = 0.2f;
		goInstanceNumberHit.transform.localScale = new Vector3(_value,_value,_value);
		
		goInstanceNumberHit.transform.localPosition = new Vector3(-7.5f ,-2f,40);

		// The resting position is saved after Recadrer adjusts it, so later resets return to the
		// adjusted spot.
		Recadrer(goInstanceNumberHit);

	    initPosgoInstanceNumberHit = new Vector3(goInstanceNumberHit.transform.localPosition.x,
		goInstanceNumberHit.transform.localPosition.y,
		goInstanceNumberHit.transform.localPosition.z);

		goInstanceNumberHitMIBSC= goInstanceNumberHit.GetComponent<MoveItemScreenByCollider>();
	
	}

	void InstanceNumberHit()
	{
		goInstanceNumberHit.GetComponent<TextMesh>().text= "missed impact X"+numbHit.ToString();
		float _value = 0f;
		_value = 0.2f;
		goInstanceNumberHit.transform.localScale = new Vector3(_value,_value,_value);
		
		goInstanceNumberHit.transform.localPosition = new Vector3(initPosgoInstanceNumberHit.x,
		initPosgoInstanceNumberHit.y,
		initPosgoInstanceNumberHit.z);

		goInstanceNumberHitMIBSC.ResetNearImpact();

	}

	void Recadrer(GameObject go)
	{

		
		Vector3 _localScale = go.transform.localScale;
		Vector3 _localPosition = go.transform.localPosition;

		// Screen height over width, relative to 0.6. At 1920 × 1080 the ratio 0.5625 gives 0.9375:
		// scale is kept and x -7.5 becomes -8. At 1080 × 1920 it gives about 2.96: a scale of 0.2
		// shrinks to about 0.068 and x moves to about -2.53.
		float _value = (float)Screen.height/(float)Screen.width/0.6f;

		
		if((float)Screen.height/(float)Screen.width>0.6f)
		{
			// Starts from this object's scale, but all three components are overwritten below.
			Vector3 _scale = this.transform.localScale;
			_scale.x = _localScale.x / _value;
			_scale.y = _localScale.y / _value;
			_scale.z = _localScale.z / _value;
			go.transform.localScale = _scale;
			
		}
		
		
		// The x position is divided in both cases; y and z are unchanged.
		go.transform.localPosition = new Vector3(_localPosition.x / _value, _localPosition.y, _localPosition.z);


	}

	void InitInstanceComboName()
	{

		goInstanceComboName = Instantiate(goInstanceSuperCombo, Vector3.zero, Quaternion.identity);
		goInstanceComboName.GetComponent<TextMesh>().text=string.Empty;
		goInstanceComboName.transform.parent = GameObject.Find("SCALE").transform;
		
		goInstanceComboName.transform.localPosition = new Vector3(-7.5f ,-2.75f,40);
		
		float _value = 0f;
		_value = 0.5f;
		goInstanceComboName.transform.localScale = new Vector3(_value,_value,_value);

		Recadrer(goInstanceComboName);

		goInstanceComboNameMIBSC = goInstanceComboName.GetComponent<MoveItemScreenByCollider>();
		
	}

	void InstanceComboName(string nameCOmbo , AudioClip audioCombo)
	{
		goInstanceComboName.GetComponent<TextMesh>().text= nameCOmbo;
		goInstanceComboNameMIBSC.ResetAddScoreByComboAndComboName();	
		goInstanceComboNameMIBSC.TextSetChangeColor();
		// Stops whatever the shared Sound source is playing so the combo clip is heard alone.
		_sound.GetAudioSource().Stop();
		_sound.GetAudioSource().PlayOneShot(audioCombo,1.2f);
	}
	

}
