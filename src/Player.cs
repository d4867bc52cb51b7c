using UnityEngine;

/// <summary>
/// The spaceship controller. It moves its own object (the ship, the game camera transCam and the
/// player colliders are its children) across the tunnel from the tilt of the phone or from the
/// on-screen pad, and keeps the asteroid mode and the control mode of the current level. The
/// tunnel runs along z and is open sideways (walls and clouds follow the player's x); y stays
/// within limitY of the start.
/// </summary>
public class Player : MonoBehaviour {

	// the game camera, with the drawing filters (and ControlCamsVR in VR)
	public Transform transCam;
	// set by Option: true = on-screen pad through the pointer, false = accelerometer
	public bool useGamePadScreen;
	// set by Option
	public float sensibility = 1f;
	// units per second at full input and sensibility 1
	public float speed = 10f;
	// half height of the tunnel the ship may use
	public float limitY = 2f;
	// camera roll of control mode 0, in which horizontal patterns are seen as vertical ones
	public float rollModeGame = 90f;
	public float speedSmoothMove = 3f;

	private Menu menu;
	private bool inverseY;
	// 0 vertical patterns, 1 horizontal patterns, 2 both (cubes)
	private int modeAsteroid;
	// 1 camera upright, 0 camera rolled
	private int modeGame = 1;
	private float I_axeX;
	private float rollCam;
	private bool smoothMove;
	private Vector3 initPoz;
	private Vector3 initPozCam;
	private Quaternion initRotCam;

	void Start () {
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent<Menu> ();
		initPoz = transform.position;
		initPozCam = transCam.localPosition;
		initRotCam = transCam.localRotation;
	}

	void Update () {
		if (TimeGestion.setTimePause || menu.GetStateGame () != 1)
			return;

		// input in screen directions, about -1..1 on each axis
		float h = 0f, v = 0f;
		if (useGamePadScreen) {
			// the pad: the pointer held away from the screen centre
			if (Input.GetMouseButton (0)) {
				h = (Input.mousePosition.x - Screen.width / 2f) / (Screen.width / 2f);
				v = (Input.mousePosition.y - Screen.height / 2f) / (Screen.height / 2f);
			}
		} else {
			h = Input.acceleration.x;
			v = Input.acceleration.y;
		}
		if (inverseY)
			v = -v;
		I_axeX = h;

		// only the directions the current pattern asks for
		int moving = ReturnModeMoving ();
		if (moving == 1)
			h = 0f;
		if (moving == 0)
			v = 0f;

		// with the camera rolled, screen right is world up and screen up is world left
		Vector3 move = modeGame == 0 ? new Vector3 (-v, h, 0f) : new Vector3 (h, v, 0f);
		Vector3 poz = transform.position + move * speed * sensibility * Time.deltaTime;
		poz.y = Mathf.Clamp (poz.y, initPoz.y - limitY, initPoz.y + limitY);
		transform.position = poz;

		if (smoothMove) {
			rollCam = Mathf.Lerp (rollCam, TargetRoll (), Time.deltaTime * speedSmoothMove);
			if (Mathf.Abs (rollCam - TargetRoll ()) < 0.1f) {
				rollCam = TargetRoll ();
				smoothMove = false;
			}
			transCam.localRotation = initRotCam * Quaternion.Euler (0f, 0f, rollCam);
		}
	}

	float TargetRoll () {
		return modeGame == 0 ? rollModeGame : 0f;
	}

	public void InverseY (bool value) {
		inverseY = value;
	}

	public void SetModeAsteroid (int mode) {
		modeAsteroid = mode;
	}

	public int ReturnModeAsteroid () {
		return modeAsteroid;
	}

	public void SetModeGame (int mode) {
		modeGame = mode;
	}

	public int ReturnModeGame () {
		return modeGame;
	}

	/// <summary>
	/// 0 left/right, 1 up/down, 2 both, as seen on screen: horizontal patterns seen through the
	/// rolled camera are dodged left/right.
	/// </summary>
	public int ReturnModeMoving () {
		if (modeAsteroid == 1 && modeGame == 0)
			return 0;
		return modeAsteroid;
	}

	// turns the camera once, smoothly, to the control mode just set
	public void SmoothMoveOneShot () {
		smoothMove = true;
	}

	public float GetI_axeX () {
		return I_axeX;
	}

	// puts the camera back in place at once, upright or rolled as the control mode asks
	public void ResetPozCam () {
		smoothMove = false;
		rollCam = TargetRoll ();
		transCam.localPosition = initPozCam;
		transCam.localRotation = initRotCam * Quaternion.Euler (0f, 0f, rollCam);
	}

	public void ReInitPlayerToMenu () {
		transform.position = initPoz;
		modeAsteroid = 0;
		modeGame = 1;
		I_axeX = 0f;
	}

	// an asteroid hit the ship with no shield: the run ends
	public void CollisionASteroid () {
		GameObject.FindGameObjectWithTag ("Sound").GetComponent<Sound> ().SoundCollision ();
		TimeGestion.EndGame ();
		menu.StateEnd ();
	}
}
