/*
 * Drives a camera color filter's brightness, saturation and contrast through static fields that
 * other code sets. Awake reads the filter's starting values from the main camera. Each Update
 * averages the sky-transition and collision brightness, adds any super-speed boost, and writes
 * brightness and saturation into the filter's static Change fields. Reinitialize restores the
 * values captured in Awake, so it needs Awake to have run first.
 */
using UnityEngine;
public class ManagerBrightContrastSaturation : MonoBehaviour
{
	private void Awake()
	{
		Brightness = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Brightness;
		Saturation = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Saturation;
		TransitionLevelSkyBrightness = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Brightness;
		CollisionBrightness = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Brightness;
		LevelSaturation = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Saturation;
		// These starting values are what Reinitialize writes back to the filter and to the static
		// fields.
		initBrightness = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Brightness;
		initSaturation = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Saturation;
		initContrast = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().Contrast;
	}

	public static void Reinitialize()
	{
		CameraFilterPack_Color_BrightContrastSaturation.ChangeBrightness = initBrightness;
		CameraFilterPack_Color_BrightContrastSaturation.ChangeSaturation = initSaturation;
		CameraFilterPack_Color_BrightContrastSaturation.ChangeContrast = initContrast;
		Brightness = initBrightness;
		TransitionLevelSkyBrightness = initBrightness;
		CollisionBrightness = initBrightness;
		LevelSaturation = initSaturation;
		Saturation = initSaturation;
	}

	public static void EnableSuperSpeedBrightness(bool _bool)
	{
		if (_bool)
		{
			// The boost is added on top of the averaged brightness in Update. For example, with
			// both sources at 0.5 the filter receives 0.625.
			SuperSpeedBrightness = 0.125f;
		}
		else
		{
			SuperSpeedBrightness = 0f;
		}
	}

	public static void SetContrast(float _value)
	{
		// Update never writes contrast, so this value holds until another call or Reinitialize.
		CameraFilterPack_Color_BrightContrastSaturation.ChangeContrast = _value;
	}

	private void Update()
	{
		// Both sources count equally. For example, sky 1.0 and collision 0.6 give 0.8.
		Brightness = (TransitionLevelSkyBrightness + CollisionBrightness) / 2f;
		Saturation = LevelSaturation;
		CameraFilterPack_Color_BrightContrastSaturation.ChangeBrightness = Brightness + SuperSpeedBrightness;
		CameraFilterPack_Color_BrightContrastSaturation.ChangeSaturation = Saturation;
	}

	public static float Brightness;

	public static float Saturation;

	public static float Contrast;

	private static float initBrightness;

	private static float initSaturation;

	private static float initContrast;

	public static float TransitionLevelSkyBrightness;

	public static float CollisionBrightness;

	public static float SuperSpeedBrightness;

	public static float LevelSaturation;
}
