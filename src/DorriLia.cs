/*
 * Relays music playback controls and a position query to the Android plugin from
 * PluginAndroidEric.GetPlugin. Each method invokes the plugin method with exactly its own name,
 * passing its float argument when it has one, and keeps no state.
 */
using UnityEngine;

/// <summary>
/// Music's native player on Android, through the plugin (PluginAndroidEric).
/// </summary>
public static class DorriLia {

	public static void SetStopAudioMusic () {
		PluginAndroidEric.GetPlugin ().Call ("SetStopAudioMusic");
	}

	public static void SetPlayAudioMusic () {
		PluginAndroidEric.GetPlugin ().Call ("SetPlayAudioMusic");
	}

	public static void SetPauseAudioMusic () {
		PluginAndroidEric.GetPlugin ().Call ("SetPauseAudioMusic");
	}

	public static void SetPitchSPeedAudioMusic (float pitch) {
		PluginAndroidEric.GetPlugin ().Call ("SetPitchSPeedAudioMusic", pitch);
	}

	public static void SetVolumeAudioMusic (float volume) {
		PluginAndroidEric.GetPlugin ().Call ("SetVolumeAudioMusic", volume);
	}

	// Playback position in milliseconds.
	public static int GetTimeAudio () {
		// Call<int> hands back the plugin's result as an int, unlike the calls above, which return
		// nothing.
		return PluginAndroidEric.GetPlugin ().Call<int> ("GetTimeAudio");
	}
}
