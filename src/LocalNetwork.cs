using UnityEngine;

/// <summary>
/// Phone sensors received over the local network, read by ControlModeVR when InputByNetwork is set.
/// </summary>
public static class LocalNetwork {

	public static Vector3 AccXYZ;
	public static Vector3 GyroXYZ;
}
