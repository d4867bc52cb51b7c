/*
 * Drives a VR menu from motion input: each frame it reads accelerometer and gyro values from
 * either an Android plugin or a network source, smooths them and tilts the 3D camera rig. It then
 * casts a ray from the left eye camera through the cursor. When the ray rests on a button or music
 * item, it turns the text red and times the gaze, and after 2.5 seconds it tells the Menu that a
 * press happened. Start needs an object tagged "Menu" that has a Menu component.
 */
using UnityEngine;

public class ControlModeVR : MonoBehaviour {

    public GameObject cams2D;
    public GameObject cams3D;

    public GameObject progressBarGoRotation;
    public GameObject progressBarGoScaling;

    //Eyes Camera on Player
    public Camera cam3DL;
    public Camera cam3DR;

    public Vector3 InputPlugAcc;
    public Vector3 InputPlugGyro;
    /// <summary>
    /// Running sum of negated gyro y readings, used as the yaw angle, so the heading keeps turning
    /// while the rate is nonzero; ResetInputPlugGyroY sets it back to zero.
    /// </summary>
    float InputPlugGyroY;
    public float multiple;
    public float timingButtonPressed;
    public TextMesh text;
    /// <summary>
    /// Name of the object under gaze; dwell is matched by name, so two objects with the same name
    /// count as one target.
    /// </summary>
    public string lastButtonName;
    public bool InputByNetwork;

    public float magnetoHead;

    public Vector3 smoothInput;

    private float scaleCursor;

    private Menu menu;

    public Transform Cursor;
    RaycastHit lastHit;
    /// <summary>
    /// Text color the highlighted object had before it turned red, put back when the gaze leaves or
    /// a press fires.
    /// </summary>
    public Color lastColorLastHit;

    void Start() {

        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();

        EnableCamMenu();
        InputPlugAcc = Vector3.zero;
    }

    public Ray GetRayCamera() {
        Vector3 asScreenPoint = cam3DL.WorldToScreenPoint(Cursor.position);
        return cam3DL.ScreenPointToRay(asScreenPoint);
    }

    public void ResetInputPlugGyroY() {
        InputPlugGyroY = 0f;
    }

    // Update is called once per frame
    void LateUpdate() {

        if (!InputByNetwork) {

            InputPlugAcc.x = -PluginAndroidEric.accel.x;
            InputPlugAcc.y = PluginAndroidEric.accel.y;
            InputPlugAcc.z = PluginAndroidEric.accel.z;

            InputPlugGyro = PluginAndroidEric.GyroXYZ;

        } else {

            InputPlugAcc.x = -LocalNetwork.AccXYZ.x;
            InputPlugAcc.y = LocalNetwork.AccXYZ.y;
            InputPlugAcc.z = LocalNetwork.AccXYZ.z;

            InputPlugGyro = LocalNetwork.GyroXYZ;

        }

        // Only yaw is summed; the other two axes below follow the current acceleration directly.
        InputPlugGyroY -= InputPlugGyro.y;

        // Exponential smoothing: at 60 fps, Time.deltaTime * 5 is about 0.083, so each frame
        // closes roughly 8% of the gap to the target.
        smoothInput.x = Mathf.Lerp(smoothInput.x, InputPlugAcc.x, Time.deltaTime * 5f);
        smoothInput.z = Mathf.Lerp(smoothInput.z, InputPlugAcc.z, Time.deltaTime * 5f);
        smoothInput.y = Mathf.Lerp(smoothInput.y, InputPlugGyroY, Time.deltaTime * 5f);

        // Pitch and roll come from acceleration scaled by multiple; yaw uses the summed gyro angle
        // unscaled.
        cams3D.transform.localEulerAngles = new Vector3(smoothInput.z * multiple, smoothInput.y, smoothInput.x * multiple);

        RaycastHit hit;
        Vector3 asScreenPoint = cam3DL.WorldToScreenPoint(Cursor.position);
        Ray ray = cam3DL.ScreenPointToRay(asScreenPoint);

        Physics.Raycast(ray, out hit);

        if (hit.transform != null) {
            // While menu.isPressButton is true, only the object named ButtonBack stays selectable.
            if ((hit.transform.tag == "Button" || hit.transform.tag == "ItemMusic") && !menu.isPressButton) {
                CursorSelection(hit);
            } else if (hit.transform.tag == "Button" && hit.transform.name == "ButtonBack") {
                CursorSelection(hit);
            } else {
                // A blocked Button keeps its highlight and name, so only the timer and cursor
                // scale restart.
                if (hit.transform.tag != "Button") {
                    if (lastHit.transform != null) {
                        lastHit.transform.GetComponent<TextMesh>().color = lastColorLastHit;
                    }
                    lastButtonName = string.Empty;
                }
                timingButtonPressed = 0f;

                scaleCursor = 0f;
            }
        } else {
            if (lastHit.transform != null) {
                lastHit.transform.GetComponent<TextMesh>().color = lastColorLastHit;
            }
            lastButtonName = string.Empty;
            timingButtonPressed = 0f;

            scaleCursor = 0f;
        }

        progressBarGoScaling.transform.localScale = new Vector3(scaleCursor, scaleCursor, scaleCursor);
        // 72 degrees per second of gaze, so the bar reaches 180 degrees at the 2.5 second
        // threshold.
        progressBarGoRotation.transform.localEulerAngles = new Vector3(0f, timingButtonPressed * 72f, 0f);
    }

    void CursorSelection(RaycastHit hit) {
        // Same target as the last frame: keep counting and grow the cursor toward full scale.
        if (hit.transform.name == lastButtonName) {
            timingButtonPressed += Time.deltaTime;
            scaleCursor = Mathf.Lerp(scaleCursor, 1f, Time.deltaTime * 3f);
            // Reset the timer after firing so a held gaze fires again only after another 2.5
            // seconds.
            if (timingButtonPressed > 2.5f) {

                lastHit.transform.GetComponent<TextMesh>().color = lastColorLastHit;

                menu.SetVRPressed(true);
                timingButtonPressed = 0f;

                scaleCursor = 0f;
                progressBarGoScaling.transform.localScale = Vector3.zero;
            }
        } else {

            if (lastHit.transform != null) {
                lastHit.transform.GetComponent<TextMesh>().color = lastColorLastHit;
                Debug.Log("lastHit " + lastHit.transform.name + " " + lastColorLastHit);

            }

            // Saves the new target and its own color before painting it red, so the earlier color
            // is not lost.
            lastHit = hit;
            lastColorLastHit = hit.transform.GetComponent<TextMesh>().color;
            hit.transform.GetComponent<TextMesh>().color = Color.red;
            Debug.Log("Hit " + hit.transform.name + " " + hit.transform.GetComponent<TextMesh>().color);

            lastButtonName = hit.transform.name;
            timingButtonPressed = 0f;

            scaleCursor = 0f;
        }

    }

    public void EnableCamGaming() {
        cams2D.gameObject.SetActive(true);
        cams3D.gameObject.SetActive(false);
    }

    public void EnableCamMenu() {
        cams2D.gameObject.SetActive(false);
        cams3D.gameObject.SetActive(true);
    }

    public void SetColorMusicSelected() {
        // 255f / 255f is 1, so this is cyan; the next restore of the last hit paints that text
        // cyan instead of its old color.
        lastColorLastHit = new Color(0f, 255f / 255f, 255f / 255f);
    }
}
