/*
 * Eases its transform's scale each frame toward 0.7 on every axis while zoom is set, and toward
 * zero when zoom is cleared. Start turns zoom on.
 */
using UnityEngine;

public class Bar : MonoBehaviour
{

    Transform _trans;
    /// <summary>
    /// This starts at zero, so the object grows in from nothing whatever scale it was placed with.
    /// </summary>
    Vector3 _scale;
    public bool zoom;


    void Start()
    {
        _trans = transform;
        zoom = true;

    }

    void Update()
    {
        // At 60 fps t is about 0.083, so the scale reads about 0.058 after the first frame and
        // about 0.112 after the second.
        float speed = Time.deltaTime * 5;
        if (zoom)
        {

            _scale.x = Mathf.Lerp(_scale.x, 0.7f, speed);
            _scale.y = Mathf.Lerp(_scale.y, 0.7f, speed);
            _scale.z = Mathf.Lerp(_scale.z, 0.7f, speed);
            _trans.localScale = new Vector3(_scale.x, _scale.y, _scale.z);
        }
        else
        {
            _scale.x = Mathf.Lerp(_scale.x, 0, speed);
            _scale.y = Mathf.Lerp(_scale.y, 0, speed);
            _scale.z = Mathf.Lerp(_scale.z,0, speed);
            _trans.localScale = new Vector3(_scale.x, _scale.y, _scale.z);
        }
    }
}
