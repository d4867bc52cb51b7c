using UnityEngine;

public class Player : MonoBehaviour {

	// game camera (drawing filters, ControlCamsVR)
	public Transform transCam;
	public bool useGamePadScreen = false;
	public float sensibility = 1f;

	public void InverseY (bool value) { }
	public void SetModeAsteroid (int mode) { }
	public int ReturnModeAsteroid () { return 0; }
	public void SetModeGame (int mode) { }
	public int ReturnModeGame () { return 0; }
	public int ReturnModeMoving () { return 0; }
	public void SmoothMoveOneShot () { }
	public float GetI_axeX () { return 0f; }
	public void ResetPozCam () { }
	public void ReInitPlayerToMenu () { }
	public void CollisionASteroid () { }
}
