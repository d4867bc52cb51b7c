/*
 * Rescales and shifts the object once at startup to fit the screen's height-to-width ratio against
 * a reference of 0.6, then switches itself off.
 */
using UnityEngine;

public class ScaleVRScreen : MonoBehaviour
{
    private Vector3 initScal;
    private Vector3 initPos;

    void Awake()
    {
        initScal = transform.localScale;
        initPos = transform.localPosition;

        // For example, 1080 high by 1920 wide gives 0.5625 / 0.6 = 0.9375, so x and y scale, and x
        // position, grow by about 7%.
        float baseR = ((float)Screen.height / (float)Screen.width) / 0.6f;

        if ((float)Screen.height / (float)Screen.width < 0.6f)
        {
            Vector3 scal = transform.localScale;
            scal.x = initScal.x / baseR;
            scal.y = initScal.y / baseR;
            transform.localScale = scal;
        }
        else
        {
            Vector3 scal = transform.localScale;
            scal.x = initScal.x /baseR;
            scal.y = initScal.y / baseR;
            transform.localScale = scal;
        }

        transform.localPosition = new Vector3(initPos.x / baseR, initPos.y, initPos.z);

       this.enabled = false;
    }
    // Update is called once per frame
       void Update() {
  }
}
