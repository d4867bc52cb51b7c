/*
 * Sends game events to Firebase Analytics. Start checks and fixes Firebase dependencies
 * asynchronously. It turns collection on only when the status is Available and otherwise logs an
 * error. The static SetEventAnalytics overloads can be called from any class to log an Event, with
 * or without Firebase parameters.
 */
using UnityEngine;
using Firebase.Analytics;


public class Analytics : MonoBehaviour {

    /// <summary>
    /// Each member's name is also the event name sent to Firebase, so renaming a member changes
    /// what gets recorded.
    /// </summary>
    public enum Event {
        Button_start, Button_start_VR, Button_optioon, Button_score, Button_about, Button_VRMODE, Button_Continue,
        Button_restart,Button_exit,Button_version_pro, Button_select_music_in_menu,Button_select_music_in_race,
        Button_Online_music,Button_Offline_music,Button_Device_music, Button_oprion_difficulty,Button_oprion_music,Button_oprion_sound,
        Button_oprion_inverse_Axe, Button_oprion_sensiblity, Button_oprion_control,Button_oprion_ViewScreenType,Button_oprion_HelperScreenPad
        ,Button_oprion_screen_filter, Button_oprion_spaceship,Config_option,Ad_displayed
    };
	public enum Paramters {Level , continue_life, musicOn , soundOn , inverseY , difficulty , sensibility , modeGamePlay, spaeship, screenFilter}
    // Use this for initialization
    void Start () {
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            // Reading task.Result here does not block, because the continuation runs only after
            // the dependency check has finished.
            Firebase.DependencyStatus dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available){
                Debug.Log("CheckAndFixDependenciesAsync is ok");
                FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

                   }
            else
            {
                UnityEngine.Debug.LogError(System.String.Format(
                    "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });

	}

    // Update is called once per frame
    void Update () {

	}
    public static void SetEventAnalytics(Analytics.Event _event){
        // The name sent is the enum member's text, for example "Ad_displayed".
        FirebaseAnalytics.LogEvent(_event.ToString());

    }
    public static void SetEventAnalytics(Analytics.Event _event, Firebase.Analytics.Parameter[] _parameters){
        FirebaseAnalytics.LogEvent(_event.ToString(),_parameters);

    }

}
