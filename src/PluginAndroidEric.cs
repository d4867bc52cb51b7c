using UnityEngine;

/// <summary>
/// Bridge to the game's Android plugin (object "PluginAndroid"): storage permission, device
/// songs, the native music player and the phone sensors.
/// </summary>
public class PluginAndroidEric : MonoBehaviour {

	static AndroidJavaObject plugin = null;
	static AndroidJavaObject activityContext;
	// Accelerometer in g and gyroscope rates, read from the plugin every frame on mobile.
	public static Vector3 accel;
	public static Vector3 GyroXYZ;

	void Awake () {
		if (SelectPlatform.IsMobilePlatForm ()) {
			InitPlugin ();
		}
	}

	private void InitPlugin () {
		if (plugin == null) {
			using (AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				activityContext = playerClass.GetStatic<AndroidJavaObject> ("currentActivity");
			}
			using (AndroidJavaClass pluginClass = new AndroidJavaClass ("com.braralin.PluginUnityClass.PluginUnityClass")) {
				plugin = pluginClass.CallStatic<AndroidJavaObject> ("instance");
				plugin.Call ("setContext", activityContext);
				plugin.Call ("setActivity", activityContext);
			}
		}
	}

	void Update () {
		if (SelectPlatform.IsMobilePlatForm ()) {
			accel = new Vector3 (plugin.Call<float> ("GetAccX"), plugin.Call<float> ("GetAccY"), plugin.Call<float> ("GetAccZ"));
			GyroXYZ = new Vector3 (plugin.Call<float> ("GetGyroX"), plugin.Call<float> ("GetGyroY"), plugin.Call<float> ("GetGyroZ"));
		}
	}

	public static AndroidJavaObject GetPlugin () {
		return plugin;
	}

	// Asks for storage permission; the player then presses the music button again.
	public void PermissionStorage () {
		plugin.Call ("PermissionStorage");
	}

	// Hands a device song to the native player (DorriLia).
	public static void LoadAudioFile (string path) {
		plugin.Call ("LoadAudioFile", path);
	}
}
