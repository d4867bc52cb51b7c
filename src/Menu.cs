using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {


	public enum StateGame
	{	
		menu,
		end,
		game,
		Score,
		option,
		about,
		mp3,
		googleServices,
		tutoSelecMusic
	}

    public GameObject cursorDirection;
	public GameObject spaceShip;
	// Fade texture in front of camera when level complete for visual appeal
	public Material matFade;
	// Placeholder for fade state
	private int stateFade;
	// Fade state transparency value
	private float alphaFade = 1F;
	// minimum set of level variables

	private Story _story;
	// Referrer to Score script component
	private Score _score;
	// Referrer to option script component
	private Option _option;

	private MelnoVia melnoVia;

	private PlaylistMusic _playlistMusic;
	// Placeholder for referrer to script that manages which game state we are in
	public StateGame _stateGame;
	// Placeholder for referrer to script that manages the previous game state we were in before the current one
	public StateGame _stateGamePrevious;
	// Array of references to GameObjects that manage our menu logo, start button, and level select button
	public GameObject[] buttonMenuP;
	//camera now 3D reste a code access to camera 2D
	private Camera cameraMenu2D;

	// Array of references to GameObjects that manage our end game level menu, restart, return to main menu, and continue
	public GameObject[] buttonMenuEnd;
	// Array of references to Vector3 that get init scale of buttonMenuEnd
	public Vector3[] buttonMenuEndScaleInit;
	// Referrer to script that manages our level selection back button
	public GameObject buttonBack;
	// Referrer to script that manages our exit button
	public GameObject buttonExit;
	// Referrer to script that deals with the player's spaceship and all it's elements.
	private Player _player;

	// Reference to the 2D menu camera
	public GameObject cam2D;


	public float timeChangeColorText=1f;


	public bool isPressButton=false;
	// Referrer to script that deals with song transition and visibility between levels
	private Music music;
	// Referrer to script that deals with song transition and visibility between levels
	private DowloadLocalMusic dlm;
	// Referrer to script that deals with song transition and visibility between levels
	private Sound sound;

	public int numberButtonSelect=0;

	public float frequenceFx = 0.1f;
	private Vector3 posInitButtonFx;
	public Color colorInitButtonFx;
	public GameObject textAbout;
	public GameObject buttonAbtout;
	public GameObject buttonMp3;
	public GameObject buttonResauxSociaux;
	public GameObject buttonGoogleServices;
	public GameObject buttonLearderboard;
	public GameObject buttonAcheivement;
	public GameObject buttonVersionPro;
	public GameObject buttonVersionProInGame;
	public GameObject buttonVRModeIO;
	public GameObject HelperScreenPad;
	public GameObject separatorGame;
	public GameObject ColliderPlayer;
	public GameObject backGroundMenu;
	public GameObject backGroundBlack;
	public GameObject backGroundBlackMenu;


	// Referrer to script that manages the bar visualization life on top, this script is like android game music link.
	private ProgressBarLife _progressBarlife;
	// Referrer to script that manages the buy life after death
	private LifeAfterDeath _lifeAfterDeath;

	//tuto select music
	public GameObject tutoSelectMusic;
	public int stateTutoMusicSelectShowing=0;

	public GameObject keyBoard;
	public TextMesh nameText;

	// Referrer to script that instanciates asteroids
	private InstanciateAsteroid _instance;
	//for put score save in list only once.
	private bool isCompted=false;

	public GameObject buttonPause;
	//ref to GO pad mesh to change color at pause
	public GameObject GoPadMesh;

	private TextMesh colorPressButtonTemporaire=null;

	private bool appRunInBackground=false;
	//variable to store time scale when  enter into app in background
	private float timeBeforeAppRunBack=1;

	public int numbOfRestart;

	//Gameobject contain particles

	public GameObject GoParticle;

	public bool VRmode=false;
	public bool VRPressed=false;

	public Material SkyboxmenuVR;
	public int modeViewScreenType=0;

	private	int spaceKeyCount=0;
	private MonoBehaviour goFade;

	private string functionFade;
	// Use this for initialization
	void Start () {



		// Exactly three end buttons are assumed: restart, menu and continue. With fewer, the array
		// lookups below throw.
		buttonMenuEndScaleInit = new Vector3[buttonMenuEnd.Length];
		buttonMenuEndScaleInit[0]=buttonMenuEnd[0].transform.localScale;
		buttonMenuEndScaleInit[1]=buttonMenuEnd[1].transform.localScale;
		buttonMenuEndScaleInit[2]=buttonMenuEnd[2].transform.localScale;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// init fund clic button
		isPressButton =false;
		// Instantiate our music referrer to persistent gameobject "Music".
		music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
		// Instantiate our Sound referrer to persistent gameobject "Sound" which manages sound effects.
		sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
		// Instantiate our player referrer to persistent gameobject "Player" which manages spaceship parameters.
		_player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		// Instantiate our 2Dcamera referrer to persistent gameobject "Camera2D" which contains all 2D elements that we want to overlay our scene with
		cameraMenu2D = GameObject.FindGameObjectWithTag("CameraMenu2D").GetComponent<Camera>();
		// Instantiate our score manager to persistent gameobject "Score" which manages our overall score.
		_score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
		// Get reference to option game object
		_option = GameObject.FindGameObjectWithTag("Option").GetComponent<Option>();
		// Instantiate our score manager to persistent gameobject "Statistic".
		melnoVia = GameObject.FindGameObjectWithTag("MelnoVia").GetComponent<MelnoVia>();
		// Instantiate our  manager to persistent gameobject "DownloadMusic".
		dlm = GameObject.Find ("DownloadMusic").GetComponent<DowloadLocalMusic>();
		// Instantiate our downloader manager to persistent gameobject "Health".
		_progressBarlife = GameObject.FindGameObjectWithTag("Health").GetComponent<ProgressBarLife>();
		// Instantiate our Controler to use buy life manager to persistent gameobject "Health".
		_lifeAfterDeath = GameObject.FindGameObjectWithTag("Health").GetComponent<LifeAfterDeath>();

		_playlistMusic= GameObject.Find ("PlayListMusic").GetComponent<PlaylistMusic>();

		isCompted = false;


		// put cam ref
		_instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
			
		// Initial game start setup for our level select screen elements to be turned from false to true when we load Level_1
		_stateGamePrevious = _stateGame;
		// The previous state is recorded before it is replaced, which keeps the back-button
		// routing consistent from the first screen.
		_stateGame = StateGame.menu;
		// Set fade state to zero to indicate no fading
		stateFade = 0;
		_story= GameObject.Find ("Story").GetComponent<Story>();

		//hide name text
		nameText.gameObject.SetActive (false);
		//disable button back
		EnableButtonEnd(false);
		// desable student Card Pass
		buttonVersionProInGame.SetActive (false);
		//hide keybroad
		keyBoard.SetActive (false);
		//Enable button menu
		this.EnableButtonMenuP(true);
		//disable button back
		this.EnableButtonBack(false);

		//disable button back
		this.EnableButtonPasue(false);

		//desable tuto music

		tutoSelectMusic.SetActive (false);

		//desable en content de test description pour voir les modifs des interfaces
		_score.scoreFinalText.gameObject.SetActive (false);
		_score.maxCombosText.gameObject.SetActive (false);
		_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive(false);

		//dsable help button
		HelperScreenPad.SetActive(false);
		//active change color Menu
		EnableChangeColorMenuText();



		// FadeOffDisplay called to fade in our level conpletion.
		alphaFade = 1.0f;
		// The display starts black (alpha 1) and fades in. With goFade still null, no transition
		// method is invoked.
		StartCoroutine(FadeOffDisplay());




		// numbers select button in keyboard
		numberButtonSelect=0;

		//desable frame rate play
		appRunInBackground = false;
		// desable Text about
		textAbout.gameObject.SetActive (false);



		//enable backGroundBlackMenu
		backGroundBlack.SetActive (false);
		backGroundBlackMenu.SetActive (true);


		//deasable camera

		_instance.cam.enabled=false;
		if (VRmode) {
			_instance.cam2.enabled=false;
		}

		//referent read music Menu
		dlm = GameObject.Find ("DownloadMusic").GetComponent<DowloadLocalMusic>();

		//show up A 2 second after starting App
		Invoke ("ShowTutoSelectMusic", 2);



		//load number of restart
		LoadTutoSelectMusicShowing();
		LoadNumberRestart();

		// VR Mode
		VRPressed=false;

	}
			
	//access text to change color
	public TextMesh GetColorPressButtonTemporaire(){
		return colorPressButtonTemporaire;
	}
	//access initial color to change color when updating
	public Color GetColorInitButtonFx(){
		return colorInitButtonFx;
	}
	//set init color
	public void SetColorInitButtonFx(Color _color){
		colorInitButtonFx = _color;
	}
	//access ititiale position to instaniate effect
	public Vector3 GetPosInitButtonFx(){
		return posInitButtonFx;
	}
	//script avec the story argument
	public Story GetStory(){
		return _story;
	}
	//state play or menu
	public int GetStateGame()
	{
		if(_stateGame ==StateGame.game)
		{
			return 1;
		}else
		{
			return 0;
		}
	}
	//older state
	public int GetStateGamePrevious()
	{
		if(_stateGamePrevious == StateGame.game)
		{
			return 1;
		}else
		{
			return 0;
		}
	}


	//enabled filter blur
	public void EnabledFilterBlur(bool value){

		_instance.cam.GetComponent<CameraFilterPack_Blur_Radial_Fast> ().enabled=value;
		if (VRmode) {
			_instance.cam2.GetComponent<CameraFilterPack_Blur_Radial_Fast> ().enabled=value;
		}
		ManagerBrightContrastSaturation.EnableSuperSpeedBrightness (value);
	}
	//save one time ist load scene good quality explanation music playlist on left menu
	private void SaveTutoSelectMusicShowing(){
		PlayerPrefs.SetInt ("stateTutoMusicSelectShowing",stateTutoMusicSelectShowing);

	}

	//load
	private void LoadTutoSelectMusicShowing(){
		stateTutoMusicSelectShowing=PlayerPrefs.GetInt ("stateTutoMusicSelectShowing");

	}
	//save number of restart when die

	private void SaveNumberRestart(){
		PlayerPrefs.SetInt ("numbOfRestart",numbOfRestart);

	}

	//load

	private void LoadNumberRestart(){
		numbOfRestart=PlayerPrefs.GetInt ("numbOfRestart");

	}
	public void RestetNumbRestart(){
		numbOfRestart = 0;
	}

	//state vr
	public void	SetVRPressed(bool value){
		VRPressed=value;
	}
		
	//if vr or inputbutton down
	public bool InputBoutonsDown(){

		// The && binds tighter than the ||, so this reads (mouse down and not VR) or VRPressed.
		// VRPressed alone counts as a press in either mode, and it stays true until
		// DesableChangeColorButtonPress clears it.
		if (Input.GetMouseButtonDown (0) && !VRmode||VRPressed ) {
			return true;
		} else {
			return false;
		}

	}
	//if input button up
	public bool InputBoutonsUp(){
		// This is the same precedence as the down check: VRPressed also counts as a release. So
		// while VRPressed is set, down and up are both true in the same frame.
		if (Input.GetMouseButtonUp (0) && !VRmode||VRPressed) {
			return true;
		} else {
			return false;
		}
	}
	//access ray of camera to gui input
	public Ray GetRayCamera(){
		if (!VRmode) {
			return cameraMenu2D.ScreenPointToRay (Input.mousePosition);
		} else {
			return GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR>().GetRayCamera ();
		}
			
	}
	//access ray of camera to gui input
	public Ray GetRayCameraPlaylist(){
		if (!VRmode) {
			return _playlistMusic.camPlaylist.GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
		} else {
			return GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR>().GetRayCamera ();
		}
	}

	//show tuto string button music and load song in list music parameter
	private void ShowTutoSelectMusic(){
		// This only takes over an idle main menu. If a button was pressed within the first two
		// seconds, the tutorial is skipped for this session and the flag is not saved.
		if (!isPressButton && _stateGame == StateGame.menu && stateTutoMusicSelectShowing == 0) {
			tutoSelectMusic.SetActive (true);
			_stateGamePrevious = _stateGame;
			_stateGame = StateGame.tutoSelecMusic;
			DesableChangeColorButtonPress ();
			EnableButtonBack (true);
			// Moves the music button to z 4. ButtonMp3OutFx moves it to z 10 later.
			buttonMp3.transform.localPosition=new Vector3 (buttonMp3.transform.localPosition.x,buttonMp3.transform.localPosition.y,4f);

			sound.SoundButton ();

			stateTutoMusicSelectShowing =1;
			SaveTutoSelectMusicShowing ();

		}

	}

	//activaté in start if projet use 2d cam
	private void InitSCaleScreen(){
		
		// The x scale is linear in the aspect ratio. Example: 16:9 portrait gives 1.778, so x is
		// -2.22*1.778+2.33 ≈ -1.62.
		Debug.Log ("(Screen.height/Screen.width) "+(float)Screen.height/(float)Screen.width);
		Vector3 scale = cam2D.transform.localScale;
		scale.x = -2.22f*((float)Screen.height/(float)Screen.width)+2.33f;
		scale.y = 1f;
		scale.z = 1f;
		cam2D.transform.localScale = scale;
	}


	// Stop changing color of text on menus
	public void DesableChangeColorMenuText() {
		backGroundMenu.SetActive(false);
	}


	// Start changing color of text on menus
	private void EnableChangeColorMenuText() {
		backGroundMenu.SetActive(true);	
	}






	/// <summary>
	/// Alternates the glow blur between 8 and 20 iterations. Any value other than 8 is set to 8.
	/// </summary>
	private void EnableChangeColorMenuButton() {
		if(cam2D.GetComponent<GlowEffect> ().blurIterations == 8){
			cam2D.GetComponent<GlowEffect>().blurIterations = 20;
		}else{
			cam2D.GetComponent<GlowEffect>().blurIterations = 8;
		}
	}

	// Start blinking colors between every half second 
	public void EnableChangeColorButtonPress() {

		// Needs a target set first by SetButtonFx: colorPressButtonTemporaire is dereferenced
		// without a null check. Each call flips red and yellow, jitters the text up to 0.5 units
		// around its first position and schedules itself again after frequenceFx.
		if(colorPressButtonTemporaire.color.Equals(Color.red))
		{
			colorPressButtonTemporaire.color = Color.yellow;

		}else
		{
			colorPressButtonTemporaire.color = Color.red;
		}




		float randomx =Random.Range(posInitButtonFx.x-0.5f, posInitButtonFx.x+0.5f);
		float randomy =Random.Range( posInitButtonFx.y-0.5f, posInitButtonFx.y+0.5f);

		colorPressButtonTemporaire.transform.localPosition =new Vector3(randomx,randomy,posInitButtonFx.z );


		Invoke ("EnableChangeColorButtonPress", frequenceFx);
	}


	// Start blinking colors between every half second 
	public void EnableChangeColorButtonPressStart() {


		// Unlike EnableChangeColorButtonPress, this loop checks for null and stops by itself once
		// DesableChangeColorButtonPress has cleared the target.
		if(colorPressButtonTemporaire !=null)
		{
			if(colorPressButtonTemporaire.color.Equals(Color.red))
			{
				colorPressButtonTemporaire.color = Color.yellow;

			}else
			{
				colorPressButtonTemporaire.color = Color.red;
			}



			Invoke ("EnableChangeColorButtonPressStart", frequenceFx);
		}


	}


	// Start blinking colors between every half second  but in sklect mode must be seel
	public void DesableChangeColorButtonToSelect() {

		if (IsInvoking ("EnableChangeColorButtonPress")) {
			CancelInvoke ("EnableChangeColorButtonPress");
		}
		if (IsInvoking ("EnableChangeColorButtonPressStart")) {
			CancelInvoke ("EnableChangeColorButtonPressStart");
		}
		if(colorPressButtonTemporaire !=null)
		{
			colorPressButtonTemporaire.color = Color.red;
			colorPressButtonTemporaire.transform.localPosition = new Vector3 (posInitButtonFx.x,posInitButtonFx.y,posInitButtonFx.z);
		}
	}

//	produce fx in numbutton menu or end
	public void SetButtonFx(TextMesh _mesh,float _frequence){

		// The position and colour are captured here, so the disable methods can put the text back
		// exactly. Calling this again while an effect is running would capture the jittered
		// position.
		colorPressButtonTemporaire = _mesh;
		frequenceFx = _frequence;
		posInitButtonFx = _mesh.transform.localPosition;
		colorInitButtonFx = _mesh.color;
	}



	// Stop blinking colors between every half second 
	public void DesableChangeColorButtonPress() {

		// Restores the captured colour and position, then drops the reference. That ends the
		// self-scheduling loop of EnableChangeColorButtonPressStart on its next check.
		if(colorPressButtonTemporaire !=null)
		{
			colorPressButtonTemporaire.color = colorInitButtonFx;
			colorPressButtonTemporaire.transform.localPosition = new Vector3 (posInitButtonFx.x,posInitButtonFx.y,posInitButtonFx.z);
			colorPressButtonTemporaire = null;
		}

		if (IsInvoking ("EnableChangeColorButtonPress")) {
			CancelInvoke ("EnableChangeColorButtonPress");

		}
		if (IsInvoking ("RepeatFxButtonSelect")) {
			CancelInvoke ("RepeatFxButtonSelect");
		}
		VRPressed = false;
	}

		

	

	private void StartGameButtonStart(){

		FadeOn(this, "Start_Game");

	}
		
	/// <summary>
	/// The fade is started half a second after the press, so the button effect is seen.
	/// isPressButton blocks further menu presses until Start_Game clears it.
	/// </summary>
	private void ButtonPlay(){

		DesableChangeColorButtonPress ();
		SetButtonFx (buttonMenuP[0].GetComponent<TextMesh>(), .1f);
		EnableChangeColorButtonPressStart ();
		Debug.Log("press");

		Invoke ("StartGameButtonStart", .5f);

		isPressButton = true;
		sound.SoundButtonStart ();
		numberButtonSelect = 0;
		//sent  info
		if (VRmode) {
			Analytics.SetEventAnalytics (Analytics.Event.Button_start_VR);
		} else {
			Analytics.SetEventAnalytics (Analytics.Event.Button_start);
		}

		melnoVia.AddAction ("ButtonPlay");
	}
		

	/// <summary>
	/// Every button handler follows the same pattern: set isPressButton, start the flashing effect,
	/// and do the real work in the matching OutFx method after 0.3 s. OutFx must clear
	/// isPressButton, or menu input stays blocked.
	/// </summary>
	private void ButtonScore(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonScoreOutFx", .3f);
		sound.SoundButton ();
		Analytics.SetEventAnalytics (Analytics.Event.Button_score);

//		sent  info
		melnoVia.AddAction ("ButtonScore");
	}

	private void ButtonScoreOutFx(){
		Debug.Log("press");
		DesableFxButton ();
		DesableChangeColorButtonPress ();
		EnableButtonBack(true);
		_stateGamePrevious = _stateGame;
		_stateGame = StateGame.Score;
		_score.OrderScoreIndex ();
		_score.DisplayScore ();
		this.EnableButtonMenuP(false);
		//for keyboard
		numberButtonSelect = 0;
		isPressButton = false;
	}

	private void ButtonBackInGameEnd(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = true;
		Invoke ("ButtonBackInGameEndOutFx", .3f);
		sound.SoundButton ();
	}


	/// <summary>
	/// When the pad helper is open, back only closes it and leaves the state unchanged.
	/// </summary>
	private void ButtonBackInGameEndOutFx(){
		DesableFxButton ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = false;
		//disable if HelperScreenPad
		if (!HelperScreenPad.activeInHierarchy) {
			EnableButtonBack (false);
			buttonMp3.SetActive (true);
			_score.scoreFinalText.gameObject.SetActive (true);
			_score.maxCombosText.gameObject.SetActive (true);
			_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive(true);
			EnableButtonEnd (true);
			dlm.EnableListMusicByMenu (false);
			tutoSelectMusic.SetActive (false);
			//for keyboard
			numberButtonSelect = 0;
			if (_stateGame == StateGame.option)
				_option.BackFromOption ();
			_stateGamePrevious = _stateGame;
			_stateGame = StateGame.end;	
		} else {
			HelperScreenPad.SetActive (false);

		}
		isPressButton = false;
		Debug.Log("press ButtonBackInMenuOutFx");
	}

	private void ButtonBackInMenu(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = true;
		Invoke ("ButtonBackInMenuOutFx", .3f);
		sound.SoundButton ();
//		sent  info
		melnoVia.AddAction ("ButtonBackInMenu");
	}

	private void ButtonBackInMenuOutFx(){
		DesableFxButton ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = false;
		//disable if HelperScreenPad
		if (!HelperScreenPad.activeInHierarchy) {
			EnableButtonBack (false);
			_option.EnableButtonOption (false);
			_score.DesableTexxtScore ();
			this.EnableButtonMenuP(true);
			textAbout.gameObject.SetActive (false);
			buttonAbtout.SetActive (true);
			buttonMp3.SetActive (true);

			buttonVRModeIO.SetActive (true);
			buttonResauxSociaux.SetActive (true);
			separatorGame.SetActive (true);
			dlm.EnableListMusicByMenu (false);
			tutoSelectMusic.SetActive (false);
			//for keyboard
			numberButtonSelect = 0;
			if (_stateGame == StateGame.option)
				_option.BackFromOption ();
			_stateGamePrevious = _stateGame;
			_stateGame = StateGame.menu;	
		} else {
			HelperScreenPad.SetActive (false);

		}
			isPressButton = false;
		Debug.Log("press ButtonBackInMenuOutFx");
	}



	private void ButtonOption(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonOptionOuFx", .3f);
		sound.SoundButton ();
		Analytics.SetEventAnalytics (Analytics.Event.Button_optioon);

//		sent  info
		melnoVia.AddAction ("ButtonOption");
	}

	private void ButtonOptionOuFx(){
		DesableFxButton ();
		Debug.Log("press");
		DesableChangeColorButtonPress ();
		this.EnableButtonMenuP(false);
		EnableButtonBack(true);

		_option.EnableButtonOption(true);

		// The switch to the option state is delayed by 0.2 s, so the same press is not read again
		// by the option input in Update.
		Invoke ("changeStateToOption", .2f);
		//for keyboard
		numberButtonSelect = 0;
		isPressButton = false;
	}

	private void ButtonExit()
	{
		Debug.Log("exit");
		Application.Quit();

	}
	//about button shows the about text

	private void ButtonAbout(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonAboutOutFx", .3f);
		sound.SoundButton ();
		Analytics.SetEventAnalytics (Analytics.Event.Button_about);

//		sent  info
		melnoVia.AddAction ("ButtonAbout");

	}
	//apelle by button about
	private void ButtonAboutOutFx(){
		DesableFxButton ();
		Debug.Log("ButtonAbout");

		DesableChangeColorButtonPress ();
		this.EnableButtonMenuP(false);
		EnableButtonBack(true);
		textAbout.gameObject.SetActive (true);
		textAbout.GetComponent<GestionAbout>().InitAllAbout();
		buttonAbtout.SetActive (false);
		buttonMp3.SetActive (false);

		buttonVRModeIO.SetActive (false);
		buttonResauxSociaux.SetActive (false);

		_stateGamePrevious=_stateGame;
		_stateGame = StateGame.about;

		//for keyboard
		numberButtonSelect = 0;
		isPressButton = false;
	}

	private void ButtonVRMode(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonVRModeOutFx", .3f);
		sound.SoundButton ();
		if (mesh.transform.name=="ButtonVRMode") {
			Analytics.SetEventAnalytics (Analytics.Event.Button_VRMODE);
	
		} 
	}
	//apelle by button VR mode
	private void ButtonVRModeOutFx(){
		DesableFxButton ();
		isPressButton = false;
		GameObject.Find ("LoadingLevel").GetComponent <LoadingLevelGame> ().EnableLoadingLevel ();
		Debug.Log("ButtonVRModeOutFx");
		DesableChangeColorButtonPress ();
	}







	//services google button learderboard ouou acheivement
	private void ButtonGoogleServices(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonGoogleServicesOutFx", .3f);
		sound.SoundButton ();
//		sent  info
		melnoVia.AddAction ("ButtonGoogleServices");
	}

	//apelle by button google services
	private void ButtonGoogleServicesOutFx(){
		DesableFxButton ();
		isPressButton = false;
		Debug.Log("ButtonGoogleServices");

		DesableChangeColorButtonPress ();
		this.EnableButtonMenuP(false);
		EnableButtonBack(true);

		buttonLearderboard.SetActive(true);
		buttonAcheivement.SetActive(true);

		_stateGamePrevious=_stateGame;
		_stateGame = StateGame.googleServices;

		//for keyboard
		numberButtonSelect = 0;
	}


	//purchase
	private void ButtonVersionPro(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonVersionProOutFx", .3f);
		sound.SoundButton ();
		Analytics.SetEventAnalytics (Analytics.Event.Button_version_pro);
//		sent  info
		melnoVia.AddAction ("ButtonVersionPro");
	}


	//leardeboard
	private void ButtonLearderboard(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonLearderboardOutFx", .3f);
		sound.SoundButton ();
//		sent  info
		melnoVia.AddAction ("ButtonLearderboard");

	}

	//acheivement
	private void ButtonAcheivement(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonAcheivementOutFx", .3f);
		sound.SoundButton ();
//		sent  info
		melnoVia.AddAction ("ButtonAcheivement");

	}

	private void ButtonMp3(Transform mesh){
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonMp3OutFx", .3f);
		sound.SoundButton ();
//		sent  info
		melnoVia.AddAction ("ButtonMp3");

	}
		
	//apelle by button puchase
	private void ButtonVersionProOutFx(){
		DesableFxButton ();
		Debug.Log("ButtonVersionPro");
		if (PurchaseEric.statePurchaseVesionProBool) {
			
			buttonVersionPro.SetActive (false);

		}
		PurchaseEric.Instance ().PurchaseVersionPro ();
		isPressButton = false;
	}

	//apelle by button leaderboard
	private void ButtonLearderboardOutFx(){
		DesableFxButton ();
		GoogleServices.ShowLeaderboard();
		Debug.Log("ButtonLearderboardOutFx");
		isPressButton = false;
	}
	//apelle by button 
	private void ButtonAcheivementOutFx(){
		DesableFxButton ();
		GoogleServices.ShowAchievments();
		Debug.Log("ButtonAcheivementOutFx");
		isPressButton = false;
	}
	//apelle by button 
	private void ButtonMp3OutFx(){
		DesableFxButton ();
		isPressButton = false;
		if(SelectPlatform.IsMobilePlatForm ()){
			//mobile
			if (PluginAndroidEric.GetPlugin ().Call<bool> ("DoyouHavePermission")) {
				DesableChangeColorButtonPress ();
				this.EnableButtonMenuP(false);
				if (!VRmode)
					EnableButtonBack(true);
				textAbout.gameObject.SetActive (false);
				buttonAbtout.SetActive (false);
				buttonMp3.transform.localPosition = new Vector3 (buttonMp3.transform.localPosition.x,buttonMp3.transform.localPosition.y,10f);
				buttonMp3.SetActive (false);
				buttonVRModeIO.SetActive (false);
				buttonMenuEnd[0].SetActive (false);
				buttonMenuEnd[1].SetActive (false);
				buttonMenuEnd[2].SetActive (false);
				buttonVersionProInGame.SetActive (false);
				_score.scoreFinalText.gameObject.SetActive (false);
				_score.maxCombosText.gameObject.SetActive (false);
				_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive(false);
				buttonResauxSociaux.SetActive (false);
				tutoSelectMusic.SetActive (false);
				//for keyboard
				numberButtonSelect = 0;
				dlm.EnableListMusicByMenu (true);
				_stateGamePrevious=_stateGame;
				_stateGame = StateGame.mp3;
			} else {
				GameObject.Find ("PluginAndroid").GetComponent<PluginAndroidEric> ().PermissionStorage ();
			}


		}else
		{
			//ordi
			Debug.Log("ButtonMp3");

			DesableChangeColorButtonPress ();
			this.EnableButtonMenuP(false);
			if (!VRmode)
				EnableButtonBack(true);
			textAbout.gameObject.SetActive (false);

			buttonMenuEnd[0].SetActive (false);
			buttonMenuEnd[1].SetActive (false);
			buttonMenuEnd[2].SetActive (false);
			buttonVersionProInGame.SetActive (false);
			_score.scoreFinalText.gameObject.SetActive (false);
			_score.maxCombosText.gameObject.SetActive (false);
			_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive(false);
			buttonAbtout.SetActive (false);
			buttonMp3.SetActive (false);


			buttonVRModeIO.SetActive (false);
			buttonResauxSociaux.SetActive (false);
			tutoSelectMusic.SetActive (false);
			//for keyboard
			numberButtonSelect = 0;
			dlm.EnableListMusicByMenu (true);
			_stateGamePrevious=_stateGame;
			_stateGame = StateGame.mp3;
		}

	}


	/// <summary>
	/// Unlike DesableChangeColorButtonPress, this does not check for null and keeps the reference.
	/// It relies on the button handler having called SetButtonFx before the delayed OutFx method
	/// runs.
	/// </summary>
	public void DesableFxButton(){

		if (IsInvoking ("EnableChangeColorButtonPress")) {
			CancelInvoke ("EnableChangeColorButtonPress");
		}
		colorPressButtonTemporaire.color = colorInitButtonFx;
		colorPressButtonTemporaire.transform.localPosition = new Vector3 (posInitButtonFx.x,posInitButtonFx.y,posInitButtonFx.z);
	}



	private void PressButtonGoogleServices(){
		if( !isPressButton && InputBoutonsDown() )
		{
			RaycastHit hit;
			Ray ray = GetRayCamera();
			if(Physics.Raycast(ray, out hit))
			{
				Debug.Log(hit.transform.name);
				//services google
				if (hit.transform.name == "ButtonLeaderboards") {
					ButtonLearderboard (hit.transform);
				}
				if (hit.transform.name == "ButtonAcheivement" ) {
					ButtonAcheivement (hit.transform);
				}
			}


		}
	}


	/// <summary>
	/// All the checks below are separate ifs, not else-ifs, but one ray hits only one object, so at
	/// most one button name matches. The state checks limit each button to the screens where it is
	/// visible.
	/// </summary>
	private void PressButtonP(){
		if( !isPressButton && InputBoutonsDown ())
		{
			RaycastHit hit;
			Ray ray = GetRayCamera();
			if(Physics.Raycast(ray, out hit))
			{		
				if(hit.transform.name == "ButtonPlay" && _stateGame == StateGame.menu)
				{
					ButtonPlay ();
				}
				if (hit.transform.name == "ButtonScore" && _stateGame == StateGame.menu )
				{
					ButtonScore(hit.transform);
				}
				if (hit.transform.name == "ButtonOption" && _stateGame == StateGame.menu )
				{
					ButtonOption(hit.transform);
				}

				//services google
				if (hit.transform.name == "ButtonGoogleServices" && _stateGame == StateGame.menu )
				{
					ButtonGoogleServices(hit.transform);
				}
				//mode VR connexion avec cardboard
				if (hit.transform.name == "ButtonVRMode" || hit.transform.name == "ButtonVRModeExit") {
					if( _stateGame == StateGame.menu)
					{ButtonVRMode (hit.transform);}
				}
				//button exit the game
				if(hit.transform.name == "ButtonExit" && _stateGame == StateGame.menu )
				{
					ButtonExit();
				}
				//button about
				if (hit.transform.name == "ButtonAbout" && _stateGame == StateGame.menu ) {
					ButtonAbout(hit.transform);
				}
				//button mp3 button match with music of game
				if (hit.transform.name == "ButtonMp3" ) {
					// The music button is also accepted during play (from the pause panel) and
					// over the music tutorial. The analytics event is sent only from the menu or
					// from play, and it is sent even when the state check above rejected the
					// press.
					if(_stateGame == StateGame.menu || _stateGame == StateGame.tutoSelecMusic|| _stateGame == StateGame.game )
					{ButtonMp3 (hit.transform);}
					//si on vient du menu ou de la pause
					if (_stateGame == StateGame.menu) {
						Analytics.SetEventAnalytics (Analytics.Event.Button_select_music_in_menu);
					}
					if ( _stateGame == StateGame.game) {
						Analytics.SetEventAnalytics (Analytics.Event.Button_select_music_in_race);
					}

				}




				if(hit.transform.name == "ButtonFB" && _stateGame == StateGame.menu )
				{
					ButtonFB();
				}
				if(hit.transform.name == "ButtonTwitter" && _stateGame == StateGame.menu )
				{
					ButtonTwitter();
				}

				if(hit.transform.name == "ButtonGPlus" && _stateGame == StateGame.menu )
				{
					ButtonGPlus();
				}

				//purchase acheter pro version
				if (hit.transform.name == "ButtonVersionPro" ) {
					if(_stateGame == StateGame.menu || _stateGame == StateGame.end)
					{ButtonVersionPro (hit.transform);}
				}

			
			}
		}

	}

	//function to test if app is install
	private bool checkPackageAppIsPresent(string package)
	{
		//recuperation du context java
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

		//recuperation du package manager
		AndroidJavaObject pManager = objActivity.Call<AndroidJavaObject>("getPackageManager");

		//recuperation de la liste des packages installs
		int flag = 0;
		AndroidJavaObject packageList = pManager.Call<AndroidJavaObject>("getInstalledPackages", flag);

		//pour chaque package on effectue un test
		int count = packageList.Call<int>("size");
		for (int i=0; i<count; i++)
		{
			AndroidJavaObject PackageInfo = packageList.Call<AndroidJavaObject>("get", i);
			string testPackage = PackageInfo.Get<string>("packageName");
			if(testPackage.CompareTo(package) == 0){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The back button follows _stateGamePrevious. When the current screen was opened from the end
	/// screen, back returns to the end screen. Otherwise it returns to the main menu. While a
	/// download is in progress, back is handled by PressButtonBackDownload.
	/// </summary>
	private void PressButtonBackScreen(){
		if( !isPressButton && InputBoutonsDown ())
		{
			RaycastHit hit;
			Ray ray = GetRayCamera();
			if(Physics.Raycast(ray, out hit))
			{		Debug.Log("PressButtonBackScreen");
				if(hit.transform.name == "ButtonBack" && !dlm.downloading )
				{
					
					if (_stateGamePrevious != StateGame.end) {
						
						ButtonBackInMenu (hit.transform);
					}else
					{
						
						ButtonBackInGameEnd (hit.transform);
					}
					

				}
			}


		}

	}
		
	//if download & stateGame is music tab
	private void PressButtonBackDownload(){
		
		// There is no isPressButton guard here. The ray comes from the playlist camera, because
		// the playlist has its own camera. While downloading in the mp3 state, the back button
		// first empties the downloaded data and then cancels the download.
		if ( InputBoutonsDown ()) {
			RaycastHit hit;
			Ray ray = GetRayCameraPlaylist ();
			if (Physics.Raycast (ray, out hit)) {
				Debug.Log ("PressButtonBackDownload GetRayCameraPlaylist");
				Debug.Log ("hit.transform.name= " +hit.transform.name);
				if (hit.transform.name == "ButtonBack") {
					Debug.Log ("hit.transform.name= ButtonBack OK");
					if (dlm.downloading) {
						Debug.Log ("dlm.downloadin  " + dlm.downloading);

						if (_stateGame == StateGame.mp3) {
							Debug.Log ("_stateGamePrevious == StateGame.mp3");
							ButtonBackDownloading (hit.transform);
						}
					}
				}
			}
		}

	}


	private void changeStateToOption(){
		
		_stateGamePrevious=_stateGame;
		_stateGame = StateGame.option; 
	}
	


	
	
	private void ButtonFB(){

		sound.SoundButton ();
		// Both branches open the same address, so the installed-app check does not change where
		// the link goes.
		if (checkPackageAppIsPresent ("com.facebook.katana")) {

			Application.OpenURL("https://social.example/facebook-page");

		}else{

			Application.OpenURL("https://social.example/facebook-page");

		}
		Debug.Log("ButtonFB Call");
	}



	
		
	private void ButtonTwitter(){


		sound.SoundButton ();
		if (checkPackageAppIsPresent ("com.twitter.android")) {
			
			Application.OpenURL("https://social.example/twitter-page");

		}else{
			
			Application.OpenURL("https://social.example/twitter-page");

		}
		Debug.Log("ButtonFB Call");
	}
		

	private void ButtonGPlus(){

		sound.SoundButton ();
		if (checkPackageAppIsPresent ("com.google.android.apps.plus")) {
			
			Application.OpenURL("https://social.example/gplus-page");

		}else{

			Application.OpenURL("https://social.example/gplus-page");

		}
		Debug.Log("ButtonFB Call");
	}



	/// <summary>
	/// Restores the end buttons' colour and scale, because the pause keyboard selection enlarges
	/// them to 1.2. The third button, continue, is hidden during pause.
	/// </summary>
	private void ButtonPause()
	{
		Debug.Log("press");
		buttonMenuEnd[0].GetComponent<TextMesh>().color = Color.white;
		buttonMenuEnd[1].GetComponent<TextMesh>().color = Color.white;
		buttonMenuEnd[0].transform.localScale = buttonMenuEndScaleInit[0];
		buttonMenuEnd[1].transform.localScale = buttonMenuEndScaleInit[1];
		buttonMenuEnd[2].transform.localScale = buttonMenuEndScaleInit[2];
		TimeGestion.SetTimePause(true);
		EnableButtonEnd(true);

		EnableButtonBack(true);
		EnableButtonPasue (false);
		//desabl tutobutton
		buttonMenuEnd [2].SetActive (false);
		buttonVersionProInGame.SetActive (false);
		//enable button mp3
		buttonMp3.SetActive (true);
		sound.SoundButton ();
		sound.PauseOn ();
		music.EnableVisibilityVisualizer (false);
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().PausePitch ();
		//for keyboard
		numberButtonSelect = 0;
		GameObject.Find ("containAsteroid(Clone)").GetComponent<ContainAsteroid> ().PauseMoving ();
		GoParticle.SetActive (false);
		EnabledFilterBlur (false);
	}
		
	public void PauseForShowTuto(){
		Debug.Log("PauseForShowTuto");

		TimeGestion.SetTimePause(true);
		EnableButtonBack(true);
		EnableButtonPasue (false);
		sound.SoundButton ();
		music.EnableVisibilityVisualizer (false);
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().PausePitch ();
		//for keyboard
		numberButtonSelect = 0;
		GameObject.Find ("containAsteroid(Clone)").GetComponent<ContainAsteroid> ().PauseMoving ();
		GoParticle.SetActive (false);

	}

	private void ButtonBackPasue()
	{
		Debug.Log("press");
		TimeGestion.SetTimePause(false);
		EnableButtonEnd(false);
		buttonVersionProInGame.SetActive (false);
		buttonMp3.SetActive (false);
		EnableButtonBack(false);
		EnableButtonPasue(true);
		EnableButtonBack(false);
		_option.EnableButtonOption(false);
		_score.DesableTexxtScore ();
		textAbout.gameObject.SetActive (false);
		dlm.EnableListMusicByMenu (false);
		tutoSelectMusic.SetActive (false);
		_stateGamePrevious = _stateGame;
		_stateGame = StateGame.game; 
		sound.SoundButton ();
		sound.PauseOff ();
		music.EnableVisibilityVisualizer (true);
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().PlayPitch ();

		_story.HideTextTuto ();
		GameObject.Find("containAsteroid(Clone)").GetComponent<ContainAsteroid>().PlayMoving();
		GoParticle.SetActive(true);
		//for keyboard
		numberButtonSelect = 0;
		isPressButton = false;

		// The radial blur belongs only to super speed, so it is turned back on only when super
		// speed is active.
		if (_story.GetSuperSpeed()) {
			EnabledFilterBlur (true);
		}



		melnoVia.AddAction ("ButtonBackPasue");

	}


	/// <summary>
	/// The overload with a mesh plays the button effect before resuming. The one without a mesh,
	/// used by Escape, resumes immediately.
	/// </summary>
	private void ButtonBackPasue(Transform mesh)
	{
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = true;
		Invoke ("ButtonBackPasueOutFx", .3f);
		sound.SoundButton ();
	
	}

	private void ButtonBackPasueOutFx(){
		DesableFxButton ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = false;
		Debug.Log("press");
		TimeGestion.SetTimePause(false);
		EnableButtonEnd(false);
		buttonVersionProInGame.SetActive (false);
		EnableButtonBack(false);
		buttonMp3.SetActive (false);
		EnableButtonPasue(true);
		EnableButtonBack(false);
		_option.EnableButtonOption(false);
		_score.DesableTexxtScore ();

		textAbout.gameObject.SetActive (false);
		dlm.EnableListMusicByMenu (false);
		tutoSelectMusic.SetActive (false);
		_stateGamePrevious = _stateGame;
		_stateGame = StateGame.game; 

		sound.PauseOff ();
		music.EnableVisibilityVisualizer (true);
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().PlayPitch ();


		_story.HideTextTuto ();
		GameObject.Find("containAsteroid(Clone)").GetComponent<ContainAsteroid>().PlayMoving();
		GoParticle.SetActive(true);
		//for keyboard
		numberButtonSelect = 0;
		isPressButton = false;
		if (_story.GetSuperSpeed()) {
			EnabledFilterBlur (true);
		}
	}


	/// <summary>
	/// The downloaded data is emptied at the moment of the press. The download itself is cancelled
	/// after the effect.
	/// </summary>
	private void ButtonBackDownloading(Transform mesh)
	{
		Debug.Log ("ButtonBackDownloading");
		isPressButton = true;
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = true;
		//make empty ifmusuc isn't dowloading
		dlm.MakeEmptyDATADownloaded ();
		Invoke ("ButtonBackDownloadingOutFx", .3f);
		sound.SoundButton ();
	}

	private void ButtonBackDownloadingOutFx(){
		Debug.Log ("ButtonBackDownloadingOutFx");


		DesableFxButton ();
		cam2D.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = false;
		Debug.Log("press");
		dlm.CancelDownloadOnline();






	}


	//condition cliskt ds menu pause button
	private void PressButtonPause() {

		// Escape toggles pause. Resuming is blocked while a music download runs, so leaving the
		// list cannot cut the download off.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			//ini exit button is PC
			if (!TimeGestion.setTimePause) {
				ButtonPause ();
				
			} else if(!dlm.downloading){
				ButtonBackPasue ();
			}

		}
		
		if (InputBoutonsDown ()) {
			RaycastHit hit;
			Ray ray = GetRayCamera ();
			if (Physics.Raycast (ray, out hit)) {
				Debug.Log (hit.transform.name);
				if (hit.transform.name == "ButtonPause") {
					ButtonPause ();
				}

				if (hit.transform.name == "ButtonBack" && !dlm.downloading) {
					ButtonBackPasue (hit.transform);
				}


			}
		}

	}


	//it's not a good name because it's manage key in fin level but in puase in fact

	private void PressKeyboradInMenu() {



		if (Input.GetKeyDown ("down")) {
			Debug.Log ("up arrow key is held down");
			// The selection cycles 1 to 3 over the three main buttons. Index 4, the exit button,
			// is never reached by the arrows.
			numberButtonSelect++;
			if(numberButtonSelect > 3)
			{
				numberButtonSelect=1;
			}
			ButtonsFXSelectInMenu ();
			sound.SoundButton ();
		}
		if (Input.GetKeyDown ("up")) {
			Debug.Log ("down arrow key is held down");
			numberButtonSelect--;
			if(numberButtonSelect < 1)
			{
				numberButtonSelect=3;
			}

			ButtonsFXSelectInMenu ();
			sound.SoundButton ();
		}
		if (Input.GetKeyDown (KeyCode.Return)) {
			Debug.Log ("enter");
			ButtonsFXEnterInMenu ();

		}



	}
	//it's not a good name because it's manage key in fin level but in puase in fact

	private void PressKeyboradInOption() {



		if (Input.GetKeyDown ("down")) {
			Debug.Log ("up arrow key is held down");
			numberButtonSelect++;
			if(numberButtonSelect > 2)
			{
				numberButtonSelect=1;
			}
			ButtonsFXSelectInOption ();
			sound.SoundButton ();
		}
		if (Input.GetKeyDown ("up")) {
			Debug.Log ("down arrow key is held down");
			numberButtonSelect--;
			if(numberButtonSelect < 1)
			{
				numberButtonSelect=2;
			}

			ButtonsFXSelectInOption ();
			sound.SoundButton ();
		}
		if (Input.GetKeyDown (KeyCode.Return)) {
			Debug.Log ("enter");
			ButtonsFXEnterInOption ();

		}



	}

	//it's not a good name because it's manage key in fin level but in puase in fact

	private void PressKeyboradInPause() {



		if (Input.GetKeyDown ("down")) {
			Debug.Log ("up arrow key is held down");
			numberButtonSelect++;
			if(numberButtonSelect > 2)
			{
				numberButtonSelect=1;
			}
			ButtonsFXSelectInPause ();
			sound.SoundButton ();
		}
		if (Input.GetKeyDown ("up")) {
			Debug.Log ("down arrow key is held down");
			numberButtonSelect--;
			if(numberButtonSelect < 1)
			{
				numberButtonSelect=2;
			}
			 
			ButtonsFXSelectInPause ();
			sound.SoundButton ();
		}
		if (Input.GetKeyDown (KeyCode.Return)) {
			Debug.Log ("enter");
			ButtonsFXEnterInPause ();
			// Enter resets the selection to 0, so the next arrow press starts again from the first
			// button.
			numberButtonSelect = 0;
		}



	}

	private void ButtonsFXEnterInMenu()
	{

		// This matches only when the index is 4, which the arrow handling never produces.
		if (numberButtonSelect == 4) {
			DesableChangeColorButtonPress();
			SetButtonFx(buttonExit.GetComponent<TextMesh>(), .5f);
			EnableChangeColorButtonPress ();
			
		}
	}

	private void ButtonsFXEnterInOption()
	{

	}
	private void ButtonsFXEnterInPause()
	{

	}


	/// <summary>
	/// This re-schedules itself after Random.Range(0, 3). With int arguments that is 0, 1 or 2
	/// seconds, and a delay of 0 fires on the next frame. The loop stops only when
	/// DesableChangeColorButtonPress cancels it.
	/// </summary>
	private void RepeatFxButtonSelect()
	{
		EnableChangeColorButtonPress ();
		Invoke ("DesableChangeColorButtonToSelect", .2f);

		Invoke ("RepeatFxButtonSelect", Random.Range (0, 3));
	}

	private void ButtonsFXSelectInMenu()
	{
		
		if (numberButtonSelect == 1) {
			DesableChangeColorButtonPress();
			SetButtonFx(buttonMenuP[0].GetComponent<TextMesh>(), .05f);
			RepeatFxButtonSelect();				
		}
		if (numberButtonSelect == 2) {
			DesableChangeColorButtonPress();
			SetButtonFx(buttonMenuP[1].GetComponent<TextMesh>(), .05f);	
			RepeatFxButtonSelect();			
		}
		if (numberButtonSelect == 3) {
			DesableChangeColorButtonPress();
			SetButtonFx(buttonMenuP[2].GetComponent<TextMesh>(), .05f);
			RepeatFxButtonSelect();			
		}

		if (numberButtonSelect == 4) {

			DesableChangeColorButtonPress();
			SetButtonFx(buttonExit.GetComponent<TextMesh>(), .5f);
			EnableChangeColorButtonPress ();
		}

	}
	private void ButtonsFXSelectInOption()
	{

		if (numberButtonSelect == 1) {
			DesableChangeColorButtonPress();
			SetButtonFx(_option.buttonMusic.GetComponent<TextMesh>(), .05f);
			RepeatFxButtonSelect();			
		}
		if (numberButtonSelect == 2) {
			DesableChangeColorButtonPress();
			SetButtonFx(_option.buttonSound.GetComponent<TextMesh>(), .05f);	
			RepeatFxButtonSelect();			
		}
	
	}
	private void ButtonsFXSelectInPause()
	{

		if (numberButtonSelect == 1) {
			DesableChangeColorButtonPress();
			SetButtonFx(buttonMenuEnd[0].GetComponent<TextMesh>(), .05f);
			RepeatFxButtonSelect();			
			buttonMenuEnd[0].GetComponent<TextMesh>().color = Color.red;
			buttonMenuEnd[0].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
			buttonMenuEnd[1].transform.localScale = new Vector3(1f,1f,1f);
		}
		if (numberButtonSelect == 2) {
			DesableChangeColorButtonPress();
			SetButtonFx(buttonMenuEnd[1].GetComponent<TextMesh>(), .05f);	
			RepeatFxButtonSelect();			
			buttonMenuEnd[1].GetComponent<TextMesh>().color = Color.red;
			buttonMenuEnd[1].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
			buttonMenuEnd[0].transform.localScale = new Vector3(1f,1f,1f);
		}

	}


	/// <summary>
	/// Continue only starts when a life remains. With zero lives the press does nothing except log
	/// the analytics action.
	/// </summary>
	private void ButtonContinue(Transform mesh){
		if (_lifeAfterDeath.GetCurrentLife () > 0) {
			TimeGestion.timeScaleEric = 1f;
			isPressButton = true;
			DesableChangeColorButtonPress ();
			SetButtonFx (mesh.GetComponent<TextMesh> (), .05f);
			EnableChangeColorButtonPress ();
			Invoke ("ButtonContinueOutFx", .3f);
			sound.SoundButton ();
		}
		melnoVia.AddAction ("ButtonContinue");
	}

	/// <summary>
	/// One life is used only after the 0.3 s button effect, and the game state is rebuilt by
	/// ContinueGame under the fade.
	/// </summary>
	private void ButtonContinueOutFx()
	{	
		DesableFxButton ();
		Debug.Log("press");
		// jacheteune vie
		_lifeAfterDeath.UseOneLife();
		//for keyboard
		numberButtonSelect = 0;
		_story.StopGameCalling();
		_story.StopCallAsteroid();
		FadeOn(this, "ContinueGame");
	}

	private void ButtonRestart(Transform mesh){
		TimeGestion.timeScaleEric = 1f;
		isPressButton = true;
		_story.StopCoroutineTransitionToLevelSky();
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonRestartOutFx", .3f);
		sound.SoundButton ();
		melnoVia.AddAction ("ButtonRestart");
	}

	private void ButtonRestartOutFx()
	{	
		DesableFxButton ();
		Debug.Log("press");
		//keyboard
		numberButtonSelect = 0;
		_story.StopGameCalling();
		_story.StopCallAsteroid();
		FadeOn(this, "Restart");
	}

	private void ButtonGoMenu(Transform mesh){
		TimeGestion.timeScaleEric = 1f;
		isPressButton = true;
		_story.StopCoroutineTransitionToLevelSky();
		DesableChangeColorButtonPress ();
		SetButtonFx (mesh.GetComponent<TextMesh>(), .05f);
		EnableChangeColorButtonPress ();
		Invoke ("ButtonGoMenuOutFX", .3f);
		sound.SoundButton ();
		melnoVia.AddAction ("ButtonExit");
	}


	private void ButtonGoMenuOutFX()
	{
		DesableFxButton ();
		Debug.Log("press");

		FadeOn(this, "GoToMenu");
		//for keyboard
		numberButtonSelect = 0;
		_story.StopGameCalling();
		_story.StopCallAsteroid();
	}

	private void PressButtonEnd(){

		if( !isPressButton && InputBoutonsDown())
		{
			RaycastHit hit;
			Ray ray = GetRayCamera();
			if(Physics.Raycast(ray, out hit))
			{
				Debug.Log(hit.transform.name);



				if (hit.transform.name == "ButtonRestart") {
					ButtonRestart (hit.transform);
				} else if (hit.transform.name == "ButtonMenu") {
					
					ButtonGoMenu (hit.transform);


				}


				if (hit.transform.name == "ButtonContinue") {

					ButtonContinue (hit.transform);
				}
				if (hit.transform.name == "ButtonMp3") {

					ButtonMp3 (hit.transform);
				}
			}


		}
	}




	/// <summary>
	/// The end screen state is run first through StateEnd and then set back to menu. The order
	/// matters: StateEnd sets isCompted, and leaving the end state prevents TransitionEnd from ever
	/// running on it.
	/// </summary>
	private void GoToMenu(){


		_story.ResetInterm2 ();
		TimeGestion.SetGomenu ();
		DesableChangeColorButtonPress ();
		_story.StopTutoRotate ();
		StateEnd ();
		_score.scoreFinalInt = 0;
		_score.scoreFinalText.gameObject.SetActive (false);
		_score.maxCombosText.gameObject.SetActive (false);
		_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive (false);

		_progressBarlife.EnableProgressBarGO (false);

		SetStateGame (0);

		_story.ReInitStoryToMenu ();
		_player.ReInitPlayerToMenu ();
		EnableButtonEnd(false);
		buttonVersionProInGame.SetActive (false);

		keyBoard.SetActive (false);
		nameText.gameObject.SetActive (false);

		EnableButtonMenuP(true);
		_player.ResetPozCam ();
		Wall.PLayWall ();
		_score.StopScoreIncreasing ();
		_score.maxCombos = 0;

		_story.DesableAllAsteroidL (); 

		EnableChangeColorMenuText ();
		EnableButtonBack(false);
		_score.bestScoreText.SetActive (false);
		_story.SetSuperSpeed (false);
		_story._sky.GetComponent<SkyboxManager> ().ClearResetSkyBox ();
		music.GetComponent<AudioSource> ().volume = 1f;
		//detruit tous les particules score dans le jeu en cas ou il y en sont present
		GameObject[] GOAddScores=GameObject.FindGameObjectsWithTag("GoAddScore");
		foreach (GameObject var in GOAddScores) {
			var.SendMessage ("DesableAllInstanceScore");
		}


		GameObject.Find ("Story").GetComponent<Combo> ().DestroyDisplayCombo ();

		//disabl off level 2 -the enable before in matching music
		_story.SetOffLEvel_2 ();
		//enable backGroundBlackMenu
		backGroundBlack.SetActive (false);
		backGroundBlackMenu.SetActive (true);


		//disable speed spectrum
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().ChangeStateSoundPitch (false);


		//re init color mat
		GameObject.FindGameObjectWithTag ("ChangeMaterial").GetComponent<ChangeMaterial> ().InitColorMat ();
		//to relay RMS just after music update
		music.InitRMS ();
		//disable reflect
		_instance.Wall[0].GetComponent<PlanarRealtimeReflection>().enabled=false;
		_instance.Wall[1].GetComponent<PlanarRealtimeReflection>().enabled=false;
		//desable cam

		_instance.cam.enabled=false;
		if (VRmode) {
			_instance.cam2.enabled=false;
			GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR> ().cam3DL.clearFlags = CameraClearFlags.Skybox;
			GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR> ().cam3DR.clearFlags = CameraClearFlags.Skybox;
			RenderSettings.skybox = SkyboxmenuVR;
		}
		GoParticle.SetActive(false);
		isPressButton = false ;
		_story.displayNumberLevel.GetComponent<ShowLevelNumber> ().DisableGotoCenter ();

		if (modeViewScreenType > 0) {
			GameObject.Find ("SpaceShip").GetComponent<GestionSpaceShip>().spaceShips[modeViewScreenType].GetComponent<SpaceShipFunction>().SetVisibleMeshSpaceShip (true);
		}
		// The level and remaining lives are read before this point and are not reset here, so they
		// describe the run that was left.
		Firebase.Analytics.Parameter[] parameter = new Firebase.Analytics.Parameter[] {

			new Firebase.Analytics.Parameter(Analytics.Paramters.Level.ToString(),_story.GetNumberLevel()),

			new Firebase.Analytics.Parameter(Analytics.Paramters.continue_life.ToString(),_lifeAfterDeath.GetCurrentLife())
		};
		Analytics.SetEventAnalytics (Analytics.Event.Button_exit,parameter);
	}



	//convert int score to string for fast traitement
	private string convertIntToString(float value){
		string digits = null;
		digits = ((int)value).ToString ();


		if (value < 1000) {

			return digits;

		} else if (value >= 1000 && value < 10000) {

			return (digits[0]+" "+digits[1]+digits[2]+digits[3]);

		} else if (value >= 10000 && value < 100000) {

			return (digits[0]+""+digits[1]+" "+digits[2]+digits[3]+digits[4]);

		} else if (value >= 100000 && value < 1000000) {

			return (digits[0]+""+digits[1]+""+digits[2]+" "+digits[3]+digits[4]+digits[5]);

		} else if (value >= 1000000 && value < 10000000) {

			return (digits[0]+" "+digits[1]+""+digits[2]+""+digits[3]+" "+digits[4]+digits[5]+digits[6]);

		} else if (value >= 10000000 && value < 100000000) {

			return (digits[0]+""+digits[1]+" "+digits[2]+""+digits[3]+""+digits[4]+" "+digits[5]+digits[6]+digits[7]);
		}
		return "0";
	}

	// counts up the final score once at the end of a game and then shows the end screen
	private void TransitionEnd(){

		// isCompted is set by StateEnd and cleared once the final score has finished counting up.
		// This keeps the score from being saved, the leaderboards from being posted and the ad or
		// rate popup from being shown more than once per game over.
		if (isCompted) {
			// Each frame adds one seventy-fifth of the current score to the displayed final score,
			// so the count-up takes about 75 frames. Example: with scoreCurrent 7500, each frame
			// adds 100. The step is at least 1, so a scoreCurrent below 75 still finishes counting.
			_score.scoreFinalInt+=Mathf.Max(1,(int)((_score.scoreCurrent)/75f));
			_score.scoreFinalText.text = convertIntToString (_score.scoreFinalInt);
			_score.maxCombosText.text = _score.maxCombos.ToString ();
			_score.maxLevelText.GetComponent<TextMesh>().text=_story.GetNumberLevel().ToString();

			// The end work runs once the counted value has passed the current score; the final
			// score is then the current score itself.
			if (_score.scoreFinalInt>(int)(_score.scoreCurrent) ) {
				Debug.Log ("TransitionEnd");
				_score.scoreFinalInt=(int)(_score.scoreCurrent);
				_score.scoreFinalText.text = convertIntToString (_score.scoreFinalInt);


			
				//add score in file
				if (_score.AddScore () && !VRmode) {
					//active keyboard
					keyBoard.SetActive(true);
					//active display name
					nameText.gameObject.SetActive (true);
					//in keyboard we clear all ref in other level
					GameObject.FindGameObjectWithTag ("KeyBoard").GetComponent<Keyboard> ().ClearAllCharName ();
				} else {

					EnableButtonEnd(true);
				}


				//set leardboard google services
				GoogleServices.SetLeaderBoardsBestScores(_score.scoreFinalInt);
				GoogleServices.SetLeaderBoardsMaxCombos(_score.maxCombos);
				GoogleServices.SetLeaderBoardsBestLevel(_story.GetNumberLevel());



				// The rate popup is considered only after at least three saved restarts and with
				// no continue lives left. Otherwise an end-game interstitial is shown. The restart
				// count is raised in Start_Game and stored in PlayerPrefs.
				if (numbOfRestart >= 3 && _lifeAfterDeath.GetCurrentLife () == 0) {
					if ( !VRmode) {
						GameObject.Find ("RateDialogPopUp").GetComponent<RatingApp> ().RateDialogPopUp ();
					}
				} else {
					GameObject.Find ("Admob").GetComponent<Admob> ().ShowInterstitial_EndGame ();
				}
				isCompted = false;
				Debug.Log ("isCompte "+isCompted.ToString());
			}
		}
	}


	//when app is running in background in order not to change clock time we make slow
	private void GestionAppRunInBackground(){
		
		// Pausing saves the game time scale and sets it to zero, and resuming restores it. The
		// appRunInBackground flag makes each edge apply only once. Without it, the second frame
		// would save the zero and restore zero on return.
		if (Application.runInBackground && !appRunInBackground) {
			
			timeBeforeAppRunBack = TimeGestion.timeScaleEric;
			TimeGestion.timeScaleEric = 0f;
			appRunInBackground = true;
		} 
		if (!Application.runInBackground && appRunInBackground ) {
			TimeGestion.timeScaleEric = timeBeforeAppRunBack;
			appRunInBackground = false;
		} 
	


	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space)) {
			spaceKeyCount++;
		}


		GestionAppRunInBackground ();
		// Screens opened from the pause panel (previous state game) are excluded here. Their back
		// button is handled by PressButtonPause instead, which resumes play.
		if (_stateGame == StateGame.Score || _stateGame == StateGame.about || _stateGame == StateGame.option || _stateGame == StateGame.mp3|| _stateGame == StateGame.googleServices) {
			
			if (_stateGamePrevious != StateGame.game) {
				PressButtonBackScreen ();
			}
		}
		if (_stateGame == StateGame.menu || _stateGame == StateGame.tutoSelecMusic|| _stateGame == StateGame.game|| _stateGame == StateGame.end ) {
		
			PressButtonP ();
			if (_stateGame == StateGame.menu ) {
				PressKeyboradInMenu ();
			}
		}

		if (_stateGame == StateGame.googleServices) {
			
			PressButtonGoogleServices();
		}
		// The end and pause inputs are ignored while the name keyboard is visible, so the restart
		// and menu buttons cannot be hit while a high-score name is being typed.
		if (_stateGame == StateGame.end || TimeGestion.setTimePause) {
			if (!keyBoard.activeInHierarchy) {
				PressButtonEnd ();
				PressKeyboradInPause();
			}
		}


		// The pause input also stays live in the music list when it was opened from the pause
		// panel. That lets back or Escape resume play from there.
		if (_stateGame == StateGame.game ||(_stateGame == StateGame.mp3 && _stateGamePrevious == StateGame.game) ) {
			if (!VRmode) {
				PressButtonPause ();
			}
		}
		if (_stateGame == StateGame.option) {
			_option.PressButtonOption ();
			PressKeyboradInOption ();
		}

		if (_stateGame == StateGame.end) {
			TransitionEnd ();
		}

		if (_stateGame == StateGame.mp3) {
			PressButtonBackDownload ();
		}

		//gestion fade

		if (stateFade == 1) {
			// The fade alpha eases toward 2, so its value passes the fully opaque value of 1 in
			// finite time. With a target of exactly 1 it would only approach opacity and never
			// reach it.
			alphaFade = Mathf.Lerp (alphaFade, 2f,Time.deltaTime);
			matFade.SetColor ("_Color", new Color (0, 0, 0, alphaFade));
		}
		if (stateFade == 2) {
			// The fade alpha eases toward -1 for the same reason. Alpha reaches 0 instead of
			// creeping toward it, and values below 0 draw as fully transparent.
			alphaFade = Mathf.Lerp (alphaFade, -1f,Time.deltaTime);
			matFade.SetColor ("_Color", new Color (0, 0, 0, alphaFade));
		}
	}


	void FixedUpdate() {
	}
		
	/// <summary>
	/// The function is named by a string and run through Invoke on go once the screen is black, one
	/// second later via FadeOffRequest. The name must match a method on that object exactly. A
	/// mistyped name fails silently at runtime instead of failing to compile.
	/// </summary>
	public void FadeOn(MonoBehaviour go, string function) {

		goFade = go;
		functionFade = function;

		stateFade = 1;
		// Restarting from 0 means every fade-in starts from transparent, whatever alpha the
		// previous fade left.
		alphaFade=0;
		// Go to the next level.call with delay to have a time line
		Invoke ("FadeOffRequest", 1f);
	}

	public void FadeOffRequest() {
		StartCoroutine(FadeOffDisplay());
		//sent analytics request traitement to server in another thread but see if http activated !!
		melnoVia.UpdateDataOnServer ();
	}

	/// <summary>
	/// Start also calls this, with goFade null, to fade in from the initial black (alpha 1). In
	/// that case only the fade-out part runs.
	/// </summary>
	IEnumerator FadeOffDisplay() {
		// Fade display is turned off. Game starts.
		if (goFade != null) {
			goFade.Invoke (functionFade, 0);
		}
		// For the four transitions that rebuild the scene, the fade-out starts 0.1 s later, so the
		// work done by the invoked method is hidden under the black screen.
		if(functionFade == "GoToMenu" || functionFade== "Restart" ||functionFade == "ContinueGame" ||functionFade== "Start_Game"){
			yield return new WaitForSeconds(0.1f);
		}
		stateFade = 2;
		// After one second the fade state returns to 0. From then on Update stops writing to the
		// material, and the last colour written stays on it.
		Invoke ("fadeNone", 1f);
		//ini button select mode if choose black screen (the fx button select on last select button is continue)
		DesableChangeColorButtonPress ();
		DesableChangeColorButtonToSelect ();
	}

	//reset var fade
	void fadeNone(){
		stateFade = 0;
		alphaFade = 0;
	}


	// Runs automatically when the "Level_1" scene is loaded to setup start game scene elements 


	// Game object reference is used to access Invoke call function as FadeRequest() is a static call.

	//gomical intaillation start
	private void Start_Game() {
		//start capuctre score and name
		_score.StartScoreIncreasing ();
		//sate game
		_stateGamePrevious = _stateGame;
		_stateGame = StateGame.game;
		GoParticle.SetActive(true);
		//cancel menu button and disabel  change color button not necessary
		this.EnableButtonMenuP(false);
		//aficcihuge score
		_score.scoreCurrentText.gameObject.SetActive (true);
		//visibilité healtbar
		_progressBarlife.EnableProgressBarGO (true);
		// Cancel changing colors on menu texts
		DesableChangeColorMenuText ();
		// Cancel changing colors on buttons
		DesableChangeColorButtonPress();
		// Bring pause button from false to true. Pause button removes pan artefact on mobile devices
		EnableButtonPasue(true);
		// Starts music and resets it to the beginning
		music.PlayMusic ();
		_story.SetOffLEvel_2 ();
		_story.Start_Game ();
		music.EnableVisibilityVisualizer(true);
		//init color Mat
		GameObject.FindGameObjectWithTag ("ChangeMaterial").GetComponent<ChangeMaterial> ().InitColorMat ();
		//to relay RMS just after music update
		music.InitRMS ();
		//enable backGroundBlackMenu
		backGroundBlackMenu.SetActive (false);
		// numbOfRestart is also raised for the first start from the menu, so it counts every
		// started game.
		TimeGestion.EnableBeginWithSlow ();
		//save number restart
		numbOfRestart++;
		SaveNumberRestart ();
		//enable reflect
		_instance.Wall[0].GetComponent<PlanarRealtimeReflection>().enabled=true;
		_instance.Wall[1].GetComponent<PlanarRealtimeReflection>().enabled=true;
		_instance.cam.enabled=true;
		if (VRmode) {
			_instance.cam2.enabled=true;
		}
		GameObject.Find ("Particles").GetComponent<ParticleSetting> ().ChangeParticle (0);

		//init life
		_lifeAfterDeath.RestoreLife();

		//for keyboard
		isPressButton = false;

	}

	/// <summary>
	/// Only 0, 1 and 2 are mapped. Any other value still moves the current state into previous, and
	/// the current state is left unchanged.
	/// </summary>
	public void SetStateGame(int _state) {

		this._stateGamePrevious = this._stateGame;
		if (_state == 0) {
			this._stateGame = StateGame.menu;

		}
		if (_state == 1) {
			this._stateGame = StateGame.game;
		}
		if (_state == 2) {
			this._stateGame = StateGame.end;
		}

	}

	/// <summary>
	/// menu 0, game 1, end 2, mp3 3. Every other state returns 4.
	/// </summary>
	public int RetrunStateGame() {

		if (_stateGame == StateGame.menu) {
			
			return 0;
		}
		if (_stateGame == StateGame.game) {
			return 1;
		}
		if (_stateGame == StateGame.end) {
			return 2;
		}
		if (_stateGame == StateGame.mp3) {
			return 3;
		} else {
			return 4;
		}

	}
	// quick call of two other Enable function EnableButton 

	public void EnableButtonMenuP(bool _enable) {
		foreach (GameObject m in buttonMenuP)
			m.SetActive (_enable);
		buttonExit.SetActive (_enable);
		buttonAbtout.SetActive (_enable);
		buttonMp3.SetActive (_enable);
		buttonVRModeIO.SetActive (_enable);
		buttonResauxSociaux.SetActive (_enable);

		buttonGoogleServices.SetActive (_enable);
		// The pro button stays hidden after purchase, whatever _enable is.
		if (!PurchaseEric.statePurchaseVesionProBool) {
			buttonVersionPro.SetActive (_enable);
		}else
		{
			buttonVersionPro.SetActive (false);
		}

		// Showing the main menu always hides the leaderboard and achievement buttons. They are
		// shown only by the services screen.
		if (_enable) {
			buttonLearderboard.SetActive(false);
			buttonAcheivement.SetActive(false);
		}
	}



	public void EnableButtonEnd(bool _enable) {
		foreach(GameObject m in buttonMenuEnd)
			m.SetActive (_enable);
		if (!VRmode) {
			buttonMp3.SetActive (_enable);
		}
		Debug.Log("end");
	}

	public void EnableButtonBack(bool enable) {
		buttonBack.SetActive (enable);
	}

	public void EnableButtonPasue(bool enable) {
		// On non-mobile platforms and in VR, the pause button always stays hidden. Escape pauses
		// instead.
		if (!SelectPlatform.IsMobilePlatForm () ||VRmode) {
			buttonPause.SetActive (false);
		} else {
			buttonPause.SetActive (enable);
		}
		if (modeViewScreenType == 0) {
			//signal camera fx
			cursorDirection.SetActive(enable);
			// The player collider is switched on in both enable and disable calls. Only the cursor
			// follows enable.
			ColliderPlayer.SetActive(true);
		} else {
			spaceShip.SetActive (enable);

		}




		separatorGame.SetActive (enable);
		GoPadMesh.SetActive (enable);
	}

	public void EnableHelperScreenPad() {
		HelperScreenPad.SetActive (true);
	}

	// Once level is completed we return to default state of all UI elements for the level select,the enable variable coresponds to the boolean to that state
	public void StateEnd() {

		Debug.Log ("StateEnd");
		DesableChangeColorButtonPress ();
		// Change game state varibale back to menu
		//for keyboard
		numberButtonSelect = 0;
		buttonMenuEnd[0].transform.localScale = buttonMenuEndScaleInit[0];
		buttonMenuEnd[1].transform.localScale = buttonMenuEndScaleInit[1];
		buttonMenuEnd[2].transform.localScale = buttonMenuEndScaleInit[2];
		//put text na en vide
		nameText.text = string.Empty;
		_score.NameCurrent = string.Empty;

		//enable en content de test description pour voir les modifs des interfaces
		_score.scoreFinalText.gameObject.SetActive (true);
		_score.maxCombosText.gameObject.SetActive (true);
		_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive(true);



		//hide life pannel
		_progressBarlife.EnableProgressBarGO(false);
		// Setting the end state here lets Update run TransitionEnd from the next frame. isCompted
		// must also be set, which happens below.
		SetStateGame (2);
		_story.StopGameCalling();
		_story.StopCallAsteroid();
		// Stop asteroids
		_instance.gameObject.BroadcastMessage ("StopMoving");
		_instance.gameObject.BroadcastMessage ("DisableColliderAsteroid");
		isCompted=true;
		//hide score
		_score.scoreCurrentText.gameObject.SetActive (false);


		//desable button Pause
		EnableButtonPasue(false);
		spaceShip.SetActive (true);

		GoParticle.SetActive (false);
		music.StopMusic ();
		//put down spectrum
		music.EnableVisibilityVisualizer (false);
		GameObject.Find("Story").GetComponent<Combo>().DestroyDisplayCombo();
		Camera.main.GetComponent<AnimationCamera>().AnimatorOutSlower();
		Camera.main.GetComponent<AnimationCamera>().AnimatorOutShield();
		Camera.main.GetComponent<AnimationCamera>().EnableShake(false);
		if(VRmode){
			//vr "cam2" variable serie de variable pour laisser les ref a 2 camera pleins pot
			_instance.cam2.GetComponent<AnimationCamera>().AnimatorOutSlower();
			_instance.cam2.GetComponent<AnimationCamera>().AnimatorOutShield();
			_instance.cam2.GetComponent<AnimationCamera>().EnableShake(false);
			//mise a zero du skybox
			GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR> ().cam3DL.clearFlags = CameraClearFlags.Depth;
			GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR> ().cam3DR.clearFlags = CameraClearFlags.Depth;
			//reinit cam gyroY vr
			GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR> ().ResetInputPlugGyroY ();
		}


		//desable booster
		GameObject.Find ("DisplaySlower").GetComponent<DisplayBooster>().HideAndDesableBooster();
		GameObject.Find ("DisplayShield").GetComponent<DisplayBooster>().HideAndDesableBooster();

		//disable speed spectrum
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().ChangeStateSoundPitch (false);
		//enable cursor
		if(VRmode){
			GameObject.Find ("CameraMenuVR").GetComponent<ControlModeVR> ().EnableCamMenu ();
		}
		//clouds enable
		_story._sky.GetComponent<Clouds> ().isMoving = false;
		_story._sky.GetComponent<Clouds> ().DesableLightning ();
		//wall disable
		Wall.StopWall ();

		//sapce ship true
		if (modeViewScreenType > 0) {
			GameObject.Find ("SpaceShip").GetComponent<GestionSpaceShip>().spaceShips[modeViewScreenType].GetComponent<SpaceShipFunction>().SetVisibleMeshSpaceShip (false);
		}
		melnoVia.AddAction ("GameOver");
	}

	// Reset all of our game states and UI elements before beginning the level again

	private void Restart() {

		//		send analytics for decision if we show or not the advert
		Firebase.Analytics.Parameter[] parameter = new Firebase.Analytics.Parameter[] {

			new Firebase.Analytics.Parameter(Analytics.Paramters.Level.ToString(),_story.GetNumberLevel()),

			new Firebase.Analytics.Parameter(Analytics.Paramters.continue_life.ToString(),_lifeAfterDeath.GetCurrentLife())
		};
		Analytics.SetEventAnalytics (Analytics.Event.Button_restart,parameter);
		GameObject.Find("containAsteroid(Clone)").GetComponent<ContainAsteroid>().PlayMoving();
		_story.ResetInterm2 ();
		TimeGestion.SetRestart ();
		DesableChangeColorButtonPress ();
		_story.StopTutoRotate ();
		_player.ResetPozCam ();
		_score.bestScoreText.SetActive (false);
		music.StopMusicToRestart ();
		_score.scoreFinalInt = 0;
		_instance.particle.Play ();
		_score.scoreFinalText.gameObject.SetActive (false);
		_score.maxCombosText.gameObject.SetActive (false);
		_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive (false);
		// The state goes to game before Start_Game, which records that game as the previous state.
		SetStateGame (1);

		_player.ReInitPlayerToMenu ();
		EnableButtonEnd(false);
		buttonVersionProInGame.SetActive (false);
		keyBoard.SetActive (false);
		nameText.gameObject.SetActive (false);

		Wall.PLayWall ();
		//reinit counter miss
		_score.maxCombos = 0;
		_story.DesableAllAsteroidL (); 
		EnableButtonPasue(true);
		EnableButtonBack(false);
		//remetre a 1 le son 
		music.GetComponent<AudioSource> ().volume = 1f;

		_story.SetSuperSpeed (false);
		_story._sky.GetComponent<SkyboxManager> ().ClearResetSkyBox ();
		_story.SetOffLEvel_2 ();
		// Start_Game replays music, raises the restart count and restores lives. A restart
		// therefore refills continue lives, unlike ContinueGame.
		Start_Game ();

		GameObject[] GOAddScores=GameObject.FindGameObjectsWithTag("GoAddScore");
		foreach (GameObject var in GOAddScores) {
			var.SendMessage ("DesableAllInstanceScore");
		}



		GameObject.Find ("Story").GetComponent<Combo> ().DestroyDisplayCombo ();

		Camera.main.GetComponent<AnimationCamera>().AnimatorOutSlower();
		Camera.main.GetComponent<AnimationCamera>().AnimatorOutShield();
		Camera.main.GetComponent<AnimationCamera>().EnableShake(false);

		if (VRmode) {//vr
			_instance.cam2.GetComponent<AnimationCamera>().AnimatorOutSlower();
			_instance.cam2.GetComponent<AnimationCamera>().AnimatorOutShield();
			_instance.cam2.GetComponent<AnimationCamera>().EnableShake(false);
		}
		//sinon ya des erreur dans le script faut fair euen meture er reinit du skybox de reinit
		GameObject.Find ("DisplaySlower").GetComponent<DisplayBooster>().HideAndDesableBooster();
		GameObject.Find ("DisplayShield").GetComponent<DisplayBooster>().HideAndDesableBooster();

		//disable speed spectrum
		GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed> ().ChangeStateSoundPitch (false);
		//kill showing Levelnumber
		_story.displayNumberLevel.GetComponent<ShowLevelNumber> ().DisableGotoCenter ();
		isPressButton = false;
		Debug.Log ("Restart MENU");
		if (modeViewScreenType > 0) {
			GameObject.Find ("SpaceShip").GetComponent<GestionSpaceShip>().spaceShips[modeViewScreenType].GetComponent<SpaceShipFunction>().SetVisibleMeshSpaceShip (true);
		}

	}

	// Almost the same reset action as seen in ReStart, but we are setup for starting at the last completed place in the score rank, no need to place annoted button


	private void ContinueGame() {
		Analytics.SetEventAnalytics (Analytics.Event.Button_Continue);

		GameObject.Find("containAsteroid(Clone)").GetComponent<ContainAsteroid>().PlayMoving();
		TimeGestion.SetRestart ();
		DesableChangeColorButtonPress ();
		_story.StopTutoRotate ();
		_score.bestScoreText.SetActive (false);
		// Music continues from where it stopped instead of restarting.
		music.ContinueMusic ();
		_instance.particle.Play ();
		_score.scoreFinalText.gameObject.SetActive (false);
		_score.maxCombosText.gameObject.SetActive (false);
		_score.maxLevelText.GetComponent<TextMesh>().gameObject.SetActive (false);
		EnableButtonEnd(false);
		buttonVersionProInGame.SetActive (false);
		keyBoard.SetActive (false);
		nameText.gameObject.SetActive(false);
		Wall.PLayWall ();
		EnableButtonPasue(true);
		EnableButtonBack(false);
		//remetre a 1 le son 
		music.GetComponent<AudioSource> ().volume = 1f;
		_story._sky.GetComponent<Clouds> ().isMoving = true;
		_stateGamePrevious = _stateGame;
		_stateGame = StateGame.game;
		GoParticle.SetActive(true);
		this.EnableButtonMenuP(false);
		//aficcihuge score
		_score.scoreCurrentText.gameObject.SetActive (true);
		//visibilité healtbar
		_progressBarlife.EnableProgressBarGO (true);
		// Cancel changing colors on menu texts
		DesableChangeColorMenuText ();
		_story.Continue_Game ();
		music.EnableVisibilityVisualizer(true);

		//enable backGroundBlackMenu
		backGroundBlackMenu.SetActive (false);

		GameObject[] GOAddScores=GameObject.FindGameObjectsWithTag("GoAddScore");
		foreach (GameObject var in GOAddScores) {
			var.SendMessage ("DesableAllInstanceScore");
		}
		GameObject.Find ("Story").GetComponent<Combo> ().DestroyDisplayCombo ();
		Debug.Log ("ContinueGame");
		Camera.main.GetComponent<AnimationCamera>().AnimatorOutSlower();
		Camera.main.GetComponent<AnimationCamera>().AnimatorOutShield();
		Camera.main.GetComponent<AnimationCamera>().EnableShake(false);
		if (VRmode) {

			_instance.cam2.GetComponent<AnimationCamera>().AnimatorOutSlower();
			_instance.cam2.GetComponent<AnimationCamera>().AnimatorOutShield();
			_instance.cam2.GetComponent<AnimationCamera>().EnableShake(false);

		}

		_player.ResetPozCam ();
		//sinon ya des erreur dans le script faut fair euen meture er reinit du skybox de reinit
		GameObject.Find ("DisplaySlower").GetComponent<DisplayBooster>().HideAndDesableBooster();
		GameObject.Find ("DisplayShield").GetComponent<DisplayBooster>().HideAndDesableBooster();
		//kill showing Levelnumber
		_story.displayNumberLevel.GetComponent<ShowLevelNumber> ().DisableGotoCenter ();
		if(modeViewScreenType>0){
			GameObject.Find ("SpaceShip").GetComponent<GestionSpaceShip>().spaceShips[modeViewScreenType].GetComponent<SpaceShipFunction>().SetVisibleMeshSpaceShip (true);
		}
		//for keyboard
		isPressButton = false;
	}
}
