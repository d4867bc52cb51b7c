/*
 * Stretches this object's local x scale in time with the music's rms each LateUpdate, but only
 * while music plays and the story enables lateral motion; y and z keep their current values.
 */
using UnityEngine;

public class DanceLateral : MonoBehaviour {

    public float multipleRMS;
    public float offset;

    private Music _music;
    private Story _story;
    private Transform _transform;

    private float rmsSmooth;

	// Use this for initialization
	void Start () {
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
        _story = GameObject.Find("Story").GetComponent<Story>();
        _transform = transform;
    }
	
	// Update is called once per frame
	void LateUpdate ()
    {

        if (_music.musicIsPlaying && _story.lateralIsEnable)
        {
            if (_story.isLevelSky)
            {
                // For example, rms 0.2, multipleRMS 5 and offset 1 give an x scale of 2.
                rmsSmooth = _music.rms * multipleRMS;
                _transform.localScale = new Vector3(rmsSmooth + offset, _transform.localScale.y, _transform.localScale.z);
            }
            else
            {
                rmsSmooth = _music.rms * multipleRMS;
                _transform.localScale = new Vector3(rmsSmooth + offset, _transform.localScale.y, _transform.localScale.z);
            }
        }
    }
}
