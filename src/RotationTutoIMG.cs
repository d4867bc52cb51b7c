/*
 * Swings this object back and forth as a tutorial hint, rocking ±15° about Z or ±45° about X on a
 * sine clock. When RotationWithZoom is set, it starts invisible at zero scale. StartRotation eases
 * it up to full size, then schedules a shrink 2.7 s later that Update drives. The global pause
 * stops the motion only when RotationWithZoom is set.
 */
using UnityEngine;

public class RotationTutoIMG : MonoBehaviour {

	//variables
	public enum RotationAxe { Axe_Z, Axe_X };
	private Transform _transform;
	private float SinusTimer;

	public RotationAxe roationAxe;
	public bool enabledAtStart;
	public float speed;
	private bool iszooming;
	private float currentScaleXYZ;
	private bool boolInvokeTutoRotateStop;
	private float timeInvokeTutoRotate;
	public bool RotationWithZoom;
	//functions
	void Start () {
		_transform = transform;
		iszooming = false;
		if (RotationWithZoom) {
			_transform.localScale = Vector3.zero;
		}
		boolInvokeTutoRotateStop = false;
		timeInvokeTutoRotate = 0;
		// Disabling here stops Update, so the motion starts only if enabledAtStart is set or
		// something enables the component later.
		this.enabled = enabledAtStart;
	}

	public void StartRotation () 
	{
		_transform.localScale = Vector3.zero;
		currentScaleXYZ = 0;
		iszooming = true;
		boolInvokeTutoRotateStop = true;
		timeInvokeTutoRotate = 0;
	}

	void StopRotation()
	{
		iszooming = false;
	}

	void Update () 
	{
		if (!TimeGestion.setTimePause || !RotationWithZoom) {
			// The phase advances 5*speed radians per second, so a speed of 1 gives one full swing
			// about every 1.26 s.
			SinusTimer += Time.deltaTime * 5 * speed;
			if (roationAxe == RotationAxe.Axe_Z) {
				_transform.localRotation = Quaternion.Euler (0, 0, Mathf.Sin (SinusTimer) * 15);
			}
			if (roationAxe == RotationAxe.Axe_X) {
				_transform.localRotation = Quaternion.Euler (Mathf.Sin (SinusTimer) * 45, 0, 0);
			}
			if (iszooming) {
				currentScaleXYZ = Mathf.Lerp (currentScaleXYZ, 1, Time.deltaTime * 8);
				_transform.localScale = new Vector3 (currentScaleXYZ, currentScaleXYZ, currentScaleXYZ);
			} else if (currentScaleXYZ > 0) {
				// Aiming at -0.2 rather than 0 lets the value cross zero in finite time, which
				// ends this branch.
				currentScaleXYZ = Mathf.Lerp (currentScaleXYZ, -0.2f, Time.deltaTime * 8);
				_transform.localScale = new Vector3 (currentScaleXYZ, currentScaleXYZ, currentScaleXYZ);
			}
			if (boolInvokeTutoRotateStop) {
				timeInvokeTutoRotate += Time.deltaTime;
				// The timer counts only unpaused frames, so the shrink begins after 2.7 s of
				// running time.
				if (timeInvokeTutoRotate > 2.7f) {
					StopRotation ();
					boolInvokeTutoRotateStop = false;
				}
			}
		}
	}
}
