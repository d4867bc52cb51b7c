/*
 * Keeps eight integer game settings in PlayerPrefs, pushes them onto the music, sound, player,
 * story, menu, spaceship and camera-filter objects, and shows each as a TextMesh label on an
 * options panel. Start looks up its collaborators, then calls InitButton, which seeds defaults on
 * first run, loads the values, writes the labels and hides the panel; SetAllOption then applies
 * every value at once. A raycast hit in PressButtonOption calls a ButtonX handler that plays the
 * press effect and schedules a matching ButtonXOutFx 0.3 s later. That callback changes one value,
 * rewrites its label and calls SetAllOption again. Values are written back to PlayerPrefs only on
 * first run and in BackFromOption.
 */
using UnityEngine;
using Firebase.Analytics;


public class Option : MonoBehaviour {

	/// <summary>
	/// Root of the options panel; InitButton shows it while writing labels and hides it again, and
	/// EnableButtonOption toggles it from outside.
	/// </summary>
	public GameObject buttonOption;
	/// <summary>
	/// Setting values as they are saved: musicOn, soundOn and inverseY are 0/1 flags, difficulty is
	/// 0–2, sensibility is 1–5, and modeGamePlay is 0 for accelerometer and 1 for screen pad.
	/// </summary>
	public int musicOn;
	public int soundOn;
	public int inverseY;
	public int difficulty;
	public int sensibility;
	public int modeGamePlay;
	/// <summary>
	/// Index into spaceShips, where 0 shows the "NOTHING" entry; modeScreenFilter is 0–3 and is
	/// handled by EnableScreenFilter.
	/// </summary>
	public int modeViewScreenType;
	public int modeScreenFilter;
	public GameObject buttonMusic;
	public GameObject buttonSound;
	public GameObject buttonInverseY;
	public GameObject buttonDifficulty;
	public GameObject buttonSensibility;
	public GameObject buttonModeGamePlay;
	public GameObject buttonHelperScreenPad;
	public GameObject buttonViewScreenType;
	public GameObject buttonScreenFilter;
	/// <summary>
	/// Indexed by modeViewScreenType, so it must hold at least unLoockedSpacShip + 1 entries, or
	/// EnableSpaceShip throws.
	/// </summary>
	public GameObject[] spaceShips;

	private Sound  sound;
	private Music  music;
	private Player _player;
	private Story  _story;
	private Menu   _menu;
	/// <summary>
	/// Highest spaceship index the cycle in ButtonViewScreenTypeOutFx reaches before it wraps back
	/// to 0.
	/// </summary>
	public int 	unLoockedSpacShip;
	/// <summary>
	/// Last filter index passed to EnableScreenFilter, including values that enable no filter.
	/// </summary>
	public int filterNumber;




	/// <summary>
	/// InitButton and SetAllOption read _story, _menu, _player, sound and music, so these lookups
	/// must run first; a missing tag or name fails here with a null reference.
	/// </summary>
	void Start(){

		music = GameObject.FindGameObjectWithTag ("Music").GetComponent<Music>();
		_story = GameObject.Find ("Story").GetComponent<Story> ();
		sound = GameObject.FindGameObjectWithTag ("Sound").GetComponent<Sound>();
		_player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>();
		_menu=GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
		InitButton();
		SetAllOption();

	}



	void Update () {
		

	}



	/// <summary>
	/// Applies every stored value to its target in one pass, so a button callback can change one
	/// field and call this without tracking which value changed.
	/// </summary>
	void SetAllOption(){

		if(musicOn==0)
		{
			music.GetComponent<Music>().mute=true;
		}
		else
		{
			music.GetComponent<Music>().mute=false;
		}	


		if(soundOn==0)
		{
			sound.EnableSoundMute(true);
		}
		else
		{
			sound.EnableSoundMute(false);
		}	
		

        if(inverseY==0)
        {
            _player.InverseY(false);
        }
        else
        {
            _player.InverseY(true);
        }
        

        if(modeGamePlay==0)
        {
            _player.useGamePadScreen=false;
        }
        else
        {
            _player.useGamePadScreen=true;
        }




        // Difficulty 0, 1 and 2 give 1.5, 1 and 0.5; any other value leaves difficultyTime as it
        // was.
        if(difficulty==0)
        {
            _story.difficultyTime=1.5f;
        }

        if(difficulty==1)
        {
            _story.difficultyTime=1f;
        }
        if(difficulty==2)
        {
            _story.difficultyTime=0.5f;
        }

        // The cube curve gives the result only for values outside 1–5, e.g. 0 gives 0 and 6 gives
        // 216/27 = 8; every value from 1 to 5 is overwritten by the fixed table below it.
        _player.sensibility = Mathf.Pow( (float)sensibility,3f) / 27f;

        // Each level steers more than the one before it.
        if (sensibility==1)
        {
            _player.sensibility = 0.7f;
        }
        if (sensibility == 2)
        {
            _player.sensibility = 1.0f;
        }
        if (sensibility == 3)
        {
            _player.sensibility = 1.5f;
        }

        if (sensibility ==4)
        {
            _player.sensibility = 2.5f;
        }
        if (sensibility == 5)
        {
            _player.sensibility = 4.5f;
        }


        _menu.modeViewScreenType=modeViewScreenType;

		// The spaceship object is found by name on every call, not cached, so the scene object
		// must be named exactly "SpaceShip".
		GameObject.Find("SpaceShip").GetComponent<GestionSpaceShip>().EnableSpaceShip(modeViewScreenType);

		// Turns off all three filters and then turns on the one picked by modeScreenFilter; the
		// returned name is not used here.
		EnableScreenFilter (modeScreenFilter);
	

	}



	/// <summary>
	/// The saved sensibility is never 0 once a save has been made, because it cycles 1–5;
	/// PlayerPrefs.GetInt returns 0 for a missing key, so 0 marks a first run and the defaults are
	/// seeded and saved.
	/// </summary>
	void InitButton(){

		buttonOption.SetActive(true);
		if(PlayerPrefs.GetInt("sensibility")==0)
		{
			musicOn=1;
			soundOn=1;
			inverseY=0;
			difficulty=1;
			_story.difficultyTime=1f;

			// VR mode adds 0.5 to the first-run value of difficultyTime.
			if(_menu.VRmode) {
				_story.difficultyTime=_story.difficultyTime+0.5f;
            }

			sensibility=3;
			modeViewScreenType=1;
			modeScreenFilter=0;
			Save();
		}


		// Runs on every start, so the fields always reflect PlayerPrefs after this line, including
		// the defaults just saved on a first run.
		Load();
		// Each label is paired with an action string sent to MelnoVia; the label text and the
		// action text differ in spacing and must be kept in step by hand.
		if(musicOn==0)
		{
			buttonMusic.transform.GetComponent<TextMesh>().text="MUSIC    OFF";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("MUSIC OFF");
		}
		else
		{
			buttonMusic.transform.GetComponent<TextMesh>().text="MUSIC    ON";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("MUSIC ON");
		}

		
		if(soundOn==0)
		{
			buttonSound.GetComponent<TextMesh>().text="SOUND    OFF";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("SOUND OFF");
		}
		else
		{
			buttonSound.transform.GetComponent<TextMesh>().text="SOUND    ON";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("SOUND ON");
		}	
		

		
		if(inverseY==0)
		{
			buttonInverseY.GetComponent<TextMesh>().text="invert AXE Y    OFF";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("invert AXE Y OFF");
		}
		else
		{
			buttonInverseY.transform.GetComponent<TextMesh>().text="invert AXE Y     ON";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("invert AXE Y ON");
		}	
		

		
		if(difficulty==0)
		{
			buttonDifficulty.transform.GetComponent<TextMesh>().text="DIFFICULTY     EASY";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("DIFFICULTY EASY");
		}
		if(difficulty==1)
		{
			buttonDifficulty.transform.GetComponent<TextMesh>().text="DIFFICULTY     NORMAL";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("DIFFICULTY NORMAL");
		}
		
		if(difficulty==2)
		{
			buttonDifficulty.transform.GetComponent<TextMesh>().text="DIFFICULTY     HARD";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("DIFFICULTY HARD");
		}
		
		buttonSensibility.transform.GetComponent<TextMesh>().text="SENSIBILITY     "+sensibility.ToString();
		GameObject.FindWithTag ("MelnoVia")
            .GetComponent<MelnoVia>().AddAction("SENSIBILITY "+sensibility.ToString());
		

		// VR mode forces accelerometer control after loading; the change reaches PlayerPrefs only
		// on the next Save.
		if(_menu.VRmode)
		{
			modeGamePlay=0;
		}
		
		if(modeGamePlay==0)
		{
			buttonModeGamePlay.transform.GetComponent<TextMesh>().text="CONTROL     ACCELEROMETER";
			buttonHelperScreenPad.SetActive(false);
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("CONTROL ACCELEROMETER");
		}
		if(modeGamePlay==1)
		{
			buttonModeGamePlay.transform.GetComponent<TextMesh>().text="CONTROL     SCREEN";
			buttonHelperScreenPad.SetActive(true);
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("CONTROL SCREEN");
		}
		
		

		// Index 0 activates spaceShips[0] and shows "NOTHING"; any other index must be a valid
		// slot in spaceShips.
		if(modeViewScreenType==0)
		{
			EnableSpaceShip(0);
			buttonViewScreenType.GetComponent<TextMesh>().text="SPACESHIP    NOTHING";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("SPACESHIP NOTHING");
		}
		else
		{
			EnableSpaceShip(modeViewScreenType);
			buttonViewScreenType.GetComponent<TextMesh>().text="SPACESHIP ";
			GameObject.FindWithTag ("MelnoVia")
                .GetComponent<MelnoVia>().AddAction("SPACESHIP "+modeViewScreenType.ToString());
		}


		// After the VR state is logged, the collected MelnoVia actions are followed by
		// JumbOneActionLine.
		GameObject.FindWithTag ("MelnoVia")
            .GetComponent<MelnoVia>().AddAction(_menu.VRmode?"VRMODE ENABLE" : "VRMODE DISABLE");
		GameObject.FindWithTag ("MelnoVia")
            .GetComponent<MelnoVia>().JumbOneActionLine();
		
		
		// The label text comes from the return value of EnableScreenFilter, which also switches
		// the camera filters on or off as a side effect.
		buttonScreenFilter.GetComponent<TextMesh>().text="SCREEN FILTER    "+
		EnableScreenFilter (modeScreenFilter);

		// The panel is hidden once all labels are written; it stays hidden until
		// EnableButtonOption shows it.
		buttonOption.SetActive(false);
	}



	/// <summary>
	/// Writes all eight keys; Load reads the same key names, so a rename in one must be made in the
	/// other.
	/// </summary>
	void Save(){
		PlayerPrefs.SetInt("musicOn",musicOn);
		PlayerPrefs.SetInt("soundOn",soundOn);
		PlayerPrefs.SetInt("inverseY",inverseY);
		PlayerPrefs.SetInt("difficulty",difficulty);
		PlayerPrefs.SetInt("sensibility",sensibility);
		PlayerPrefs.SetInt("modeGamePlay",modeGamePlay);
		PlayerPrefs.SetInt("modeViewScreenType",modeViewScreenType);
		PlayerPrefs.SetInt("modeScreenFilter",modeScreenFilter);
	}



	/// <summary>
	/// Saves first, so the values sent in the Config_option event match what is stored. The
	/// spaeship parameter carries modeViewScreenType.
	/// </summary>
	public void BackFromOption(){

		Save();

        Parameter[] parameters = { 
            new Parameter(Analytics.Paramters.musicOn.ToString(),musicOn), 
            new Parameter(Analytics.Paramters.soundOn.ToString(),soundOn), 
            new Parameter(Analytics.Paramters.inverseY.ToString(),inverseY),
            new Parameter(Analytics.Paramters.difficulty.ToString(),difficulty), 
            new Parameter(Analytics.Paramters.sensibility.ToString(),sensibility), 
            new Parameter(Analytics.Paramters.modeGamePlay.ToString(),modeGamePlay), 
            new Parameter(Analytics.Paramters.spaeship.ToString(),modeViewScreenType),
            new Parameter(Analytics.Paramters.screenFilter.ToString(),modeScreenFilter) };

        Analytics.SetEventAnalytics(Analytics.Event.Config_option, parameters );
	
	}




	/// <summary>
	/// A key that is missing loads as 0, which InitButton relies on to detect a first run through
	/// "sensibility".
	/// </summary>
	void Load(){
		musicOn=PlayerPrefs.GetInt("musicOn");
        soundOn=PlayerPrefs.GetInt("soundOn");
        inverseY=PlayerPrefs.GetInt("inverseY");
        difficulty=PlayerPrefs.GetInt("difficulty");
        sensibility=PlayerPrefs.GetInt("sensibility");
        modeGamePlay=PlayerPrefs.GetInt("modeGamePlay");
        modeViewScreenType=PlayerPrefs.GetInt("modeViewScreenType");
		modeScreenFilter=PlayerPrefs.GetInt("modeScreenFilter");
	}



	public void EnableButtonOption(bool enable)
	{
		buttonOption.SetActive(enable);
	}



	/// <summary>
	/// Deactivates every entry and then activates only the given index, so exactly one spaceship
	/// object stays active; an index outside the array throws after all of them have been switched
	/// off.
	/// </summary>
	void EnableSpaceShip(int _item){


		for (int i = 0; i < spaceShips.Length; i++) {
			spaceShips[i].SetActive(false);
		}

		spaceShips[_item].SetActive(true);
	}


	/// <summary>
	/// Clears the Crosshatch, Manga4 and Toon filters on the single camera, or on both TL and TR
	/// cameras in VR mode, and then enables one filter for values 1–3. Any other value, including
	/// 0, leaves all three off and returns "NOTHING". Example: 2 enables Manga4 on the active
	/// camera set and returns "Manga".
	/// </summary>
	string EnableScreenFilter(int _filter){

		if (!_menu.VRmode) {
			_player.transCam.GetComponent<
				CameraFilterPack_Drawing_Crosshatch> ().enabled = false;
			_player.transCam.GetComponent<
				CameraFilterPack_Drawing_Manga4> ().enabled = false;
			_player.transCam.GetComponent<
				CameraFilterPack_Drawing_Toon> ().enabled = false;
		} else {

			_player.transCam.GetComponent<ControlCamsVR>().TL.gameObject.GetComponent<
				CameraFilterPack_Drawing_Crosshatch> ().enabled = false;
			_player.transCam.GetComponent<ControlCamsVR>().TL.gameObject.GetComponent<
				CameraFilterPack_Drawing_Manga4> ().enabled = false;
			_player.transCam.GetComponent<ControlCamsVR>().TL.gameObject.GetComponent<
				CameraFilterPack_Drawing_Toon> ().enabled = false;

			_player.transCam.GetComponent<ControlCamsVR>().TR.gameObject.GetComponent<
				CameraFilterPack_Drawing_Crosshatch> ().enabled = false;
			_player.transCam.GetComponent<ControlCamsVR>().TR.gameObject.GetComponent<
				CameraFilterPack_Drawing_Manga4> ().enabled = false;
			_player.transCam.GetComponent<ControlCamsVR>().TR.gameObject.GetComponent<
				CameraFilterPack_Drawing_Toon> ().enabled = false;
		}

		// Set before the branches, so even an out-of-range filter index is recorded.
		filterNumber = _filter;

		if (_filter == 1) {

			if (!_menu.VRmode) {
				_player.transCam.GetComponent<
					CameraFilterPack_Drawing_Crosshatch> ().enabled = true;
			} else {
				_player.transCam.GetComponent<ControlCamsVR> ().TL.gameObject.GetComponent<
					CameraFilterPack_Drawing_Crosshatch> ().enabled = true;
				_player.transCam.GetComponent<ControlCamsVR> ().TR.gameObject.GetComponent<
					CameraFilterPack_Drawing_Crosshatch> ().enabled = true;
			}

			
			return "Crosshatch";
		}


		if (_filter == 2) {

			if (!_menu.VRmode) {
				_player.transCam.GetComponent<
					CameraFilterPack_Drawing_Manga4> ().enabled = true;
			} else {
				_player.transCam.GetComponent<ControlCamsVR> ().TL.gameObject.GetComponent<
					CameraFilterPack_Drawing_Manga4> ().enabled = true;
				_player.transCam.GetComponent<ControlCamsVR> ().TR.gameObject.GetComponent<
					CameraFilterPack_Drawing_Manga4> ().enabled = true;
			}


			return "Manga";
		}


		if (_filter == 3) {

			if (!_menu.VRmode) {
				_player.transCam.GetComponent<
					CameraFilterPack_Drawing_Toon> ().enabled = true;
			} else {
				_player.transCam.GetComponent<ControlCamsVR> ().TL.gameObject.GetComponent<
					CameraFilterPack_Drawing_Toon> ().enabled = true;
				_player.transCam.GetComponent<ControlCamsVR> ().TR.gameObject.GetComponent<
					CameraFilterPack_Drawing_Toon> ().enabled = true;
			}


			
			return "Toon";
		}

		return "NOTHING";

	}

	/// <summary>
	/// This handler and every other ButtonX handler follow the same pattern. isPressButton stays
	/// true until the OutFx callback clears it, which blocks PressButtonOption in the meantime. The
	/// value changes only after the 0.3 s delay.
	/// </summary>
	public void ButtonScreenFilter(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		// Invoke finds the callback by its string name, so renaming ButtonScreenFilterOutFx
		// without changing this string makes the callback never run.
		Invoke("ButtonScreenFilterOutFx",0.3f);
		sound.SoundButton();

        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_screen_filter );
    }

	/// <summary>
	/// Cycles 0→1→2→3→0. Both branches do the same work and differ only in label spacing; the
	/// button's "new" marker is then cleared.
	/// </summary>
	void ButtonScreenFilterOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		modeScreenFilter++;
		if(modeScreenFilter>3) {
			modeScreenFilter=0;
			buttonScreenFilter.GetComponent<TextMesh>().text="SCREEN FILTER    "+
			EnableScreenFilter (modeScreenFilter);
		  SetAllOption();
		} else {
			buttonScreenFilter.GetComponent<TextMesh>().text="SCREEN FILTER     "+
			EnableScreenFilter (modeScreenFilter);
		  SetAllOption();
		}

        GameObject
        .Find("NewButtonScreenFilter")
        .GetComponent<NewItem>()
        .NewItemChecked();

	}



	public void ButtonViewScreenType(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonViewScreenTypeOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_ViewScreenType );
    }

	/// <summary>
	/// Cycles from 0 up to unLoockedSpacShip and back, e.g. with 2 unlocked: 0→1→2→0. The label
	/// shows only "SPACESHIP" while the number goes to MelnoVia.
	/// </summary>
	void ButtonViewScreenTypeOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		modeViewScreenType++;
		if(modeViewScreenType>unLoockedSpacShip) {
			modeViewScreenType=0;
			EnableSpaceShip(0);
			buttonViewScreenType.GetComponent<TextMesh>().text="SPACESHIP    NOTHING";
		  SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("SPACESHIP NOTHING");
		} else {
			EnableSpaceShip(modeViewScreenType);
			buttonViewScreenType.GetComponent<TextMesh>().text="SPACESHIP";
		  SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("SPACESHIP "+modeViewScreenType.ToString());
		}

	}


	public void ButtonMusic(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonMusicOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_music );
    }

	/// <summary>
	/// Any value other than 1, not only 0, switches music on; SetAllOption then mutes or unmutes
	/// the Music component.
	/// </summary>
	void ButtonMusicOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		if(musicOn==1){
			musicOn=0;
			buttonMusic.GetComponent<TextMesh>().text="MUSIC    OFF";
			SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("MUSIC OFF");
		} else {
			musicOn=1;
			buttonMusic.GetComponent<TextMesh>().text="MUSIC    ON";
			SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("MUSIC ON");
		}
	}



	
	/// <summary>
	/// Unlike the other handlers, this one sends its MelnoVia action at press time, and its
	/// callback changes no stored setting.
	/// </summary>
	public void ButtonHelperScreenPad(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonHelperScreenPadOutFx",0.3f);
		sound.SoundButton();
		 
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_HelperScreenPad );
		GameObject.FindWithTag ("MelnoVia")
            .GetComponent<MelnoVia>().AddAction("ButtonHelperScreenPad");
	}

	/// <summary>
	/// Only asks the menu to show the screen-pad helper; nothing is saved or reapplied.
	/// </summary>
	void ButtonHelperScreenPadOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;
	
		_menu.EnableHelperScreenPad();


	}


	public void ButtonSound(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonSoundOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_sound );
    }

	/// <summary>
	/// Like the music toggle, any value other than 1 becomes 1; SetAllOption forwards the result
	/// through EnableSoundMute.
	/// </summary>
	void ButtonSoundOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;


		if(soundOn==1){
			soundOn=0;
			buttonSound.GetComponent<TextMesh>().text="SOUND    OFF";
			SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("SOUND OFF");
		} else {
			soundOn=1;
			buttonSound.GetComponent<TextMesh>().text="SOUND    ON";
			SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("SOUND ON");
		}


	}



	public void ButtonInverseY(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonInverseYOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_inverse_Axe );
    }

	/// <summary>
	/// Toggles between 0 and 1; SetAllOption passes 1 as true to Player.InverseY.
	/// </summary>
	void ButtonInverseYOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		if(inverseY==1){
			inverseY=0;
			buttonInverseY.GetComponent<TextMesh>().text="invert AXE Y    OFF";
			SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("invert AXE Y OFF");
		} else {
			inverseY=1;
			buttonInverseY.GetComponent<TextMesh>().text="invert AXE Y    ON";
			SetAllOption();
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("invert AXE Y ON");
		}


	}


	public void ButtonDifficulty(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonDifficultyOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_difficulty );
    }

	/// <summary>
	/// Cycles 0→1→2→0 and rewrites the label with EASY, NORMAL or HARD. MelnoVia receives the
	/// number, not the word used in InitButton.
	/// </summary>
	void ButtonDifficultyOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		if(difficulty<2) {
			difficulty++;
		} else
		{
			difficulty=0;
		}
		
		if(difficulty==0)
		{
			buttonDifficulty.transform.GetComponent<TextMesh>().text="DIFFICULTY     EASY";
		}
		if(difficulty==1)
		{
			buttonDifficulty.transform.GetComponent<TextMesh>().text="DIFFICULTY     NORMAL";
		}
		
		
		if(difficulty==2)
		{
			buttonDifficulty.transform.GetComponent<TextMesh>().text="DIFFICULTY     HARD";
		}
		SetAllOption();
		GameObject.FindWithTag ("MelnoVia")
        .GetComponent<MelnoVia>().AddAction("DIFFICULTY "+difficulty.ToString());

		Debug.Log("ButtonDifficultyOutFx");

	}



	public void ButtonSensibility(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonSensibilityOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_sensiblity );
    }

	/// <summary>
	/// Cycles 1–5 and wraps 5→1, so 0 is never produced here. Example: from 3 the value becomes 4,
	/// and SetAllOption sets the player sensibility to 2.5, which the debug line prints.
	/// </summary>
	void ButtonSensibilityOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		if(sensibility<5) {
			sensibility++;
		} else
		{
			sensibility=1;
		}

		buttonSensibility.transform.GetComponent<TextMesh>().text="SENSIBILITY     "+sensibility.ToString();

		
		SetAllOption();

		Debug.Log("ButtonSensibilityOutFx :"+_player.sensibility.ToString());
		GameObject.FindWithTag ("MelnoVia")
        .GetComponent<MelnoVia>().AddAction("SENSIBILITY "+sensibility.ToString());
	}


	public void ButtonModeGamePlay(Transform mesh) {
		_menu.isPressButton = true;
		_menu.DesableChangeColorButtonPress();
		_menu.SetButtonFx(mesh.GetComponent<TextMesh>(),0.05f);
		_menu.EnableChangeColorButtonPress();
		Invoke("ButtonModeGamePlayOutFx",0.3f);
		sound.SoundButton();
        Analytics.SetEventAnalytics(Analytics.Event.Button_oprion_control );

    }

	/// <summary>
	/// Any nonzero value becomes 0, so the value stays 0 or 1. The screen-pad helper button is
	/// shown only in screen control.
	/// </summary>
	void ButtonModeGamePlayOutFx(){
		_menu.DesableFxButton();
		_menu.isPressButton = false;

		if(modeGamePlay==0) {
			modeGamePlay=1;
		} else
		{
			modeGamePlay=0;
		}
		
		if(modeGamePlay==0)
		{
			buttonModeGamePlay.transform.GetComponent<TextMesh>().text="CONTROL     ACCELEROMETER";
			buttonHelperScreenPad.SetActive(false);
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("CONTROL ACCELEROMETER");
		}
		if(modeGamePlay==1)
		{
			buttonModeGamePlay.transform.GetComponent<TextMesh>().text="CONTROL     SCREEN";
			buttonHelperScreenPad.SetActive(true);
			GameObject.FindWithTag ("MelnoVia").GetComponent<MelnoVia>().AddAction("CONTROL SCREEN");
		}
		
		
		
		
		SetAllOption();

		Debug.Log("ButtonModeGamePlayOutFx");

	}







	/// <summary>
	/// Does nothing while a press is pending or when InputBoutonsDown is false. Otherwise it casts
	/// the menu camera ray and dispatches by the hit object's name, so scene object names must
	/// match these strings exactly. Because the names are distinct, at most one handler runs per
	/// hit.
	/// </summary>
	public void PressButtonOption() {
		
		if (!_menu.isPressButton) {
			if (_menu.InputBoutonsDown ()) {
				RaycastHit hit;
				Ray ray = _menu.GetRayCamera ();

				if (Physics.Raycast (ray, out hit)) {
					Debug.Log (hit.transform.name);
					if(hit.transform.name=="ButtonMusic") {

						ButtonMusic(hit.transform);
					}

					
						if(hit.transform.name=="ButtonSound") {
						
						ButtonSound(hit.transform);
					}
					

					
						if(hit.transform.name=="ButtonInverseAxeY") {
						
						ButtonInverseY(hit.transform);
					}
					

						
						if(hit.transform.name=="ButtonDifficulty") {
						
						ButtonDifficulty(hit.transform);
					}
					
				
						
						if(hit.transform.name=="ButtonSensibility") {
							
							ButtonSensibility(hit.transform);
					}
					
				
						
						if(hit.transform.name=="ButtonModeGamePlay") {
							
							ButtonModeGamePlay(hit.transform);
					}
					

						
						if(hit.transform.name=="ButtonHelperScreenPad") {
							
							ButtonHelperScreenPad(hit.transform);
					}
					


						if(hit.transform.name=="ButtonViewScreenType") {
							
							ButtonViewScreenType(hit.transform);
					}


						if(hit.transform.name=="ButtonScreenFilter") {
							
							ButtonScreenFilter(hit.transform);
						}
				
				}
				
			}
		}
	}



}
