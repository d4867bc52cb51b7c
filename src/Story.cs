/*
 * Drives an endless asteroid run level by level: it picks a level, calls the matching Step_N or
 * StepSky by name through SendMessage, and each step sets spawn intervals and sizes on
 * InstanciateAsteroid, starts a self-rescheduling spawn coroutine and sets the player's asteroid
 * mode. Update counts each level's 25 seconds, eases asteroid speed and field of view, and fades
 * wall colours. When time is up, spawning stops and the next level waits until no asteroid
 * remains; after Step_22 a coroutine moves the scene into the sky world. Shared gates let spawns
 * through only after timeDelayToCallAsteroid.
 */
using UnityEngine;
using System.Collections;

public class Story : MonoBehaviour
{
	/// <summary>
	/// Step N maps to value N - 1 because step1 is 0; each Step_N method stores its own value in
	/// _stepLevel.
	/// </summary>
	public enum StepLevel {
		step1 = 0,
		step2,
		step3,
		step4,
		step5,
		step6,
		step7,
		step8,
		step9,
		step10,
		step11,
		step12,
		step13,
		step14,
		step15,
		step16,
		step17,
		step18,
		step19,
		step20,
		step21,
		step22,
		step23,
		step24,
		step25,
		step26,
		step27,
		step28,
		step29,
		step30,
		step31,
		step32,
		step33,
		stepLevel2
	}

	public int timetoEnableCol;

	private InstanciateAsteroid	_instance;
	private InstanceAsteoroidOther	_instanceOther;
	private PitchSuperSpeed _pitchSS;
	private GestionSpaceShip gestionSpaceShip;
	private ChangeMaterial	changeMat;

	private Sound			_sound;
	private Player			_player;
	private Score			_score;
	private Menu			menu;
	private Option			_option;

	private LateralV2 		_lateralV2;
	private LateralV3 		_lateralV3;

	/// <summary>
	/// Seconds after a step starts before its spawns and the other-asteroid spawner are let
	/// through; RandomLevel sets 2.75 and SetOffLEvel_2 sets 3.
	/// </summary>
	public float timeDelayToCallAsteroid;

	public float multiplerRMS;

	private float 	darkColorAlpha;
	private float	timeToInstanceV;
	private float	timeToInstanceH;
	private float	timeToInstanceO;
	private float 	timeToInstanceR;
	private float	timeToInstanceC;
	
	public StepLevel _stepLevel;

	private float 	initPosAsteL0;
	private float 	initPosAsteL1;
	/// <summary>
	/// True while the lateral asteroids are shown or moving; EnableAsteroidL acts only when it is
	/// false and the disable paths act only when it is true.
	/// </summary>
	public bool			lateralIsEnable;
	/// <summary>
	/// Flicker toggle flipped between 0 and 1 by EnableTransAsteroidL; 0 shows the lateral meshes,
	/// 1 hides them.
	/// </summary>
	private byte			colorAsteroidL;
	/// <summary>
	/// Target asteroid speed for the current level; Update eases the actual speed toward this plus
	/// forceSuperSpeed, and CalculForceTemp raises it once per level.
	/// </summary>
	public float 	forceTemp;
	/// <summary>
	/// Super speed flags for the normal and sky worlds; InitAsteroid clears both and most checks
	/// treat either one as super speed.
	/// </summary>
	private bool 	superSpeed;
	private bool 	superSpeedSky;
	/// <summary>
	/// Super speed asteroid tint, copied from RandcolorAsteroid by the EnableSuperSpeedColor
	/// methods.
	/// </summary>
	private float[]	colorAsteroid;
	/// <summary>
	/// Current wall rim colour as r, g, b; Update eases it toward the super speed colour or toward
	/// 0.75 grey and writes it to both wall materials.
	/// </summary>
	public float[]	colorWall;
	private float[]	RandcolorAsteroid;
	/// <summary>
	/// Base asteroid colour used outside super speed; picked from _colorAsteroidInitiate in Start
	/// and LevelSkyTolevelNormal, or from the sky palette plus 0.1 when entering the sky world.
	/// </summary>
	private float[]	InitcolorAsteroid;


	/// <summary>
	/// Upper bound of the level window RandomLevel picks from; Start_Game sets it to 4 and each
	/// normal level raises it by 2.
	/// </summary>
	public int maxLevelCall;
	/// <summary>
	/// Current sky world step, 1 to 23 in order, then random; reset to 0 when the sky world starts
	/// or ends.
	/// </summary>
	public int levelSky;
	/// <summary>
	/// Set once levelSky reaches 23; from then on sky steps are picked at random instead of in
	/// order.
	/// </summary>
	private bool RandomLevelSky;

	public GameObject pcTutoRLUD;
	public GameObject pcTutoRL;
	public GameObject pcTutoUD;
	public GameObject displayNumberLevel;
	public GameObject _sky;

	/// <summary>
	/// Divisor of the per-level speed increase in CalculForceTemp; it grows each level so every
	/// increase is smaller than the last.
	/// </summary>
	private float	addforceByStep;
	/// <summary>
	/// fovTemp is the field of view held at the speed threshold and raised by one each level;
	/// fovtemp2 is eased toward it once the speed is 550 or more.
	/// </summary>
	private float	fovTemp;
	private float	fovtemp2;
	/// <summary>
	/// EnableTiltShiftHdr allows the radial blur; OneTimeTiltShiftHdr becomes false when super
	/// speed starts and true again once the blur has faded, so the blur filter is switched off a
	/// single time per super speed.
	/// </summary>
	private bool  	EnableTiltShiftHdr;
	private bool	OneTimeTiltShiftHdr;
	/// <summary>
	/// Extra speed on top of forceTemp during super speed; starts at forceTemp / 50 and grows by 20
	/// per second in Update.
	/// </summary>
	private float	forceSuperSpeed;
	/// <summary>
	/// Spacing passed as longEspace by lateral steps; longueurInst is used by the others and grows
	/// with speed in CalculForceTemp.
	/// </summary>
	private int		longueurLat;
	public float 	longueurInst;
	public bool 	StateLevel2;
	public bool 	EnableOtherPostionAsteroid;
	/// <summary>
	/// True when the level timer is not running, either because a transition has started or the
	/// game was stopped; RandomLevel clears it and resets the timer.
	/// </summary>
	private bool 	boolInvokeTransitionRandomLevel = true;
	/// <summary>
	/// Count of levels shown to the player, raised by DisplayNumberLevel and reset in Start_Game.
	/// </summary>
	private int 	numberLevel;
	/// <summary>
	/// Gate that spawn coroutine links check before spawning; it opens only after
	/// timeDelayToCallAsteroid of unpaused time since the step started.
	/// </summary>
	private bool 	canInstanceAsteroid;
	/// <summary>
	/// Set by Step_22 so the next level transition starts the sky world instead of another normal
	/// level.
	/// </summary>
	private bool	isTransitionToLevelSky;
	public bool		isLevelSky;
	/// <summary>
	/// Base for the super speed field of view, set from fovTemp each level; super speed aims at
	/// this plus 20.
	/// </summary>
	private float	lastFOV;
	/// <summary>
	/// Fog colour captured in Start and restored by SetOffLEvel_2.
	/// </summary>
	private Color	colorInitFog;
	/// <summary>
	/// Fog density that InitAsteroid restores after a super speed step changed it.
	/// </summary>
	private float	currentFogDensity;
	/// <summary>
	/// Offset added to the field of view at high speed: eased toward -5 or 5 in horizontal asteroid
	/// mode depending on the view type, and toward 0 otherwise.
	/// </summary>
	private float	fovAsteroidHorizontal;

	
	/// <summary>
	/// Handle to the most recently started spawn coroutine link; each link replaces it with the
	/// next one, and StopCallAsteroid stops the one stored here.
	/// </summary>
	public System.Collections.IEnumerator coroutine;
	public int coroutineCounter;
	/// <summary>
	/// Handles kept so StopCallAsteroid and StopCoroutineTransitionToLevelSky can stop these
	/// coroutines later.
	/// </summary>
	private System.Collections.IEnumerator coroutineOtherAsteroid;
	private System.Collections.IEnumerator	coroutineTransitionToLevelSky;
	
	public Color[]	 _colorAsteroidInitiate;
	public Color[]	 _colorAsteroidInitiateLevelSky;
	
	public Color[]	 _colorWallInitiate;
    
	public Color	initColorSkyBoxLevelSky;
	public Color	initColorSkyBox;

	/// <summary>
	/// Index into _colorWallInitiate chosen at each super speed start; Update eases the walls
	/// toward that colour.
	/// </summary>
	public int   	selectColorWall;

	public GameObject[] ShowTextTuto;
	
	/// <summary>
	/// One flag per tutorial text, 0 when not yet shown and 1 once shown; Start replaces the array
	/// with six entries and loads them from PlayerPrefs.
	/// </summary>
	public int[] 	numTutoShowing;

	public Material latWall;
	public Material latWallDance;
	public Color[]	colorLatWall;
    public Color[]	colorLatWallDance;
	
	/// <summary>
	/// Variant passed to InstanceOtherAsteroidVertical by the sky steps that use the other vertical
	/// spawner.
	/// </summary>
	private int		selectAsteroidOtherVertical;

	/// <summary>
	/// Seconds spent in the current level, counted by InvokeTransitionRandomLevel; the level ends
	/// when it passes timeForOneLevel.
	/// </summary>
	private float 	timeInvokeTransitionRandomLevel;
	private int		timeForOneLevel;

	/// <summary>
	/// boolInstanceAsteroid stops the spawn delay timer once it has fired, timeInstanceAsteroid
	/// counts that delay, and isIntancingAsteroid keeps spawn coroutine chains rescheduling
	/// themselves.
	/// </summary>
	private bool	boolInstanceAsteroid;
	private float	timeInstanceAsteroid;
	private bool 	isIntancingAsteroid;

	/// <summary>
	/// Multiplies every spawn interval and picks the spacing factor: above 1 gives smaller speed
	/// steps and 2.4 times spacing, exactly 1 gives 2.2, below 1 gives 2.
	/// </summary>
	public float 	difficultyTime;

	private int level;

	/// <summary>
	/// interm is the target speed, forceTemp plus forceSuperSpeed; interm2 is the eased speed that
	/// Update writes to the spawner.
	/// </summary>
	private float 	interm2;
	private float	interm;

	public float	multipleForSuperSpeed;
	/// <summary>
	/// The play timer shows the level number 0.5 seconds after RandomModeGame; the stop timer hides
	/// the rotating tutorial image 3 seconds after PlayTutoRotate. Both count in
	/// timeInvokeTutoRotate.
	/// </summary>
	private bool	boolInvokeTutoRotatePlay;
	private bool	boolInvokeTutoRotateStop;
	private float	timeInvokeTutoRotate;

	/// <summary>
	/// Random sub form index 0 to 8 picked when a vertical spawn chain starts; GetNumberSubForm
	/// hands it out.
	/// </summary>
	private int		numberSubForm;
	public Material matSubForm;


	/// <summary>
	/// Current horizontal spawn interval in seconds, as last computed by the full InitAsteroid.
	/// </summary>
	public float GetTimeToInstanceH()
	{
		return timeToInstanceH;
	}

	/// <summary>
	/// Sum of the normal level window bound and the sky step, e.g. maxLevelCall 24 with levelSky 3
	/// gives 27.
	/// </summary>
	public int GetCurrentRealLevel()
	{
		return maxLevelCall + levelSky;
	}

	/// <summary>
	/// Writes each tutorial flag under its own key, numTutoShowing0 to numTutoShowing5 for the six
	/// flags.
	/// </summary>
	private void		SaveTutoShowing()
	{
		for (int i = 0; i < numTutoShowing.Length; i++) {
			PlayerPrefs.SetInt("numTutoShowing" + i.ToString(), numTutoShowing[i]);
		}
	}

	/// <summary>
	/// Reads the flags back; a key never written reads as 0, so on a fresh install every tutorial
	/// is still pending.
	/// </summary>
	private void		LoadTutoShowing()
	{
		for (int i = 0; i < numTutoShowing.Length; i++) {
			numTutoShowing[i] = PlayerPrefs.GetInt("numTutoShowing" + i.ToString());
		}
	}

	/// <summary>
	/// Marks every tutorial as already shown in memory only, without saving.
	/// </summary>
	private void		LoadTutoShowingToOne()
	{
		for (int i = 0; i < numTutoShowing.Length; i++) {
			numTutoShowing[i] = 1;
		}
	}

	public int	GetNumberLevel()
	{
		return numberLevel;
	}

	/// <summary>
	/// Each FindGameObjectWithTag lookup expects its tagged object to exist in the scene when Start
	/// runs, since GetComponent is called on the result straight away.
	/// </summary>
	void Start()
	{
		coroutineCounter = 0;
		timeForOneLevel = 25;
		EnableOtherPostionAsteroid = false;
		RandomLevelSky = false;
		colorInitFog = RenderSettings.fogColor;
		longueurLat = 100;
		longueurInst = 600;
		_sound = GameObject.FindGameObjectWithTag ("Sound").GetComponent<Sound>();
		_score = GameObject.FindGameObjectWithTag ("Score").GetComponent<Score>();
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent<Menu>();
		_pitchSS = GameObject.FindGameObjectWithTag ("PitchSuperSpeed").GetComponent<PitchSuperSpeed>();
		gestionSpaceShip = GameObject.Find ("SpaceShip").GetComponent<GestionSpaceShip>();
		_lateralV2 = GameObject.FindGameObjectWithTag("LateralV2").GetComponent<LateralV2>();
		_lateralV3 = GameObject.FindGameObjectWithTag("LateralV3").GetComponent<LateralV3>();
		changeMat = GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>();
		_instance = GameObject.FindGameObjectWithTag ("Instantiate").GetComponent<InstanciateAsteroid>();
		_instanceOther = GameObject.FindGameObjectWithTag ("Instantiate").GetComponent<InstanceAsteoroidOther>();
		_player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>();
		_option = GameObject.FindGameObjectWithTag ("Option").GetComponent<Option>();
		// The six-entry array must exist before LoadTutoShowing, which sizes its loop by it.
		numTutoShowing = new int[6];
		LoadTutoShowing();

		// In VR mode tutorial texts are skipped for this session.
		if (menu.VRmode == true) {
			LoadTutoShowingToOne();
		}

		superSpeed = false;
		_instance.AsteroidSurpriseDisable();
		superSpeedSky = false;
		_sky.GetComponent<Clouds>().DesableLightning();
		forceSuperSpeed = 0f;
		colorAsteroid = new float[3];
		colorWall = new float[3];
		RandcolorAsteroid = new float[3];
		InitcolorAsteroid = new float[3];
		forceTemp = 200f;
		lateralIsEnable = false;
		// Hides both lateral asteroids and clears lateralIsEnable before any level runs.
		DesableTransOffAsteroidL();
		int randomAsteroidcolor = 0;
		// Random.Range with int bounds excludes the upper bound, so every palette index from 0 to
		// Length - 1 can be picked.
		randomAsteroidcolor = Random.Range(0, _colorAsteroidInitiate.Length);
		InitcolorAsteroid[0] = _colorAsteroidInitiate[randomAsteroidcolor].r;
		InitcolorAsteroid[1] = _colorAsteroidInitiate[randomAsteroidcolor].g;
		InitcolorAsteroid[2] = _colorAsteroidInitiate[randomAsteroidcolor].b;
		SetColorAsteroid();
		_score.scoreCurrentText.gameObject.SetActive(false);
		EnableTiltShiftHdr = true;
		OneTimeTiltShiftHdr = true;

		// Radial blur starts at zero strength; GestionTiltShiftHdr raises it only during super
		// speed.
		CameraFilterPack_Blur_Radial_Fast.ChangeValue = 0f;
		initColorSkyBox = Camera.main.backgroundColor;

		// The spawn delay timer starts stopped until a CallInstance method restarts it.
		boolInstanceAsteroid = true;
		isIntancingAsteroid = false;
		timeInstanceAsteroid = 0f;

		TestForceTemp();
	}

	/// <summary>
	/// Either world's super speed counts.
	/// </summary>
	public bool	GetSuperSpeed()
	{
		return superSpeed || superSpeedSky;
	}

	public void	SetSuperSpeed(bool set)
	{
		superSpeed = set;
		superSpeedSky = set;
	}

	/// <summary>
	/// Resets only speed and step divisor; Start_Game sets its own values when the next run begins.
	/// </summary>
	public void		ReInitStoryToMenu()
	{
		forceTemp = 200f;
		addforceByStep = 1f;
	}

	public void	SetRandomColorAsteroid(float[] _color)
	{

	}

	/// <summary>
	/// Leaves the sky world first if needed, then zeroes the eased speed so the run starts slow:
	/// with forceTemp 300 and a first CalculForceTemp step of 500, interm2 climbs from 0 toward
	/// 800.
	/// </summary>
	public void	Start_Game()
	{
		if (isLevelSky == true)
			LevelSkyTolevelNormal();
		ResetInterm2();
		fovAsteroidHorizontal = 0f;
		numberLevel = 0;
		forceTemp = 300;	
		_instance.forceMoveAste = forceTemp;
		addforceByStep = 1f;
		// With 4, the first RandomLevel picks level 2 or 3.
		maxLevelCall = 4;
		// RandomLevel must run before RandomModeGame, which reads the asteroid mode the chosen
		// step set.
		RandomLevel();   
		RandomModeGame();
		// Cleared so a flag left by Step_22 in an earlier run does not send this run to the sky
		// world.
		isTransitionToLevelSky = false;
		RandomLevelSky = false;
		GameObject.FindGameObjectWithTag("Health").GetComponent<ProgressBarLife>().EnableProgressBarGO(true);
		GameObject.FindGameObjectWithTag ("Health").GetComponent<ProgressBarLife>().ResetProgressBar();
		if (menu.VRmode == true) {
			GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().EnableCamGaming();
		}
		if (menu.modeViewScreenType > 0) {
			gestionSpaceShip.spaceShips[menu.modeViewScreenType].GetComponent<SpaceShipFunction>().ResetFxFire();
		}
	}

	/// <summary>
	/// Resumes after a stop: if the level still has time left the current step is run again from
	/// scratch, otherwise the level transition starts.
	/// </summary>
	public void Continue_Game()
	{
		_instance.InstanceContainAsteroid();

		if (timeInvokeTransitionRandomLevel <= timeForOneLevel) {
			// Restarts the level timer that StopGameCalling halted, keeping the time already
			// spent.
			boolInvokeTransitionRandomLevel = false;
			if (!isLevelSky) {
				// SendMessage calls the private Step_N method of the current level by name.
				SendMessage ("Step_"+level.ToString());
			} else {
				SendMessage ("StepSky",levelSky); 
			}
			if (superSpeed || superSpeedSky) {
				_pitchSS.ChangeStateSoundPitch(true);
			}
		} else {
			TransitionRandomLevel();
		}
		GameObject.FindGameObjectWithTag("Health").GetComponent<ProgressBarLife>().EnableProgressBarGO(true);
		GameObject.FindGameObjectWithTag ("Health").GetComponent<ProgressBarLife>().ResetProgressBar();
		if (menu.VRmode == true) {
			GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().EnableCamGaming();
		}
	}

	/// <summary>
	/// Normal world: picks a level from maxLevelCall - 2 to maxLevelCall - 1 and moves the window
	/// up by 2. Traced from Start_Game's 4: 2 or 3, then 4 is forced, then 6 or 7, 8 or 9, 10 or
	/// 11, then 13 forced, 14 or 15, 16 or 17, 19 forced, then 22 forced, whose step sets
	/// isTransitionToLevelSky. Past 29 the window becomes any level from 1 to 30.
	/// </summary>
	private void	RandomLevel()
	{
		_instance.InstanceContainAsteroid();
		// Spawns of the new step wait this long after it starts.
		timeDelayToCallAsteroid = 2.75f;
		if (!isLevelSky) {	
			if (maxLevelCall <= 29) {
				level = Random.Range(maxLevelCall - 2, maxLevelCall);
				if (maxLevelCall - 2 <= 4 && maxLevelCall > 4)
					level = 4;
				if (maxLevelCall - 2 <= 13 && maxLevelCall > 13)
					level = 13;
				if (maxLevelCall - 2 < 19 && maxLevelCall >= 19)
					level = 19;
				if (maxLevelCall -1 < 22 && maxLevelCall >= 22)
					level = 22;
				maxLevelCall += 2;
			} else {
				maxLevelCall = 31;
				level = Random.Range(1, maxLevelCall);
			}

			string stepLevel = "Step_"+level.ToString();
		
			// Speed is raised before the step runs, so the step's spawn intervals use the new
			// forceTemp.
			CalculForceTemp();

			SendMessage (stepLevel);
		} else {
			// Sky world: steps 1 to 23 in order, then random steps 1 to 22 because the int upper
			// bound is excluded.
			if (RandomLevelSky == false) {
				levelSky = levelSky + 1;
				RandomLevelSky = (levelSky == 23) ? true : false;
			} else {
				levelSky = Random.Range(1, 23);
			}
			CalculForceTemp();
			SendMessage ("StepSky",levelSky); 
		}
		// Starts the delayed opening of the other-asteroid spawner for this level.
		CallAsteroidOther();
		timeInvokeTransitionRandomLevel = 0f;
		boolInvokeTransitionRandomLevel = false;
		
	}

	/// <summary>
	/// Called each unpaused frame from Update; counts level time and, on the first frame past
	/// timeForOneLevel, sets the flag so the transition starts only once.
	/// </summary>
	private void	InvokeTransitionRandomLevel()
	{
		if (TimeGestion.setTimePause == false && boolInvokeTransitionRandomLevel == false) {
			timeInvokeTransitionRandomLevel = timeInvokeTransitionRandomLevel + Time.deltaTime;
			if (timeInvokeTransitionRandomLevel > timeForOneLevel)
			{
				boolInvokeTransitionRandomLevel = true;
				TransitionRandomLevel();
			}
		}
	}

	/// <summary>
	/// Restores normal-world fog, removes the skybox, hides the third wall and sets the spawn delay
	/// to 3 seconds; fog density depends on the option's filter number and is saved as
	/// currentFogDensity for later restores.
	/// </summary>
	public void		SetOffLEvel_2()
	{
		StateLevel2 = false;
		RenderSettings.fogColor = colorInitFog;
		switch (_option.filterNumber)
		{
			case 1:
				RenderSettings.fogDensity = 0.00025f;
				break;
			case 2: 
				RenderSettings.fogDensity = 0.00035f;
				break;
			case 3:
				RenderSettings.fogDensity = 0.00027f;
				break;
			default:
				RenderSettings.fogDensity = 0.00035f;
				break;
			
		}
		currentFogDensity = RenderSettings.fogDensity;
		RenderSettings.skybox = null;
        timeDelayToCallAsteroid = 3f;
		_instance.Wall[0].GetComponent<MeshRenderer>().enabled = true;
		_instance.Wall[1].GetComponent<MeshRenderer>().enabled = true;
		_instance.Wall[2].GetComponent<MeshRenderer>().enabled = false;
		CameraFilterPack_Colors_DarkColor.ChangeValue = 1.5f;
		if (menu.modeViewScreenType != 0) {
			gestionSpaceShip.spaceShips[menu.modeViewScreenType].GetComponent<SpaceShipFunction>().ResetColorSpaceShip();
		}
	}

	private void	TransitionRandomLevel()
	{
		// Stops spawning first so the field can empty before the next level.
		StopCallAsteroid();
		TransitionRandomLevelNext();
	}

	/// <summary>
	/// Polls once per second through Invoke until no asteroid is present and the game is not
	/// paused, then starts the next level or, if Step_22 set the flag, the sky world coroutine.
	/// </summary>
	private void	TransitionRandomLevelNext()
	{
		if (_instance.CheickPresentASteroid() == 0 && TimeGestion.setTimePause == false) {
			if (isTransitionToLevelSky == false) {
				_pitchSS.ChangeStateSoundPitch(false);
				Camera.main.GetComponent<AnimationCamera>().EnableShake(false);
				if (menu.VRmode == true) {
					_instance.cam2.GetComponent<AnimationCamera>().EnableShake(false);
				}
				RandomLevel();   
				RandomModeGame();
			} else {
				_pitchSS.ChangeStateSoundPitch(false);
				Camera.main.GetComponent<AnimationCamera>().EnableShake(false);
				if (menu.VRmode == true) {
					_instance.cam2.GetComponent<AnimationCamera>().EnableShake(false);
				}
				coroutineTransitionToLevelSky = TransitionToLevelSky ();
				StartCoroutine (coroutineTransitionToLevelSky);
				// Cleared so the sky transition starts only once.
				isTransitionToLevelSky = false;
			}
		} else {
			Invoke("TransitionRandomLevelNext", 1f);
		}
	}

	/// <summary>
	/// Halts the level timer and cancels pending level transitions and mode changes; spawn
	/// coroutines are stopped separately by StopCallAsteroid.
	/// </summary>
	public void		StopGameCalling()
	{
		if (boolInvokeTransitionRandomLevel == false) {
			boolInvokeTransitionRandomLevel = true;
		}
		if (IsInvoking("TransitionRandomLevelNext")) {
			CancelInvoke("TransitionRandomLevelNext");
		}
		if (IsInvoking("RandomModeGame")) {
			CancelInvoke("RandomModeGame");
		}
        GameObject.FindGameObjectWithTag("MissedImpactFX").GetComponent<MissedImpactFX>().StopMissedImpactFx();
	}

	/// <summary>
	/// Formats the integer part of a value with spaces between thousands, e.g. 1234567 becomes 1
	/// 234 567 and 12345 becomes 12 345. Values of 100000000 and more give 0.
	/// </summary>
	private string	convertIntToString(float value)
	{
		string result = null;

		result = ((int)value).ToString();

		if (value < 1000)
		{
			return result;
		}
		else if (value >= 1000 && value < 10000)
		{
			return result[0] + " " + result[1] + result[2] + result[3];
		}
		else if (value >= 10000 && value < 100000)
		{
			// Adding string.Empty first keeps the char additions as string concatenation; char
			// plus char would add their numeric codes.
			return result[0]+ string.Empty + result[1] + " " + result[2] + result[3] + result[4];
		}
		else if (value >= 100000 && value < 1000000)
		{
			return result[0] + string.Empty + result[1] + string.Empty + result[2] + " " + result[3] + result[4] + result[5];
		}
		else if (value >= 1000000 && value < 10000000)
		{
			return result[0]+ " " + result[1] + string.Empty + result[2] + string.Empty + result[3] + " " + result[4] + result[5] + result[6];
		}
		else if (value >= 10000000 && value < 100000000)
		{
			return result[0] + string.Empty + result[1] + " " + result[2] + string.Empty + result[3] + string.Empty + result[4] + " " + result[5] + result[6] + result[7];
		}
		else
		{
			return "0";
		}

	}

	/// <summary>
	/// Eases the radial blur toward 0.4 during super speed; afterwards eases it toward 0 at twice
	/// that rate and, once below 0.01, switches the blur filter off a single time.
	/// </summary>
	private void	GestionTiltShiftHdr()
	{
		if (EnableTiltShiftHdr)
		{
			if (superSpeed || superSpeedSky)
			{
				CameraFilterPack_Blur_Radial_Fast.ChangeValue = Mathf.SmoothStep(CameraFilterPack_Blur_Radial_Fast.ChangeValue, 0.4f, Time.deltaTime * 2f);
			}
			if (superSpeed == false && superSpeedSky == false && OneTimeTiltShiftHdr == false)
			{
				CameraFilterPack_Blur_Radial_Fast.ChangeValue = Mathf.SmoothStep(CameraFilterPack_Blur_Radial_Fast.ChangeValue, 0f, Time.deltaTime * 4f);
				if (CameraFilterPack_Blur_Radial_Fast.ChangeValue < 0.01f)
				{
					OneTimeTiltShiftHdr = true;
					menu.EnabledFilterBlur(false);
				}
			}
		}
	}

	/// <summary>
	/// Zeroing the eased speed makes Update ramp the asteroid speed up from rest.
	/// </summary>
	public void	ResetInterm2()
	{
		interm2 = 0f;
	}

	/// <summary>
	/// Spawn delay timer: after a CallInstance method resets it, it opens canInstanceAsteroid once
	/// timeDelayToCallAsteroid seconds of unpaused time have passed, e.g. 2.75 s after a
	/// RandomLevel step.
	/// </summary>
	private void EnableInstanceAsteroid()
	{
		if (TimeGestion.setTimePause == false && boolInstanceAsteroid == false)
		{
			timeInstanceAsteroid = timeInstanceAsteroid + Time.deltaTime;
			if (timeInstanceAsteroid > timeDelayToCallAsteroid)
			{
				boolInstanceAsteroid = true;
				canInstanceAsteroid = true;
			}
		}
	}

	/// <summary>
	/// Does nothing while paused. Order matters: level timer, blur, tutorial timer and spawn delay
	/// run first, then the speed easing, whose result drives the field of view.
	/// </summary>
	void Update ()
	{

		if (TimeGestion.setTimePause == false) {
			
			if (menu.VRmode == true) {
				// The second VR camera copies the first camera's field of view every frame.
				_instance.cam2.fieldOfView = _instance.cam.fieldOfView;
			}

			InvokeTransitionRandomLevel();
			GestionTiltShiftHdr();
			TimeDispalyTutoRotate();

			EnableInstanceAsteroid();

			interm = forceTemp + forceSuperSpeed;
			// Lerp by half the frame time moves the speed a little toward the target each frame;
			// after a Start_Game reset it climbs from 0 toward, for example, 800.
			interm2 = Mathf.Lerp(interm2, interm, Time.deltaTime / 2f);
			_instance.forceMoveAste = interm2 ;

			// Below 550 the field of view follows speed directly, e.g. 460 / 23 = 20 degrees, and
			// that value is kept as the base; from 550 on the field of view is eased instead.
			if (_instance.forceMoveAste < 550) {

				if (SelectPlatform.IsMobilePlatForm() == false) {
					_instance.cam.fieldOfView = (_instance.forceMoveAste / 23);
				} else {
					_instance.cam.fieldOfView = (_instance.forceMoveAste / 23);
				}
				fovTemp = _instance.cam.fieldOfView;
				fovtemp2 = fovTemp;
			} else {
				fovtemp2 = Mathf.Lerp(fovtemp2, fovTemp, Time.deltaTime);

				if (_player.ReturnModeAsteroid() == 1) {
					if (menu.modeViewScreenType == 0 ) {
						fovAsteroidHorizontal = Mathf.Lerp(fovAsteroidHorizontal, -5f, Time.deltaTime / 1.5f);
					} else {
						fovAsteroidHorizontal = Mathf.Lerp(fovAsteroidHorizontal, 5f, Time.deltaTime / 1.5f);
					}
				} else {
					fovAsteroidHorizontal = Mathf.Lerp(fovAsteroidHorizontal, 0, Time.deltaTime / 1.5f);
				}

				
				// Super speed aims at lastFOV + 20 plus the horizontal offset; the normal world
				// uses SmoothStep scaled by multipleForSuperSpeed, the sky world Lerp at twice the
				// frame time.
				if (superSpeed ==  true) {
					_instance.cam.fieldOfView = Mathf.SmoothStep(_instance.cam.fieldOfView, lastFOV + 20f + fovAsteroidHorizontal, Time.deltaTime * multipleForSuperSpeed );
				} else if( superSpeedSky == true ){
					_instance.cam.fieldOfView = Mathf.Lerp(_instance.cam.fieldOfView, lastFOV + 20f + fovAsteroidHorizontal, Time.deltaTime * 2f );
				} else {
					_instance.cam.fieldOfView = Mathf.Lerp(_instance.cam.fieldOfView, fovtemp2 + fovAsteroidHorizontal, Time.deltaTime );
				}
			}


			if (superSpeed == true || superSpeedSky == true) {

				// The colour is eased only while all three channels are more than 0.01 from the
				// target; once any channel is within 0.01 the materials are no longer updated.
				if ((colorWall[0] > (_colorWallInitiate[selectColorWall].r + 0.01f) || colorWall[0] < (_colorWallInitiate[selectColorWall].r - 0.01f)) && (colorWall[1] > (_colorWallInitiate[selectColorWall].g + 0.01f) || colorWall[1] < (_colorWallInitiate[selectColorWall].g - 0.01f)) && (colorWall[2] > (_colorWallInitiate[selectColorWall].b + 0.01f) || colorWall[2] < (_colorWallInitiate[selectColorWall].b - 0.01f))) {
					colorWall[0] = Mathf.Lerp(colorWall[0], _colorWallInitiate[selectColorWall].r, Time.deltaTime);
					colorWall[1] = Mathf.Lerp(colorWall[1], _colorWallInitiate[selectColorWall].g, Time.deltaTime);
					colorWall[2] = Mathf.Lerp(colorWall[2], _colorWallInitiate[selectColorWall].b, Time.deltaTime);
					_instance.matWall[0].SetColor("_RimColor", new Color(colorWall[0],colorWall[1],colorWall[2]));
					_instance.matWall[1].SetColor("_RimColor", new Color(colorWall[0],colorWall[1],colorWall[2]));
				}
				// Super speed keeps adding 20 speed per second on top of forceTemp.
				forceSuperSpeed = forceSuperSpeed + (Time.deltaTime * 20f);

			} else {
				// Outside super speed the rim colour eases back toward 0.75 grey under the same
				// all-channels rule.
				if ((colorWall[0] > 0.76 || colorWall[0] < 0.74) && (colorWall[1] > 0.76 || colorWall[1] < 0.74) && (colorWall[2] > 0.76 || colorWall[2] < 0.74)) {
					colorWall[0] = Mathf.Lerp(colorWall[0], 0.75f, Time.deltaTime);
					colorWall[1] = Mathf.Lerp(colorWall[1], 0.75f, Time.deltaTime);
					colorWall[2] = Mathf.Lerp(colorWall[2], 0.75f, Time.deltaTime);
					_instance.matWall[0].SetColor("_RimColor", new Color(colorWall[0],colorWall[1],colorWall[2]));
					_instance.matWall[1].SetColor("_RimColor", new Color(colorWall[0],colorWall[1],colorWall[2]));
				}
			}
		}
	}

	/// <summary>
	/// Writes the asteroid material colour: the random super speed tint in the normal world, fixed
	/// 0.17 grey in the sky world, or the base colour outside super speed.
	/// </summary>
	private void	SetColorAsteroid()
	{
		if (superSpeed == true || superSpeedSky == true) {
			if (!isLevelSky) {
				changeMat.matAsteroid.SetColor ("_Color", new Color (colorAsteroid [0], colorAsteroid [1], colorAsteroid [2]));
			} else {
				changeMat.matAsteroid.SetColor ("_Color", new Color (0.17f, 0.17f, 0.17f));
			}
			changeMat.matAsteroid.SetColor ("_SColor", new Color (0.2f, 0.2f, 0.2f));
		} else {
			changeMat.matAsteroid.SetColor ("_Color", new Color (InitcolorAsteroid [0], InitcolorAsteroid[1], InitcolorAsteroid [2]));
		}
	}

	/// <summary>
	/// The checks run in sequence on ReturnModeAsteroid: 0 sets game mode 1; 1 sets score parity
	/// when the view type is 0, e.g. score 1501 gives 1, or 0 for other view types; 2 sets 1. It
	/// then arms the timer that shows the level number.
	/// </summary>
	private void	RandomModeGame()
	{
		if (_player.ReturnModeAsteroid() == 0) {
			_player.SetModeGame (1);
		}
		
		if (_player.ReturnModeAsteroid() == 1) {
			if (menu.modeViewScreenType == 0)
				_player.SetModeGame((int)(_score.scoreCurrent)%2);
			else
				_player.SetModeGame(0);

		}
		
		if (_player.ReturnModeAsteroid() == 2) {
			_player.SetModeGame(1);
		}
		
		_player.SmoothMoveOneShot();
		boolInvokeTutoRotatePlay = true;
		timeInvokeTutoRotate = 0f;
				
	}
	
	/// <summary>
	/// Increments the level counter, shows LEVEL N and records the level with the MelnoVia
	/// component.
	/// </summary>
	private void	DisplayNumberLevel()
	{
		numberLevel++;
		displayNumberLevel.GetComponent<TextMesh>().text = "LEVEL " + numberLevel;
		displayNumberLevel.GetComponent<ShowLevelNumber>().EnableGotoCenter();
		GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>().AddAction("Level " + numberLevel.ToString());
	}

	/// <summary>
	/// Both timers share timeInvokeTutoRotate, and each resets it when it fires.
	/// </summary>
	private void	TimeDispalyTutoRotate()
	{
		if (TimeGestion.setTimePause == false) {
			if(boolInvokeTutoRotatePlay == true){
				timeInvokeTutoRotate = timeInvokeTutoRotate + Time.deltaTime;
				if(timeInvokeTutoRotate > 0.5f)
				{
					boolInvokeTutoRotatePlay = false;
					boolInvokeTutoRotateStop = false;
					timeInvokeTutoRotate = 0f;
					DisplayNumberLevel();
				}
			}
			if(boolInvokeTutoRotateStop == true){
				timeInvokeTutoRotate = timeInvokeTutoRotate + Time.deltaTime;
				if(timeInvokeTutoRotate > 3f)
				{
					boolInvokeTutoRotateStop = false;
					boolInvokeTutoRotatePlay = false;
					timeInvokeTutoRotate = 0f;
					StopTutoRotate();
				}
			}
		}
	}

	/// <summary>
	/// Shows and starts the rotating tutorial image for the player's moving mode: 1 uses pcTutoUD,
	/// 0 uses pcTutoRL, 2 every renderer under pcTutoRLUD with its parent's rotation. Then arms the
	/// 3 second stop timer.
	/// </summary>
	public void		PlayTutoRotate()
	{
		if (_player.ReturnModeMoving() == 1) {
			pcTutoUD.transform.GetComponent<RotationTutoIMG>().enabled = true;
			pcTutoUD.transform.GetComponent<RotationTutoIMG>().StartRotation();
			foreach(MeshRenderer r in pcTutoUD.transform.GetComponentsInChildren<MeshRenderer>()){
				r.enabled = true;
			}
		}
		if (_player.ReturnModeMoving() == 0) {
			pcTutoRL.transform.GetComponent<RotationTutoIMG>().enabled = true;
			pcTutoRL.transform.GetComponent<RotationTutoIMG>().StartRotation();
			foreach(MeshRenderer r in pcTutoRL.transform.GetComponentsInChildren<MeshRenderer>()){
				r.enabled = true;
			}
		}
		if (_player.ReturnModeMoving() == 2) {
			foreach(MeshRenderer r in pcTutoRLUD.transform.GetComponentsInChildren<MeshRenderer>()){
				r.enabled = true;
				r.transform.parent.GetComponent<RotationTutoIMG>().enabled = true;
				r.transform.parent.GetComponent<RotationTutoIMG>().StartRotation();
			}
		}
		boolInvokeTutoRotateStop = true;
		timeInvokeTutoRotate = 0f;
	}
	
	/// <summary>
	/// If a tutorial image is visible and no button is pressed, shows the matching first-time text;
	/// then hides every renderer and rotation script under the parent of pcTutoUD.
	/// </summary>
	public void		StopTutoRotate()
	{
		if (menu.isPressButton == false) {
			if (pcTutoUD.transform.GetComponentInChildren<MeshRenderer>().enabled == true || pcTutoRL.transform.GetComponentInChildren<MeshRenderer>().enabled == true || pcTutoRLUD.transform.GetComponentInChildren<MeshRenderer>().enabled == true) {
				if (_player.ReturnModeMoving() == 0) {
					ShowTextTutoHorizontal ();
				}
				if (_player.ReturnModeMoving() == 1) {
					ShowTextTutoVeritical ();
				}
				if (_player.ReturnModeMoving() == 2) {
					ShowTextTutoVH ();
				}
			}
		}
		boolInvokeTutoRotateStop = false;
		boolInvokeTutoRotatePlay = false;
		timeInvokeTutoRotate = 0f;
		foreach(MeshRenderer r in pcTutoUD.transform.parent.GetComponentsInChildren<MeshRenderer>()){
			r.enabled = false;
		}
		foreach(RotationTutoIMG r in pcTutoUD.transform.parent.GetComponentsInChildren<RotationTutoIMG>()){
			r.enabled = false;
		}
	}

	/// <summary>
	/// Loops by the flag count, so ShowTextTuto needs at least six entries.
	/// </summary>
	public void		HideTextTuto()
	{
		for (int i = 0; i < numTutoShowing.Length; i++) {
			ShowTextTuto[i].SetActive(false);
		}
	}

	/// <summary>
	/// Each ShowTextTuto method shows its text only once: it pauses the game, marks its flag and
	/// saves all flags.
	/// </summary>
	public void		ShowTextTutoHorizontal()
	{
		if (numTutoShowing[0] == 0) {
			ShowTextTuto[0].SetActive(true);
			menu.PauseForShowTuto();
			numTutoShowing[0] = 1;
			SaveTutoShowing();
		}
	}

	public void		ShowTextTutoVeritical()
	{
		if (numTutoShowing[1] == 0) {
			ShowTextTuto[1].SetActive(true);
			menu.PauseForShowTuto();
			numTutoShowing[1] = 1;
			SaveTutoShowing();
		}
	}

	public void		ShowTextTutoVH()
	{
		if (numTutoShowing[2] == 0) {
			ShowTextTuto[2].SetActive(true);
			menu.PauseForShowTuto();
			numTutoShowing[2] = 1;
			SaveTutoShowing();
		}
	}

	/// <summary>
	/// Slower, destroyer and shield texts also require no pressed button and game state 1.
	/// </summary>
	public void		ShowTextTutoSlower()
	{
		if (numTutoShowing[3] == 0 && menu.isPressButton == false &&  menu.GetStateGame() == 1) {
			ShowTextTuto[3].SetActive(true);
			menu.PauseForShowTuto();
			numTutoShowing[3] = 1;
			SaveTutoShowing();
		}
	}

	public void		ShowTextTutoDestroyer()
	{
		if (numTutoShowing[4] == 0 && menu.isPressButton == false &&  menu.GetStateGame() == 1) {
			ShowTextTuto[4].SetActive(true);
			menu.PauseForShowTuto();
			numTutoShowing[4] = 1;
			SaveTutoShowing();
		}
	}

	public void		ShowTextTutoShield()
	{
		if (numTutoShowing[5] == 0 && menu.isPressButton == false &&  menu.GetStateGame() == 1) {
			ShowTextTuto[5].SetActive(true);
			menu.PauseForShowTuto();
			numTutoShowing[5] = 1;
			SaveTutoShowing();
		}
	}
	
	/// <summary>
	/// Turns the glitch filter on for one second on each camera in use.
	/// </summary>
	private void	EnableCamEffectBad()
	{
		_instance.cam.GetComponent<CameraFilterPack_FX_Glitch1>().enabled = true;
		if (menu.VRmode == true) {
			_instance.cam2.GetComponent<CameraFilterPack_FX_Glitch1>().enabled = true;
		}
		Invoke("DesableCamEffectBad", 1f);
	}
	
	private void	DesableCamEffectBad()
	{
		_instance.cam.GetComponent<CameraFilterPack_FX_Glitch1>().enabled = false;
		if (menu.VRmode == true) {
			_instance.cam2.GetComponent<CameraFilterPack_FX_Glitch1>().enabled = false;
		}
	}
	
	/// <summary>
	/// Starts normal-world super speed: camera shake outside VR, sound pitch, wall colour from 0.4
	/// grey toward a random palette entry, a random dark asteroid tint in 0.3 to 0.35, and extra
	/// speed of forceTemp / 50, e.g. 16 at forceTemp 800. Must run after InitAsteroid, which clears
	/// these.
	/// </summary>
	private void	EnableSuperSpeedColor()
	{
		if (menu.VRmode == false) {
			Camera.main.GetComponent<AnimationCamera>().EnableShake(true);
		}
		_pitchSS.ChangeStateSoundPitch(true);
		colorWall[0] = 0.4f;
		colorWall[1] = 0.4f;
		colorWall[2] = 0.4f;
		TimeGestion.SetTimeSuperSpeed();
		// Update then eases the field of view from this narrow value up toward lastFOV + 20.
		_instance.cam.fieldOfView = 3.5f;
		selectColorWall = Random.Range(0, _colorWallInitiate.Length);
		superSpeed = true;
		RandcolorAsteroid[0] = Random.Range(0.3f, 0.35f);
		RandcolorAsteroid[1] = Random.Range(0.3f, 0.35f);
		RandcolorAsteroid[2] = Random.Range(0.3f, 0.35f);
		colorAsteroid[0] = RandcolorAsteroid[0];
		colorAsteroid[1] = RandcolorAsteroid[1];
		colorAsteroid[2] = RandcolorAsteroid[2];
		SetColorAsteroid();

		forceSuperSpeed = forceTemp / 50f;
		if (EnableTiltShiftHdr) {
			OneTimeTiltShiftHdr = false;
			menu.EnabledFilterBlur(true);
		}
		GameObject.FindGameObjectWithTag("Wall").GetComponent<Wall>().ChangeMatwall();
		_instance.cam.GetComponent<AnimationCamera>().AnimatorSuperSpeedChrom();
		if (menu.VRmode == true) {
			_instance.cam2.GetComponent<AnimationCamera>().AnimatorSuperSpeedChrom();
		}
		GameObject.Find("Particles").GetComponent<ParticleSetting>().ChangeParticle(1);
		if (menu.modeViewScreenType > 0) {
			gestionSpaceShip.spaceShips[menu.modeViewScreenType].GetComponent<SpaceShipFunction>().AddFxFireSuperSpeed();
		}
		// Super speed fog density depends on the option's filter number; InitAsteroid restores
		// currentFogDensity at the next step.
		switch (_option.filterNumber)
		{
		case 1:
			RenderSettings.fogDensity = 0.00022f;
			break;
		case 2: 
			RenderSettings.fogDensity = 0.00025f;
			break;
		case 3:
			RenderSettings.fogDensity = 0.00027f;
			break;
		default:
			RenderSettings.fogDensity = 0.0003f;
			break;
			
		}
	}

	/// <summary>
	/// Sky world super speed: like EnableSuperSpeedColor, but also recolours the sky background
	/// with a random palette entry at half strength, tints the clouds, enables skybox and
	/// lightning, and sets the blur straight to 0.5.
	/// </summary>
	private void	EnableSuperSpeedColorSky()
	{
		if (menu.VRmode == false) {
			Camera.main.GetComponent<AnimationCamera> ().EnableShake (true);
		}
		_pitchSS.ChangeStateSoundPitch(true);
		colorWall[0] = 0.4f;
		colorWall[1] = 0.4f;
		colorWall[2] = 0.4f;
		TimeGestion.SetTimeSuperSpeedSky();
		_instance.cam.fieldOfView = 1.5f;
		selectColorWall = Random.Range(0, _colorWallInitiate.Length);
		int select = Random.Range(0, _colorWallInitiate.Length);
		if (isLevelSky)
			GameObject.Find("SKY").GetComponent<Clouds>().ChangeColorCamBackGround(_colorWallInitiate[select].r * 0.5f, _colorWallInitiate[select].g * 0.5f, _colorWallInitiate[select].b * 0.5f);
		_sky.GetComponent<Clouds>().colorCloud = _colorWallInitiate[Random.Range(0, _colorWallInitiate.Length)];
		_sky.GetComponent<SkyboxManager>().EnableSkyBox();
		superSpeedSky = true;
		RandcolorAsteroid[0] = Random.Range(0.3f, 0.45f);
		RandcolorAsteroid[1] = Random.Range(0.3f, 0.45f);
		RandcolorAsteroid[2] = Random.Range(0.3f, 0.45f);
		colorAsteroid[0] = RandcolorAsteroid[0];
		colorAsteroid[1] = RandcolorAsteroid[1];
		colorAsteroid[2] = RandcolorAsteroid[2];
		SetColorAsteroid();
		forceSuperSpeed = forceTemp / 50f;
		if (EnableTiltShiftHdr) {
			OneTimeTiltShiftHdr = false;
			CameraFilterPack_Blur_Radial_Fast.ChangeValue = 0.5f;
			menu.EnabledFilterBlur(true);
		}
		GameObject.FindGameObjectWithTag("Wall").GetComponent<Wall>().ChangeMatwall();
		GameObject.Find("Particles").GetComponent<ParticleSetting>().ChangeParticle(1);
		_sky.GetComponent<Clouds>().EnableLightning();
		if (menu.modeViewScreenType > 0) {
			gestionSpaceShip.spaceShips[menu.modeViewScreenType].GetComponent<SpaceShipFunction>().AddFxFireSuperSpeed();
		}
		switch (_option.filterNumber)
		{
		case 1:
			RenderSettings.fogDensity = 0.00025f;
			break;
		case 2: 
			RenderSettings.fogDensity = 0.00025f;
			break;
		case 3:
			RenderSettings.fogDensity = 0.0002f;
			break;
		default:
			RenderSettings.fogDensity = 0.0003f;
			break;
			
		}
	}
 
	/// <summary>
	/// Raises the level speed with shrinking steps. With difficultyTime at most 1 and Start_Game's
	/// 300: +500 gives 800 and the divisor becomes 1.5, then +333 gives about 1133. Above 1 the
	/// steps are 250 with divisor growth 0.15, or 0.16 in VR. Also raises the base field of view by
	/// one and sets longueurInst, e.g. 600 + 800 / 5 = 760.
	/// </summary>
	private void	CalculForceTemp()
	{
		if (menu.modeViewScreenType > 0) {
			gestionSpaceShip.spaceShips[menu.modeViewScreenType].GetComponent<SpaceShipFunction>().AddFxFire();
		}
		if (difficultyTime > 1) {
			forceTemp = forceTemp + (250f / addforceByStep);
			if (menu.VRmode == false) {
				addforceByStep = addforceByStep + 0.15f;
			} else {
				addforceByStep = addforceByStep + 0.16f;
			}
		} else {
			forceTemp = forceTemp + (500f / addforceByStep);
			if (menu.VRmode == false) {
				addforceByStep = addforceByStep + 0.5f;
			} else {
				addforceByStep = addforceByStep + 0.55f;
			}
		}
		fovTemp = fovTemp + 1f;
		lastFOV = fovTemp;

		longueurInst = 600 + (forceTemp / 5);
	}

	private void	TestForceTemp()
	{
		
	}

	/// <summary>
	/// Sets the R spawn interval and spacing. Interval is (0.01 + 10 / forceTemp) x timeToInsR x
	/// difficultyTime, e.g. speed 800 and 0.5 gives 0.01125 s. Spacing is longEspace times 2.2, 2.4
	/// or 2 by difficulty, times 1.5 in VR.
	/// </summary>
	private void	InitAsteroidR(float force, float timeToInsR, int randScalMinR, int randScalMaxR, float longEspace)
	{
		if (IsInvoking("CallInstanceAsteR_2") == true)
			EndInstanceAsteR();
		timeToInstanceR = (0.01f + (10f / forceTemp)) * timeToInsR * difficultyTime;
		_instance.randomScalMinR = randScalMinR;
		_instance.randomScalMaxR = randScalMaxR;
		float multipleLENBO = 1f;
		if (menu.VRmode == true) {
			multipleLENBO = 1.5f;
		}
		
		float finalVal = 0f;
		if (difficultyTime == 1f) {
			finalVal = longEspace * 2.2f * multipleLENBO;
		}
		if (difficultyTime > 1f) {
			finalVal = longEspace * 2.4f * multipleLENBO;
		}
		if (difficultyTime < 1f) {
			finalVal = longEspace * 2f * multipleLENBO;
		}
		_instance.longueurEspace = finalVal;
	}

	/// <summary>
	/// Same rules for C with a VR factor of 1.3. Clears EnableOtherPostionAsteroid, so steps that
	/// want it set it afterwards.
	/// </summary>
	private void	InitAsteroidC(float force, float timeToInsC, int randScalMinC, int randScalMaxC, float longEspace)
	{
		EnableOtherPostionAsteroid = false;
		if (IsInvoking("CallInstanceAsteC_2") == true)
			EndInstanceAsteC();
		timeToInstanceC = (0.01f + (10f / forceTemp)) * timeToInsC * difficultyTime;
		_instance.randomScalMinC = randScalMinC;
		_instance.randomScalMaxC = randScalMaxC;
		float multipleLENBO = 1f;
		if (menu.VRmode == true) {
			multipleLENBO = 1.3f;
		}
		
		float finalVal = 0f;
		if (difficultyTime == 1f) {
			finalVal = longEspace * 2.2f * multipleLENBO;
		}
		if (difficultyTime > 1f) {
			finalVal = longEspace * 2.4f * multipleLENBO;
		}
		if (difficultyTime < 1f) {
			finalVal = longEspace * 2f * multipleLENBO;
		}
		_instance.longueurEspace = finalVal;
	}

	/// <summary>
	/// Closes the spawn gate, stops the delay timer and stops the stored coroutine link; other
	/// chains spawn nothing at their next wake-up and stop rescheduling if isIntancingAsteroid is
	/// still false then.
	/// </summary>
	public void	StopCallAsteroid()
	{
		canInstanceAsteroid = false;
		timeInstanceAsteroid = 0;
		boolInstanceAsteroid = true;
		isIntancingAsteroid = false;
		_instanceOther.SetCanCallASteroidOther(false);
		StopCoroutine(coroutine);
		StopCoroutine(coroutineOtherAsteroid);
		coroutineCounter = 0;
	}

	/// <summary>
	/// For menu or restart: disables laterals the restart way and clears the flag at once.
	/// </summary>
	public void	DesableAllAsteroidL()
	{
		DesabelAsteroidLToMenuOrRestart();
		lateralIsEnable = false;
	}

	/// <summary>
	/// Light reset for steps that use InitAsteroidR or InitAsteroidC: clears super speed, surprise
	/// asteroid, skybox, lightning and particles, hides laterals unless enableL is true, closes the
	/// spawn gate and restores fog, leaving spawn intervals to the caller.
	/// </summary>
	private void	InitAsteroid(bool enableL)
	{
		superSpeed = false;
		superSpeedSky = false;
		SetColorAsteroid();
		SetColorAsteroid();
		_instance.AsteroidSurpriseDisable();
		_sky.GetComponent<SkyboxManager>().DesableSkyBox();
		GameObject.Find("Particles").GetComponent<ParticleSetting>().ChangeParticle(0);
		_sky.GetComponent<Clouds>().DesableLightning();
		EnableOtherPostionAsteroid = false;
		if (lateralIsEnable == true && enableL == false) {
			DesabelAsteroidL();
		}
		canInstanceAsteroid = false;
		forceSuperSpeed = 0f;
		RenderSettings.fogDensity = currentFogDensity;

	}

	/// <summary>
	/// Full reset for V, H and O steps, then sets their intervals from speed. E.g. forceTemp 800,
	/// difficulty 1: H with 1.3 gives (0.4 + 0.15) x 1.3 = 0.715 s, V with 1 gives (0.02 + 0.05) x
	/// 1 = 0.07 s, O with 2.2 gives (0.01 + 0.0375) x 2.2 = 0.1045 s.
	/// </summary>
	private void	InitAsteroid(bool enableL, float force, float timeToInsH, float timeToInsV, float timeToInsO, int randScalMinH, int randScalMaxH, int randScalMinV, int randScalMaxV, int randScalMinO, int randScalMaxO, float longEspace)
	{
		superSpeed = false;
		superSpeedSky = false;
		SetColorAsteroid();
		_instance.AsteroidSurpriseDisable();
		_sky.GetComponent<SkyboxManager>().DesableSkyBox();
		GameObject.Find("Particles").GetComponent<ParticleSetting>().ChangeParticle(0);
		_sky.GetComponent<Clouds>().DesableLightning();
		EnableOtherPostionAsteroid = false;
		forceSuperSpeed = 0f;
		if (lateralIsEnable == true && enableL == false) {
			DesabelAsteroidL();
		}
		canInstanceAsteroid = false;
		timeToInstanceH = (0.4f + (120f / forceTemp)) * timeToInsH * difficultyTime;
		timeToInstanceV = (0.02f + (40f / forceTemp)) * timeToInsV * difficultyTime;
		timeToInstanceO = (0.01f + (30f / forceTemp)) * timeToInsO * difficultyTime;
		_instance.randomScalMinH = randScalMinH;
		_instance.randomScalMaxH = randScalMaxH;
		_instance.randomScalMinV = randScalMinV;
		_instance.randomScalMaxV = randScalMaxV;
		_instance.randomScalMinO = randScalMinO;
		_instance.randomScalMaxO = randScalMaxO;
		
		float multipleLENBO = 1f;
		if (menu.VRmode == true) {
			multipleLENBO = 1.3f;
		}

		// Spacing example: longEspace 760 at difficulty 1 in VR gives 760 x 2.2 x 1.3 = 2173.6.
		float finalVal = 0f;
		if (difficultyTime == 1f) {
			finalVal = longEspace * 2.2f * multipleLENBO;
		}
		if (difficultyTime > 1f) {
			finalVal = longEspace * 2.4f * multipleLENBO;
		}
		if (difficultyTime < 1f) {
			finalVal = longEspace * 2f * multipleLENBO;
		}
		_instance.longueurEspace = finalVal;
		RenderSettings.fogDensity = currentFogDensity;
	}

	/// <summary>
	/// Flicker loop: flips visibility of both lateral asteroids and their first children every 0.05
	/// s by re-invoking itself until DesableTransOnAsteroidL or DesableTransOffAsteroidL cancels
	/// it.
	/// </summary>
	private void	EnableTransAsteroidL()
	{
		colorAsteroidL ^= 1;
		if (colorAsteroidL == 0) {
			_instance.asteroidLateral [0].GetComponent<MeshRenderer> ().enabled = true;
			_instance.asteroidLateral [0].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
			_instance.asteroidLateral [1].GetComponent<MeshRenderer> ().enabled = true;
			_instance.asteroidLateral [1].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
		} else {	
			_instance.asteroidLateral [0].GetComponent<MeshRenderer> ().enabled = false;
			_instance.asteroidLateral [0].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
			_instance.asteroidLateral [1].GetComponent<MeshRenderer> ().enabled = false;
			_instance.asteroidLateral [1].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		}
		Invoke("EnableTransAsteroidL", 0.05f);
	}

	/// <summary>
	/// Ends the flicker with both lateral asteroids visible.
	/// </summary>
	private void	DesableTransOnAsteroidL()
	{
		CancelInvoke("EnableTransAsteroidL");
		_instance.asteroidLateral [0].GetComponent<MeshRenderer> ().enabled = true;
		_instance.asteroidLateral [0].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
		_instance.asteroidLateral [1].GetComponent<MeshRenderer> ().enabled = true;
		_instance.asteroidLateral [1].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
	}

	/// <summary>
	/// Ends the flicker with both hidden and clears lateralIsEnable.
	/// </summary>
	private void	DesableTransOffAsteroidL()
	{
		CancelInvoke("EnableTransAsteroidL");
		_instance.asteroidLateral [0].GetComponent<MeshRenderer> ().enabled = false;
		_instance.asteroidLateral [0].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		_instance.asteroidLateral [1].GetComponent<MeshRenderer> ().enabled = false;
		_instance.asteroidLateral [1].transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		lateralIsEnable = false;
	}

	/// <summary>
	/// Sky-world laterals: places them 300 either side of the player at z 10000, activates them,
	/// starts LateralV2 moving and gives each a random palette rim colour at 85 percent.
	/// </summary>
	private void	EnableAsteroidLv2()
	{
		Vector3 posAL0 = _instance.GetAsteroidL (0).transform.position;
		posAL0.x = _player.transform.position.x + 300f;
		posAL0.z = 10000f;
		_instance.GetAsteroidL (0).transform.position = posAL0;
		
		Vector3 posAL1 = _instance.GetAsteroidL (1).transform.position;
		posAL1.x = _player.transform.position.x - 300f;
		posAL1.z = 10000f;
		_instance.GetAsteroidL (1).transform.position = posAL1;

		_instance.GetAsteroidL(0).gameObject.SetActive(true);
		_instance.GetAsteroidL(1).gameObject.SetActive(true);
		
		_lateralV2.SetMovingLateral (true);
		int scolor0 = Random.Range(0, _colorAsteroidInitiate.Length);
		int scolor1 = Random.Range(0, _colorAsteroidInitiate.Length);
		_instance.GetAsteroidL(0).GetComponent<MeshRenderer>().material.SetColor("_RimColor", _colorAsteroidInitiate[scolor0] * 0.85f);
		_instance.GetAsteroidL(1).GetComponent<MeshRenderer>().material.SetColor("_RimColor", _colorAsteroidInitiate[scolor1] * 0.85f);
	}

	public void	StopMoveAsteroidLv2()
	{
		_lateralV2.SetMovingLateral (false);
	}

	public void StopMoveGetOutAsteroidLv2()
	{
		_lateralV2.SetMovingLateral (false);
		lateralIsEnable = false;
	}

	/// <summary>
	/// Normal world: puts laterals 200 either side of the player, flickers them for one second and
	/// leaves them shown, and uses one index for both wall colour arrays, so colorLatWallDance
	/// needs at least as many entries as colorLatWall. Sky world: uses LateralV2 and LateralV3
	/// instead.
	/// </summary>
	private void	EnableAsteroidL()
	{
		if (lateralIsEnable == false && isLevelSky == false) {
			Vector3 posAL0 = _instance.GetAsteroidL (0).transform.position;
			Vector3 posAL1 = _instance.GetAsteroidL (1).transform.position;
			
			posAL0.x = _player.transform.position.x + 200;
			posAL1.x = _player.transform.position.x - 200;
			
			_instance.GetAsteroidL (0).transform.position = posAL0;
			_instance.GetAsteroidL (1).transform.position = posAL1;
			
			EnableTransAsteroidL();
			Invoke("DesableTransOnAsteroidL", 1f);
			lateralIsEnable = true;
			_sound.SoundLeral();
			int scolor0 = Random.Range(0, colorLatWall.Length);
			latWall.SetColor("_Color", colorLatWall[scolor0]);
			latWallDance.SetColor("_Color", colorLatWallDance[scolor0]);
		}

		if (lateralIsEnable == false && isLevelSky == true) {
			lateralIsEnable = true;
			EnableAsteroidLv2();
			_lateralV3.EnableAsteroidLv3();
		}
	}

	/// <summary>
	/// Normal world: flickers for one second, then hides and clears the flag. Sky world: keeps
	/// LateralV2 moving and disables LateralV3; this branch leaves lateralIsEnable set.
	/// </summary>
	private void	DesabelAsteroidL()
	{
		if (lateralIsEnable == true && isLevelSky == false) {
			EnableTransAsteroidL();
			Invoke("DesableTransOffAsteroidL", 1f);
		}
		if (lateralIsEnable == true && isLevelSky == true) {
			_lateralV2.SetMovingLateral(true);
			_lateralV3.DisableAsteroidLv3();
		}
	}

	/// <summary>
	/// Like DesabelAsteroidL, but in the sky world stops LateralV2, returns it to its start and
	/// destroys the LateralV3 objects.
	/// </summary>
	private void	DesabelAsteroidLToMenuOrRestart()
	{
		if (lateralIsEnable == true && isLevelSky == false) {
			EnableTransAsteroidL();
			Invoke("DesableTransOffAsteroidL", 1f);
		}
		if (lateralIsEnable == true && isLevelSky == true) {
			_lateralV2.SetMovingLateral(false);
			_lateralV2.SetPositionInit();
			_lateralV3.DisableAsteroidLv3();
			_lateralV3.DestroyLateralV3();
		}
	}

	/// <summary>
	/// Lets the other-asteroid spawner run timeDelayToCallAsteroid seconds after the level starts.
	/// </summary>
	private void	CallAsteroidOther()
	{
		coroutineOtherAsteroid = CallAsteroidOther_2();
		StartCoroutine(coroutineOtherAsteroid);
	}
	
	private System.Collections.IEnumerator	CallAsteroidOther_2()
	{
		yield return new WaitForSeconds(timeDelayToCallAsteroid);
		_instanceOther.SetCanCallASteroidOther(true);
	}

	public int	GetNumberSubForm()
	{
		return numberSubForm; 
	}
	
	//Fonction pour initialiser un asteroid CALL V1
	private void CallInstanceAsteV(bool _scaleMoveY)
	{
		// Resets the spawn delay timer so the gate opens after timeDelayToCallAsteroid, then
		// starts a chain whose first link fires at once. Each link waits, spawns only when
		// unpaused and the gate is open, then starts the next link with the current
		// timeToInstanceV while isIntancingAsteroid is true.
		_instance.EnablescaleMoveY (_scaleMoveY);
		timeInstanceAsteroid = 0f;
		boolInstanceAsteroid = false;
		isIntancingAsteroid  = true;
		coroutine = CallInstanceAsteV_2(0f);
		StartCoroutine (coroutine);
		// Random.Range with int bounds gives 0 to 8.
		numberSubForm = Random.Range(0,9);
		matSubForm.color = Color.black;
		if (isLevelSky == true)
			matSubForm.color = Color.white;
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().ChangeShaderAsteroidToMK(true);
	}

	/// <summary>
	/// The interval is read when each link is scheduled, so a later InitAsteroid changes the pace
	/// of a running chain.
	/// </summary>
	private System.Collections.IEnumerator	CallInstanceAsteV_2(float timeToInstance)
	{
		yield return new WaitForSeconds( timeToInstance );
		if (TimeGestion.setTimePause == false && canInstanceAsteroid == true) {
			_instance.InstanceAsteroidVertical ();
		}
		if (isIntancingAsteroid) {
			coroutine = CallInstanceAsteV_2(timeToInstanceV);
			StartCoroutine (coroutine);
		}
	}

	private void CallInstanceOtherAsteV(bool _scaleMoveY)
	{
		// Same chain as CallInstanceAsteV, but spawning the variant in
		// selectAsteroidOtherVertical, with the MK shader flag false.
		_instance.EnablescaleMoveY (_scaleMoveY);
		timeInstanceAsteroid = 0f;
		boolInstanceAsteroid = false;
		isIntancingAsteroid  = true;
		coroutine = CallInstancOthereAsteV_2(0f);
		StartCoroutine (coroutine);
		numberSubForm = Random.Range(0,9);
		matSubForm.color = Color.black;
		if (isLevelSky == true)
			matSubForm.color = Color.white;
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().ChangeShaderAsteroidToMK(false);
	}
	
	private System.Collections.IEnumerator	CallInstancOthereAsteV_2(float timeToInstance)
	{
		yield return new WaitForSeconds( timeToInstance );
		if (TimeGestion.setTimePause == false && canInstanceAsteroid == true) {
			_instance.InstanceOtherAsteroidVertical (selectAsteroidOtherVertical);
		}
		if (isIntancingAsteroid) {
			coroutine = CallInstancOthereAsteV_2(timeToInstanceV);
			StartCoroutine (coroutine);
		}
	}


	//Fonction pour initialiser un asteroid CALL H
	private void CallInstanceAsteH()
	{
		// Resets the horizontal offset before a horizontal chain starts.
		_instance.decalAsteroidH = 0f;
		timeInstanceAsteroid = 0f;
		boolInstanceAsteroid = false;
		isIntancingAsteroid = true;
		coroutine = CallInstanceAsteH_2(0f);
		StartCoroutine (coroutine);
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().ChangeShaderAsteroidToMK(true);
	}
	
	private System.Collections.IEnumerator CallInstanceAsteH_2(float timeToInstance)
	{
		yield return new WaitForSeconds( timeToInstance );

		if (TimeGestion.setTimePause == false && canInstanceAsteroid == true) {
			_instance.InstanceAsteroidHorizontal ();	
		}
		if (isIntancingAsteroid) {
			coroutine = CallInstanceAsteH_2(timeToInstanceH);
			StartCoroutine (coroutine);
		}
	}
	
	private void EndInstanceAsteH()
	{
		CancelInvoke("CallInstanceAsteH_2");
	}
	
	//Fonction pour initialiser un asteroid CALL O
	private void CallInstanceAsteO()
	{
		timeInstanceAsteroid = 0f;
		boolInstanceAsteroid = false;
		isIntancingAsteroid = true;
		coroutine = CallInstanceAsteO_2(0f);
		StartCoroutine (coroutine);
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().ChangeShaderAsteroidToMK(true);
	}
	
	private System.Collections.IEnumerator CallInstanceAsteO_2(float timeToInstance)
	{
		yield return new WaitForSeconds( timeToInstance );

		if (TimeGestion.setTimePause == false && canInstanceAsteroid == true) {
			_instance.InstanceAsteroidOblique ();
		}
		if (isIntancingAsteroid) {
			coroutine = CallInstanceAsteO_2(timeToInstanceO);
			StartCoroutine (coroutine);
		}
	}
	
	private void EndInstanceAsteO()
	{
		CancelInvoke("CallInstanceAsteO_2");
	}
	
	//Fonction pour initialiser un asteroid CALL R
	private void CallInstanceAsteR(bool _scaleMoveY)
	{
		timeInstanceAsteroid = 0f;
		boolInstanceAsteroid = false;
		isIntancingAsteroid = true;
		coroutine = CallInstanceAsteR_2(0f);
		StartCoroutine (coroutine);
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().ChangeShaderAsteroidToMK(false);
	}
	
	private System.Collections.IEnumerator CallInstanceAsteR_2(float timeToInstance)
	{
		yield return new WaitForSeconds( timeToInstance );

		if (TimeGestion.setTimePause == false && canInstanceAsteroid == true) {
			_instance.InstanceAsteroidRond ();
		}
		if (isIntancingAsteroid) {
			coroutine = CallInstanceAsteR_2(timeToInstanceR);
			StartCoroutine (coroutine);
		}
	}
	
	private void EndInstanceAsteR()
	{
		CancelInvoke("CallInstanceAsteR_2");
	}

	//Fonction pour initialiser un asteroid CALL C
	private void CallInstanceAsteC(bool _scaleMoveY)
	{
		timeInstanceAsteroid = 0f;
		boolInstanceAsteroid = false;
		isIntancingAsteroid = true;
		coroutine = CallInstanceAsteC_2(0f);
		StartCoroutine (coroutine);
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().ChangeShaderAsteroidToMK(true);
	}
	
	private System.Collections.IEnumerator CallInstanceAsteC_2(float timeToInstance)
	{
		yield return new WaitForSeconds( timeToInstance );
		
		if (TimeGestion.setTimePause == false && canInstanceAsteroid == true) {
			_instance.InstanceAsteroidCubeVH ();	
		}
		if (isIntancingAsteroid) {
			coroutine = CallInstanceAsteC_2(timeToInstanceC);
			StartCoroutine (coroutine);
		}
	}
	
	private void EndInstanceAsteC()
	{
		CancelInvoke("CallInstanceAsteC_2");
	}
	
	/// <summary>
	/// Each Step_N resets state with InitAsteroid, starts a spawn chain and sets the asteroid mode
	/// that RandomModeGame reads. Random.Range(1,10) yields 1 to 9, four of them even, so the
	/// surprise asteroid is enabled with odds of 4 in 9.
	/// </summary>
	private void Step_1() {		//VERTICAL
		_stepLevel = StepLevel.step1;
		InitAsteroid(false, 0f, 0f, 1f, 0f, 0, 0, 30, 100, 0, 0, longueurInst);
		CallInstanceAsteV(true);
		_player.SetModeAsteroid(0);
		if(Random.Range(1,10) % 2 == 0)	
			_instance.AsteroidSurpriseEnabled(100, 400);
	}
	
	private void Step_2() {		//VERTICAL SMOOTH
		_stepLevel = StepLevel.step2;
		InitAsteroid(false, 0f, 0f, 0.5f, 0f, 0, 0, 20, 60, 0, 0, longueurInst);
		CallInstanceAsteV(true);
		_player.SetModeAsteroid(0);
		if(Random.Range(1,10) % 2 == 0)	
			_instance.AsteroidSurpriseEnabled(100, 400);
	}
	
	private void Step_3() {		//VERTICAL AVEC OTHERFORM
		_stepLevel = StepLevel.step3;
		InitAsteroid(false, 0f, 0f, 0.5f, 0f, 0, 0, 40, 80, 0, 0, longueurInst);
		CallInstanceAsteV(true);
		_player.SetModeAsteroid(0);
		// Set after InitAsteroid, which clears it.
		EnableOtherPostionAsteroid = true;
		if(Random.Range(1,10) % 2 == 0)	
			_instance.AsteroidSurpriseEnabled(100, 400);
	}
	
	private void Step_4() {		//VERTICAL SUPERSPEED
		_stepLevel = StepLevel.step4;
		InitAsteroid(false, 0f, 0f, 0.8f, 0f, 0, 0, 50, 100, 0, 0, longueurInst);
		CallInstanceAsteV(false);
		// EnableSuperSpeedColor comes after InitAsteroid, which would otherwise clear super speed
		// and its extra speed.
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(0);
		
	}
	
	private void Step_5() {		//HORIZONTAL O
		_stepLevel = StepLevel.step5;
		// Horizontal steps pass 100 as spacing instead of longueurInst.
		InitAsteroid(false, 0f, 1.3f, 0f, 0f, 20, 30, 0, 0, 0, 0, 100f);
		CallInstanceAsteH();
		_player.SetModeAsteroid(1);
	}
	
	private void Step_6() {		//HORIZONTAL NO
		_stepLevel = StepLevel.step6;
		InitAsteroid(false, 0f, 1.2f, 0f, 0f, 20, 30, 0, 0, 0, 0, 100f);
		CallInstanceAsteH();
		_player.SetModeAsteroid(1);
	}
	
	private void Step_7() {		//HORIZONTAL SUPERSPEED
		_stepLevel = StepLevel.step7;
		InitAsteroid(false, 0f, 0.9f, 0f, 0f, 20, 30, 0, 0, 0, 0, 100f);
		CallInstanceAsteH();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(1);
	}
	
	private void Step_8() {		//CUBE
		_stepLevel = StepLevel.step8;
		// Cube steps use the light InitAsteroid overload and take their interval from
		// InitAsteroidC.
		InitAsteroid(false);
		InitAsteroidC(0f, 0.005f, 40, 90, longueurInst);
		CallInstanceAsteC(true);
		_player.SetModeAsteroid(2);
	}
	
	private void Step_9() {		//CUBE
		_stepLevel = StepLevel.step9;
		InitAsteroid(false);
		InitAsteroidC(0f, 0.005f, 35, 90, longueurInst);
		CallInstanceAsteC(true);
		_player.SetModeAsteroid(2);
		EnableOtherPostionAsteroid = true;
	}
	
	private void Step_10() {	//CUBE SUPERSPEED
		_stepLevel = StepLevel.step10;
		InitAsteroid(false);
		InitAsteroidC(0f, 0.2f, 60, 90, longueurInst);
		CallInstanceAsteC(false);
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_11() {	//L VERTICAL
		_stepLevel = StepLevel.step11;
		// enableL true keeps an already active lateral pair, and EnableAsteroidL only acts if none
		// is active. Lateral steps pass longueurLat, 100, as spacing.
		InitAsteroid(true, 0f, 0f, 3.8f, 0f, 0, 0, 20, 40, 0, 0, longueurLat);
		CallInstanceAsteV(true);
		EnableAsteroidL();
		_player.SetModeAsteroid(0);
	}
	
	private void Step_12() {	//L VERTICAL
		_stepLevel = StepLevel.step12;
		InitAsteroid(true, 0f, 0f, 3.8f, 0f, 0, 0, 20, 40, 0, 0, longueurLat);
		CallInstanceAsteV(true);
		EnableAsteroidL();
		_player.SetModeAsteroid(0);
		EnableOtherPostionAsteroid = true;
		_instance.AsteroidSurpriseEnabled(10, 20);
	}
	
	private void Step_13() {	//L VERTICAL SUPERSPEED
		_stepLevel = StepLevel.step13;
		InitAsteroid(true, 0f, 0f, 7.5f, 0f, 0, 0, 35, 70, 0, 0, longueurLat);
		CallInstanceAsteV(false);
		EnableAsteroidL();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(0);
	}
	
	private void Step_14() {	//L HORIZONTAL O
		_stepLevel = StepLevel.step14;
		InitAsteroid(true, 0f, 0.8f, 0f, 0f, 15, 30, 0, 0, 0, 0, 100f);
		CallInstanceAsteH();
		EnableAsteroidL();
		_player.SetModeAsteroid(1);
	}
	
	private void Step_15() {	//L HORIZONTAL NO
		_stepLevel = StepLevel.step15;
		InitAsteroid(true, 0f, 0.6f, 0f, 0f, 15, 20, 0, 0, 0, 0, 100f);
		CallInstanceAsteH();
		EnableAsteroidL();
		_player.SetModeAsteroid(1);
	}
	
	private void Step_16() {	//L HORIZONTAL SUPERSPEED
		_stepLevel = StepLevel.step16;
		InitAsteroid(true, 0f, 0.9f, 0f, 0f, 15, 20, 0, 0, 0, 0, 100f);
		CallInstanceAsteH();
		EnableAsteroidL();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(1);
	}
	
	private void Step_17() {	//L CUBE
		_stepLevel = StepLevel.step17;
		InitAsteroid(true);
		InitAsteroidC(0f, 5f, 20, 40, longueurLat);
		CallInstanceAsteC(true);
		EnableAsteroidL();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_18() {	//L CUBE
		_stepLevel = StepLevel.step18;
		InitAsteroid(true);
		InitAsteroidC(0f, 6f, 30, 50, longueurLat);
		CallInstanceAsteC(true);
		EnableAsteroidL();
		_player.SetModeAsteroid(2);
		EnableOtherPostionAsteroid = true;
	}
	
	private void Step_19() {	//L CUBE SUPERSPEED
		_stepLevel = StepLevel.step19;
		InitAsteroid(true);
		InitAsteroidC(0f, 11f, 40, 60, longueurLat);
		CallInstanceAsteC(false);
		EnableAsteroidL();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_20() {	//OBLIQUE
		_stepLevel = StepLevel.step20;
		InitAsteroid(false, 0f, 0f, 0f, 2.2f, 0, 0, 0, 0, 45, 60, longueurInst);
		CallInstanceAsteO();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_21() {	//OBLIQUE OTHER
		_stepLevel = StepLevel.step21;
		InitAsteroid(false, 0f, 0f, 0f, 1.4f, 0, 0, 0, 0, 20, 40, longueurInst);
		CallInstanceAsteO();
		_player.SetModeAsteroid(2);
		_instance.AsteroidSurpriseEnabled(10, 50);
	}
	
	private void Step_22() {	//OBLIQUE SUPERSPEED
		_stepLevel = StepLevel.step22;
		InitAsteroid(false, 0f, 0f, 0f, 4f, 0, 0, 0, 0, 50, 75, longueurInst);
		CallInstanceAsteO();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(2);
		// The next transition goes to the sky world instead of another normal level.
		isTransitionToLevelSky = true;
		_instance.AsteroidSurpriseEnabled(10, 50);
	}
	
	private void Step_23() {	//L OBLIQUE
		_stepLevel = StepLevel.step23;
		InitAsteroid(true, 0f, 0f, 0f, 16f, 0, 0, 0, 0, 20, 40, longueurLat);
		CallInstanceAsteO();
		EnableAsteroidL();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_24() {	//L OBLIQUE OTHER
		_stepLevel = StepLevel.step24;
		InitAsteroid(true, 0f, 0f, 0f, 14f, 0, 0, 0, 0, 20, 35, longueurLat);
		CallInstanceAsteO();
		EnableAsteroidL();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_25() {	//L OBLIQUE SUPERSPEED
		_stepLevel = StepLevel.step25;
		InitAsteroid(true, 10f, 0f, 0f, 15f, 0, 0, 0, 0, 25, 40, longueurLat);
		CallInstanceAsteO();
		EnableAsteroidL();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_26() {	//ROTATIF
		_stepLevel = StepLevel.step26;
		// Rotating steps take their interval from InitAsteroidR.
		InitAsteroid(false);
		InitAsteroidR(0f, 0.5f, 70, 110, longueurInst);
		CallInstanceAsteR(true);
		_player.SetModeAsteroid(2);
	}
	
	private void Step_27() {	//ROTATIF OTHER
		_stepLevel = StepLevel.step27;
		InitAsteroid(false);
		InitAsteroidR(0f, 0.5f, 110, 170, longueurInst);
		CallInstanceAsteR(true);
		_player.SetModeAsteroid(2);
	}
	
	private void Step_28() {	//ROTATIF SUPERSPEED
		_stepLevel = StepLevel.step28;
		InitAsteroid(false);
		InitAsteroidR(0f, 0.3f, 70, 110, longueurInst);
		CallInstanceAsteR(false);
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_29() {	//L ROTATIF
		_stepLevel = StepLevel.step29;
		InitAsteroid(true);
		InitAsteroidR(0f, 4f, 50, 70, longueurLat );
		CallInstanceAsteR(true);
		EnableAsteroidL();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_30() {	//L ORIGINE ROTATIF
		_stepLevel = StepLevel.step30;
		InitAsteroid(true);
		InitAsteroidR(0f, 2f, 30, 60, longueurLat );
		CallInstanceAsteR(true);
		EnableAsteroidL();
		_player.SetModeAsteroid(2);
	}
	
	private void Step_31() {	//L ROTATIF
		_stepLevel = StepLevel.step31;
		InitAsteroid(true);
		InitAsteroidR(0f, 4f, 30, 60, longueurLat );
		CallInstanceAsteR(false);
		EnableAsteroidL();
		EnableSuperSpeedColor();
		_player.SetModeAsteroid(2);
	}

	/// <summary>
	/// Sky world entry. Phase one fades fog and background from black toward white while brightness
	/// rises until it reaches 9; paused frames change nothing but still yield. It then swaps in the
	/// sky scene, pushes spawning to z 4000 and far clip to 12000, sets sky fog and a new base
	/// asteroid colour, and in phase two lowers brightness toward 1.1 until within 0.01. Finally it
	/// starts the first sky step.
	/// </summary>
	private IEnumerator TransitionToLevelSky()
	{
		float paramColorCam = 0f;
		float initBrightnessLevelSky = 1.1f;
		isLevelSky = true;
		// Entering the sky world unlocks an achievement through GoogleServices.
		GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_OUTER_SPACE");
		yield return new WaitForSeconds (0.1f);
		while (ManagerBrightContrastSaturation.TransitionLevelSkyBrightness < 9f) {
			if (TimeGestion.setTimePause == false) {
				RenderSettings.fogColor = new Color (paramColorCam, paramColorCam, paramColorCam);
				_instance.cam.backgroundColor = new Color (paramColorCam, paramColorCam, paramColorCam);
				if (menu.VRmode == true) {
					_instance.cam2.backgroundColor = new Color (paramColorCam, paramColorCam, paramColorCam);
				}
				// Lerp by 4/3 of the frame time: each frame closes that fraction of the gap to
				// white.
				paramColorCam = Mathf.Lerp (paramColorCam, 1f, Time.deltaTime * 2f / 1.5f);
				ManagerBrightContrastSaturation.TransitionLevelSkyBrightness = Mathf.Lerp (ManagerBrightContrastSaturation.TransitionLevelSkyBrightness,  10f, Time.deltaTime * 2f / 4f);

				

			}
			yield return 0;
		}


		yield return new WaitForSeconds (0.1f);
		// Reset so RandomLevel's sky branch starts at step 1.
		levelSky = 0;
		_instance.Wall[1].gameObject.SetActive(false);
		_sky.transform.parent.gameObject.SetActive(true);
		switch (_option.filterNumber)
		{
			case 1:
				RenderSettings.fogDensity = 0.00025f;
				break;
			case 2: 
				RenderSettings.fogDensity = 0.00025f;
				break;
			case 3:
				RenderSettings.fogDensity = 0.00025f;
				break;
			default:
				RenderSettings.fogDensity = 0.0003f;
				break;
			
		}
		currentFogDensity = RenderSettings.fogDensity;
		ManagerBrightContrastSaturation.LevelSaturation = 1f;
		ManagerBrightContrastSaturation.TransitionLevelSkyBrightness = 10f;
		ManagerBrightContrastSaturation.SetContrast(3f);
		GameObject.Find("Colllider").GetComponent<ColliderGestion>().SetInitBrightness(1.09f);
		if (menu.modeViewScreenType != 0) {
			gestionSpaceShip.spaceShips[menu.modeViewScreenType].GetComponent<SpaceShipFunction>().SetColorSpaceShipLevelSky();
		}
		switch (_option.filterNumber)
		{
		case 1:
			RenderSettings.fogColor = new Color (0.52f, 0.52f, 0.52f);
			break;
		case 2: 
			RenderSettings.fogColor = new Color (0.45f, 0.45f, 0.45f);
			break;
		case 3:
			RenderSettings.fogColor = new Color (0.46f, 0.46f, 0.46f);
			break;
		default:
			RenderSettings.fogColor = new Color (0.59f, 0.59f, 0.59f);
			break;
			
		}
		_instance.instancePosZ = 4000;
		_instance.matWall[1].SetFloat("_ReflectionAlpha", 1f);
		_instance.cam.farClipPlane = 12000f;
		if (menu.VRmode == true) {
			_instance.cam2.farClipPlane = 12000f;
		}
		_sky.GetComponent<Clouds>().colorCloud = Color.white;
		_sky.GetComponent<Clouds>().isMoving = true;
		_sky.GetComponent<Clouds>().SetFactorColorSky(8f);
		_sky.GetComponent<SkyboxManager>().ClearResetSkyBox();
		int rand = 0;
		float offset = 0.1f;
		rand = Random.Range(0, _colorAsteroidInitiateLevelSky.Length);
		// Sky palette colours are lifted by 0.1 per channel.
		InitcolorAsteroid[0] = _colorAsteroidInitiateLevelSky[rand].r + offset;
		InitcolorAsteroid[1] = _colorAsteroidInitiateLevelSky[rand].g + offset;
		InitcolorAsteroid[2] = _colorAsteroidInitiateLevelSky[rand].b + offset;
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().multiplerColorDancingLight = 0.5f;
		Camera.main.backgroundColor = initColorSkyBoxLevelSky;
		if (menu.VRmode == true) {
			_instance.cam2.backgroundColor = initColorSkyBoxLevelSky;
		}
		GameObject.Find("SKY").GetComponent<Clouds>().ChangeColorCamBackGround(initColorSkyBoxLevelSky.r,initColorSkyBoxLevelSky.g,initColorSkyBoxLevelSky.b);
		while ((initBrightnessLevelSky + 0.01f) < ManagerBrightContrastSaturation.TransitionLevelSkyBrightness) {
			if (TimeGestion.setTimePause == false) {
				
				ManagerBrightContrastSaturation.TransitionLevelSkyBrightness = Mathf.Lerp(ManagerBrightContrastSaturation.TransitionLevelSkyBrightness,  initBrightnessLevelSky, Time.deltaTime * 1f);
			}
			yield return 0;
		}
		// A score of at least 1000000 when the transition ends unlocks a second achievement.
		if (_score.scoreCurrent >= 1000000f) {
			GoogleServices.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_CRAZY_SPACE_LEVEL");
		}
		RandomLevel();
		RandomModeGame();
		yield return 0;
	}

	public void		StopCoroutineTransitionToLevelSky()
	{
		// Stops the transition only if it was ever started.
		if (coroutineTransitionToLevelSky != null) {
			StopCoroutine(coroutineTransitionToLevelSky);
		}
	}

	/// <summary>
	/// Returns to the normal world: resets brightness, background, spawn distance, reflection, far
	/// clip to 5000, sky movement and visibility, and picks a new base asteroid colour.
	/// </summary>
	private void	LevelSkyTolevelNormal()
	{
		isLevelSky = false;
		ManagerBrightContrastSaturation.Reinitialize();
		levelSky = 0;
		_instance.cam.backgroundColor = initColorSkyBox;
		if (menu.VRmode == true) {
			_instance.cam2.backgroundColor = initColorSkyBox;
		}
		_instance.instancePosZ = _instance.GetInstancePosZ_init();
		_instance.matWall[1].SetFloat("_ReflectionAlpha", 0.5f);
		_instance.cam.farClipPlane = 5000f;
		if (menu.VRmode == true) {
			_instance.cam2.farClipPlane = 5000f;
		}
		_sky.GetComponent<SkyboxManager>().SetCanMoveOffsetSkyBox(false);
		_sky.GetComponent<Clouds>().isMoving = false;
		_instance.Wall[1].gameObject.SetActive(true);
		_sky.transform.parent.gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().multiplerColorDancingLight = 0.5f;
		GameObject.Find("Colllider").GetComponent<ColliderGestion>().SetInitBrightness(ManagerBrightContrastSaturation.Brightness);
		int randomAsteroidcolor = 0;
		randomAsteroidcolor = Random.Range(0, _colorAsteroidInitiate.Length);
		InitcolorAsteroid[0] = _colorAsteroidInitiate[randomAsteroidcolor].r;
		InitcolorAsteroid[1] = _colorAsteroidInitiate[randomAsteroidcolor].g;
		InitcolorAsteroid[2] = _colorAsteroidInitiate[randomAsteroidcolor].b;
		SetColorAsteroid();
	}

	/// <summary>
	/// Sky world steps 1 to 23, chosen by value. Steps that call EnableSuperSpeedColorSky do so
	/// after their InitAsteroid calls, which would otherwise clear it.
	/// </summary>
	private void	StepSky(int _step)
	{
		if (_step == 1) {//R1
			InitAsteroid(false);
			InitAsteroidR(0f, 1.35f, 75, 160, longueurInst);
			CallInstanceAsteR (true);
			_player.SetModeAsteroid (0);
		}
		if (_step == 2) {//R2
			InitAsteroid(false);
			InitAsteroidR(0f, 1.3f, 75, 200, longueurInst);
			CallInstanceAsteR (false);
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		if (_step == 3) {//V1
			InitAsteroid(false, 0f, 0f, 0.5f, 0f, 0, 0, 80, 140, 0, 0, longueurInst);
			CallInstanceAsteV(true);
			_player.SetModeAsteroid(0);
		}
		if (_step == 4) {//V2
			InitAsteroid(false, 0f, 0f, 0.8f, 0f, 0, 0, 120, 150, 0, 0, longueurInst);
			CallInstanceAsteV(false);
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		
		// Besides spawning, step 5 lowers the sky colour factor to 1, starts the skybox offset
		// moving and lowers its brightness.
		if (_step == 5) {//cube normal random verticale
			InitAsteroid (false, 0f, 0f, 1.7f, 0f, 0, 0, 8, 12, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 2;
			CallInstanceOtherAsteV (false);
			_player.SetModeAsteroid (0);
			_sky.GetComponent<Clouds> ().SetFactorColorSky (1f);
			_sky.GetComponent<SkyboxManager> ().SetCanMoveOffsetSkyBox (true);
			_sky.GetComponent<SkyboxManager> ().ReduceBrightnessSkybox();
		}
		if (_step == 6) {//cube normal random verticale speed
			InitAsteroid(false, 0f, 0f, 2.5f, 0f, 0, 0, 10, 15, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 2;
			CallInstanceOtherAsteV (false);
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid(0);
		}
		
		if (_step == 7) {//cube normal l random verticale
			InitAsteroid (true, 0f, 0f, 9f, 0f, 0, 0, 7, 12, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 0;
			CallInstanceOtherAsteV (false);
			EnableAsteroidL ();
			_player.SetModeAsteroid (0);
		}
		if (_step == 8) {//cube normal l random verticale speed
			InitAsteroid (true, 0f, 0f, 9f, 0f, 0, 0, 10, 12, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 0;
			CallInstanceOtherAsteV (false);
			EnableAsteroidL ();
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		
		if (_step == 9) {//cube normal l random verticale speed 2
			InitAsteroid (true, 0f, 0f, 20f, 0f, 0, 0, 15, 20, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 0;
			CallInstanceOtherAsteV (false);
			EnableAsteroidL ();
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		if (_step == 10) {//L ASTEROID ROTATIF
			InitAsteroid (true);
			InitAsteroidR (0f, 8f, 50, 100, longueurInst);
			CallInstanceAsteR (true);
			EnableAsteroidL ();
			_player.SetModeAsteroid (0);
		}
		
		if (_step == 11) {//L ASTEROID ROTATIF SUPERSPEED
			InitAsteroid (true);
			InitAsteroidR (0f, 10f, 75, 120, longueurInst);
			CallInstanceAsteR (false);
			EnableAsteroidL ();
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		if (_step == 12) {//cube normal random verticale diff color
			InitAsteroid (false, 0f, 0f, 1.75f, 0f, 0, 0, 12, 17, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 1;
			CallInstanceOtherAsteV (false);
			_player.SetModeAsteroid (0);
			_instance.AsteroidSurpriseEnabled (15, 40);
		}
		
		if (_step == 13) {//cube normal L random verticale diff color
			InitAsteroid (true, 0f, 0f, 10f, 0f, 0, 0, 7, 8, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 1;
			CallInstanceOtherAsteV (false);
			EnableAsteroidL ();
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		if (_step == 14) {//cube normal L random verticale diff color
			InitAsteroid (true, 0f, 0f, 15f, 0f, 0, 0, 8, 10, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 2;
			CallInstanceOtherAsteV (false);
			EnableAsteroidL ();
			_player.SetModeAsteroid (0);
		}
		if (_step == 15) {//cube normal L random verticale diff color
			InitAsteroid (true, 0f, 0f, 17f, 0f, 0, 0, 10, 12, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 2;
			CallInstanceOtherAsteV (false);
			EnableAsteroidL ();
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		
		// Two chains run together; coroutine keeps only the last one started.
		if (_step == 16) {//LV + LO 
			InitAsteroid(false, 0f, 0f, 2f, 3f, 0, 0, 110, 140, 40, 80, longueurInst);
			CallInstanceAsteV(false);
			CallInstanceAsteO();
			_player.SetModeAsteroid (0);
		}
		if (_step == 17) {//LV + LO basse 
			InitAsteroid(false, 0f, 0f, 2.6f, 3.1f, 0, 0, 110, 140, 50, 80, longueurInst);
			CallInstanceAsteV(false);
			CallInstanceAsteO();
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		
		// The full InitAsteroid after the R setup closes the gate and clears super speed again,
		// but both chains keep running; the gate reopens through the shared delay timer.
		if (_step == 18) {//Ask R + Ask cube normal verticale 
			InitAsteroid (false);
			InitAsteroidR (0f, 1.7f, 100, 150, longueurInst);
			CallInstanceAsteR (false);
			InitAsteroid (false, 0f, 0f, 10f, 0f, 0, 0, 24, 36, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 2;
			CallInstanceOtherAsteV (false);
			_player.SetModeAsteroid (0);
		}
		
		
		if (_step == 19) {//Ask R + Ask cube normal verticale 
			InitAsteroid (false);
			InitAsteroidR (0f, 18f, 500, 750, longueurInst);
			CallInstanceAsteR (false);
			InitAsteroid (false, 0f, 0f, 1.3f, 0f, 0, 0, 8, 12, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 2;
			CallInstanceOtherAsteV (false);
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
		
		if (_step == 20) {
			InitAsteroid (false, 0f, 0f, 1.6f, 0f, 0, 0, 13, 17, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 1;
			CallInstanceOtherAsteV (false);
			_player.SetModeAsteroid (0);
			EnableOtherPostionAsteroid = true;
			_instance.AsteroidSurpriseEnabled (30, 60);
		}
		if (_step == 21) {
			InitAsteroid (false, 0f, 0f, 1.2f, 0f, 0, 0, 10, 20, 0, 0, longueurInst);
			selectAsteroidOtherVertical = 1;
			CallInstanceOtherAsteV (false);
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
			EnableOtherPostionAsteroid = true;
			_instance.AsteroidSurpriseEnabled (30, 60);
		}
		// The light InitAsteroid and InitAsteroidC run after the V chain starts, so
		// EnableOtherPostionAsteroid must be set after them.
		if (_step == 22) {
			InitAsteroid (false, 0f, 0f, 3f, 0f, 0, 0, 110, 140, 0, 0, longueurInst);
			CallInstanceAsteV (false);
			InitAsteroid (false);
			InitAsteroidC (0f, 3f, 100, 200, longueurInst);
			CallInstanceAsteC (false);
			EnableOtherPostionAsteroid = true;
			_player.SetModeAsteroid (0);
		}
		if (_step == 23) {
			InitAsteroid (false, 0f, 0f, 4f, 0f, 0, 0, 110, 140, 0, 0, longueurInst);
			CallInstanceAsteV (false);
			InitAsteroid (false);
			InitAsteroidC (0f, 4f, 100, 200, longueurInst);
			CallInstanceAsteC (false);
			EnableOtherPostionAsteroid = true;
			EnableSuperSpeedColorSky ();
			_player.SetModeAsteroid (0);
		}
	
	}
}
