/*
 * Fits the background to the screen's aspect ratio once in Awake, then disables the component.
 */
using UnityEngine;

public class InitBackGround : MonoBehaviour
{
    Vector3 initScal, initPos;
    void Awake()
    {
        initScal = transform.localScale;
        initPos = transform.localPosition;

        // For a 1920x1080 landscape screen, 0.5625/0.6 = 0.9375, so the scale grows about 7% and x
        // is divided too; a ratio of 0.6 or more only shifts x.
        float _pourentage = (float)Screen.height / (float)Screen.width / (2.4f / 4f);

        if (((float)Screen.height / (float)Screen.width) < (2.4f / 4f))
        {
            Vector3 _scal = transform.localScale;
            _scal.x = initScal.x / _pourentage;
            _scal.y = initScal.y / _pourentage;
            _scal.z = initScal.z / _pourentage;

            transform.localScale = _scal;
        }

        transform.localPosition = new Vector3(initPos.x / _pourentage, initPos.y, initPos.z);

        this.enabled = false;
    }

    void Update()
    {

    }
}
