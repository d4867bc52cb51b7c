/*
 * Keeps game-wide time state in static fields and folds four separate scale factors into
 * Time.timeScale on every frame while the game is not paused. Static methods called from other
 * scripts start effects such as a slow start, a slower period, two kinds of super speed and a
 * life-message factor. Update then eases or counts each effect back to its resting value of 1.
 * Start must run before any static method, because they all use the menu, asteroid-spawner, filter
 * and music references it caches. EndGame, SetRestart and SetGomenu put the flags and factors back
 * to their resting state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeGestion : MonoBehaviour
{
    /// <summary>
    /// Durations in seconds, compared with the shield and slower counters in Update; those counters
    /// grow by Time.deltaTime, which already includes Time.timeScale, so slowed time stretches
    /// them.
    /// </summary>
    public static float timeForShield = 8;
    public static float timeForSlower = 4;

    public static bool setTimeAsteroidSlower;
    public static bool setTimeAsteroidShield;
    public static bool setTimePause;
    public static bool setTimeSuperSpeed;
    public static bool setTimeSuperSpeedSky;
    public static bool setRestart;
    public static bool setGomenu;
    public static bool setAppRunBackGround;

    public static float currentTime;
    public static float currentTimeSlower;
    public static float currentTimeShield;

    private static InstanciateAsteroid _instance;
    private static Menu menu;
    private static AudioHighPassFilter _audioHighPF;
    private static Music _music;
    public static bool oneRepeatChangeColorNeon;
    private static bool biginWithSlowEnable;

    /// <summary>
    /// Multiplied together into Time.timeScale on each unpaused frame; each factor rests at 1 when
    /// its effect is off, as set in Start and in every reset method.
    /// </summary>
    public static float timeScaleEric;
    private static float timeScaleSlower;
    private static float timeScaleSuperSpeed;
    private static float timeScaleLifeMessage; 

    private static float timeCount;
    private static int CountFxSuperSpeed;
    private static float multiplierTimeScaleSuperSpeed;

    // Use this for initialization
    void Start()
    {
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        _audioHighPF = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioHighPassFilter>();
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();

        EnabledFilterEdge(false);
        menu.EnabledFilterBlur(false);
        _audioHighPF.enabled = false;
        oneRepeatChangeColorNeon = false;

        timeScaleEric = 1;
        timeScaleSlower = 1;
        timeScaleSuperSpeed = 1;
        timeScaleLifeMessage = 1;
    }

    /// <summary>
    /// Starts a run at a fifth of normal speed; BiginWithSlow eases it back to 1.
    /// </summary>
    public static void EnableBeginWithSlow()
    {
        timeScaleEric = 0.2f;
        biginWithSlowEnable = true;
    }

    void BiginWithSlow()
    {
        if (!setTimePause)
        {
            if (biginWithSlowEnable)
            {
                // Lerp with t = deltaTime × 1.5 closes a share of the remaining gap each frame; at
                // deltaTime 0.0167, t is 0.025, so 0.2 becomes 0.22. The lerp only approaches 1,
                // so the 0.98 cutoff snaps it to 1 and clears the flag.
                timeScaleEric = Mathf.Lerp(timeScaleEric, 1, Time.deltaTime * 1.5f);
                if (timeScaleEric > 0.98f)
                {
                    biginWithSlowEnable = false;
                    timeScaleEric = 1;
                }
            }
        }

    }



    /// <summary>
    /// Acts on the main camera and, in VR mode, also on the second camera; needs Start to have
    /// cached _instance and menu.
    /// </summary>
    public static void EnabledFilterEdge(bool value)
    {
        _instance.cam.GetComponent<CameraFilterPack_Edge_Edge_filter>().enabled = value;

        if (menu.VRmode)
            _instance.cam2.GetComponent<CameraFilterPack_Edge_Edge_filter>().enabled = value;
        

    }

    static void SetPauseAnimation(bool value)
    {
        _instance.cam.GetComponent<AnimationCamera>().SetPauseAnimation(value);

        if (menu.VRmode)
            _instance.cam2.GetComponent<AnimationCamera>().SetPauseAnimation(value);

    }

    

    // Update is called once per frame
    void Update()
    {
        if (!setTimePause)
        {
            // Computed before the effects below update, so changes made this frame apply next
            // frame; for example, a slow start at 0.2 with the slower effect at 0.5 gives 0.1.
            Time.timeScale = timeScaleEric * timeScaleSlower * timeScaleSuperSpeed * timeScaleLifeMessage;
            BiginWithSlow();
           
            // Both super speed modes write the same factor; the plain mode eases with t =
            // deltaTime from 0.01 toward 1 and snaps to 1 once past 0.99.
            if (setTimeSuperSpeed)
            {
                timeScaleSuperSpeed = Mathf.Lerp(timeScaleSuperSpeed, 1, Time.deltaTime);
                if (timeScaleSuperSpeed > 0.99f)
                {
                    setTimeSuperSpeed = false;
                    timeScaleSuperSpeed = 1;
                }
            }

            if (setTimeSuperSpeedSky)
            {
                // The sky mode divides t by multiplierTimeScaleSuperSpeed, which starts at 3, so
                // its first stretch eases three times slower than the plain mode.
                timeScaleSuperSpeed = Mathf.Lerp(timeScaleSuperSpeed, 1, Time.deltaTime / multiplierTimeScaleSuperSpeed);
                if (timeScaleSuperSpeed > 0.99f)
                {
                    setTimeSuperSpeedSky = false;
                    timeScaleSuperSpeed = 1;
                }

                // After 0.5 s of scaled time the counter reaches 1, and the branch below resets
                // the multiplier to 1, so from then on it eases at the plain rate.
                timeCount += Time.deltaTime;
                if (timeCount > 0.5f)
                {
                    CountFxSuperSpeed++;
                    timeCount = 0;
                }

                if (CountFxSuperSpeed == 1)
                {
					Debug.Log ("CountFxSuperSpeed " + CountFxSuperSpeed);
                    CountFxSuperSpeed = 0;
                    multiplierTimeScaleSuperSpeed = 1;
                }
            }

            // Holds the slower factor at 0.5 until currentTimeSlower passes timeForSlower, then
            // restores it to 1 and clears the flag.
            if (setTimeAsteroidSlower)
            {
                currentTimeSlower += Time.deltaTime;
                if (currentTimeSlower > timeForSlower)
                {
                    currentTimeSlower = 0;
                    setTimeAsteroidSlower = false;
                    timeScaleSlower = 1;

                }
            }

            // While the shield flag is set, once timeForShield seconds pass the flag clears and
            // the high-pass and edge filters turn off.
            if (setTimeAsteroidShield)
            {
                currentTimeShield += Time.deltaTime;
                if (currentTimeShield > timeForShield)
                {
                    currentTimeShield = 0;
                    setTimeAsteroidShield = false;
                    _audioHighPF.enabled = false;
                    EnabledFilterEdge(false);
                }
            }





        }


    }

    /// <summary>
    /// Turns off pause animation, filters and the shield shader, clears the pause, plain super
    /// speed, slower and shield flags, and resets all four factors to 1; it leaves the black
    /// background shown.
    /// </summary>
    public static void EndGame()
    {
        SetPauseAnimation(false);
        EnabledFilterEdge(false);
        menu.EnabledFilterBlur(false);
        _instance.cam.GetComponent<AnimationCamera>().DisableShaderShield();

        menu.backGroundBlack.SetActive(true);

        setTimePause = false;
        setTimeSuperSpeed = false;
        setTimeAsteroidSlower = false;
        setTimeAsteroidShield = false;

        timeScaleEric = 1;
        timeScaleSlower = 1;
        timeScaleSuperSpeed = 1;
        timeScaleLifeMessage = 1;


        _audioHighPF.enabled = false;

    }

    /// <summary>
    /// Same reset as EndGame but hides the black background.
    /// </summary>
    public static void SetRestart()
    {
        SetPauseAnimation(false);
        EnabledFilterEdge(false);
        menu.EnabledFilterBlur(false);
        _instance.cam.GetComponent<AnimationCamera>().DisableShaderShield();

        setTimePause = false;
        setTimeSuperSpeed = false;
        setTimeAsteroidSlower = false;
        setTimeAsteroidShield = false;
        _audioHighPF.enabled = false;

        menu.backGroundBlack.SetActive(false);

        timeScaleEric = 1;
        timeScaleSlower = 1;
        timeScaleSuperSpeed = 1;
        timeScaleLifeMessage = 1;
        Debug.Log ("SetRestart");

    }

    /// <summary>
    /// Identical to SetRestart except for the log line.
    /// </summary>
    public static void SetGomenu()
    {
        
        SetPauseAnimation(false);
        EnabledFilterEdge(false);
        menu.EnabledFilterBlur(false);
        _instance.cam.GetComponent<AnimationCamera>().DisableShaderShield();

        setTimePause = false;
        setTimeSuperSpeed = false;
        setTimeAsteroidSlower = false;
        setTimeAsteroidShield = false;
        _audioHighPF.enabled = false;

        menu.backGroundBlack.SetActive(false);

        timeScaleEric = 1;
        timeScaleSlower = 1;
        timeScaleSuperSpeed = 1;
        timeScaleLifeMessage = 1;

    }

    /// <summary>
    /// Uses Camera.main rather than _instance.cam for the first camera; it only plays the animation
    /// and starts no timer.
    /// </summary>
    public static void SetShield()
    {
        Camera.main.gameObject.GetComponent<AnimationCamera>().AnimatorShield();
        if (menu.VRmode)
        {
            _instance.cam2.GetComponent<AnimationCamera>().AnimatorShield();
        }
    }

    public static void SetSlower()
    {
        _instance.cam.GetComponent<AnimationCamera>().AnimatorSlower();
        if (menu.VRmode)
        {
            _instance.cam2.GetComponent<AnimationCamera>().AnimatorSlower();
        }
        // Halves game speed and restarts the countdown Update uses to restore it.
        timeScaleSlower = 0.5f;
        currentTimeSlower = 0;
        setTimeAsteroidSlower = true;
		Debug.Log ("OnTriggerEnterAsteroidSlower");
    }

    public static void SetTimeSuperSpeed()
    {
        // Drops the factor to 1% speed; Update eases it back.
        timeScaleSuperSpeed = 0.01f;
        setTimeSuperSpeed = true;
    }



    public static void SetTimeSuperSpeedSky()
    {
        // Starts at 10% speed with the slower easing divisor; the counters reset so the
        // half-second switch is measured from this call.
        multiplierTimeScaleSuperSpeed = 3;
        timeScaleSuperSpeed = 0.1f;
        timeCount = 0;
        CountFxSuperSpeed = 0;
        setTimeSuperSpeedSky = true;
    }

    /// <summary>
    /// Lets callers read the life-message factor, for example to restore it after changing it.
    /// </summary>
    public static float GetTimeLifeMessage()
    {
        return timeScaleLifeMessage;
    }

    public static void SetTimeLifeMessage(float value)
    {
        timeScaleLifeMessage = value;
    }

    public static void SetTimePause(bool time)
    {

        // Stored first so that Update stops rebuilding Time.timeScale while paused.
        setTimePause = time;
        if (time)
        {
            // Forced to 1 while paused and left there because Update skips its work; on resume,
            // the next Update rebuilds it from the factors.
            Time.timeScale = 1;
            _music.PauseMusic();
            SetPauseAnimation(time);
         
            menu.backGroundBlack.SetActive(true);

        }
        else
        {


            _music.PlayMusicBackPause();
            // Calls the cameras directly, which has the same effect as SetPauseAnimation(false).
            _instance.cam.GetComponent<AnimationCamera>().SetPauseAnimation(time);

            if (menu.VRmode)
            {
                _instance.cam2.GetComponent<AnimationCamera>().SetPauseAnimation(time);
            }
            menu.backGroundBlack.SetActive(false);


        }

    }
}
