/*
 * Bridges Unity to an Android Java ad plugin. On a mobile platform, Awake fetches the current
 * Unity activity, gets the plugin's instance through a static call and hands it the activity. Any
 * MonoBehaviour instance can do this, since the Java object is kept in a static field. The static
 * load and show methods then forward calls to that shared object.
 */
using UnityEngine;

public class AdmobPlugin : MonoBehaviour {

	static AndroidJavaObject plugin = null;
	static AndroidJavaObject activityContext;

	// Use this for initialization
	void Start () {
		 		
	}
    void Awake()
    {
        if (SelectPlatform .IsMobilePlatForm() )
        {
            InitPlugin();
        }
    }
    private void InitPlugin()
    {
        // The null check lets only the first Awake create the bridge; later instances reuse the
        // same Java object.
        if (plugin == null) {

            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                activityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.braralin.PluginUnityClassAdmob.PluginUnityClassAdmob"))
            {
                if (pluginClass != null)
                {
                    plugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
                    // send activity to plugin
                    plugin.Call("setContext", activityContext);
                    plugin.Call("setActivity", activityContext);
                }
            }
	}
    }
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// An instance must have run Awake on a mobile platform first, or plugin is still null when
	/// called.
	/// </summary>
	public static void LoadInterstitialAd( string _applicationCode,string _adUnitId)
	{
             if (SelectPlatform.IsMobilePlatForm())
            {
                plugin.Call("LoadInterstitialAd", _applicationCode, _adUnitId);
                Debug.Log("LoadInterstitialAd");
            }
			
	}
	/// <summary>
	/// Has the same precondition as LoadInterstitialAd.
	/// </summary>
	public static void ShowInterstitialAd( )
	{
             if (SelectPlatform.IsMobilePlatForm())
             {
                plugin.Call("ShowInterstitialAd");
                Debug.Log("ShowInterstitialAd");
             }
			
	}

}
