using UnityEngine;

public class ThunderSound : MonoBehaviour {

	private AudioSource _audioSource;

	public AudioClip[] thunder;

	// Use this for initialization
	void Start () {
		// Fetched in Start, so PlaySoundThunder must not be called before this object's Start has
		// run.
		_audioSource = this.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate () {

	}

	public void PlaySoundThunder(float distX, float distY)
	{
		// Stopping first restarts the sound with the new clip even if a previous thunder is still
		// playing.
		_audioSource.Stop();
	    // The integer Random.Range excludes its upper bound, so any clip can be chosen; an empty
	    // array throws here.
	    _audioSource.clip = thunder[Random.Range(0,thunder.Length)];
		// Unity's stereo pan runs from -1 (left) to 1 (right), so distX is expected in that range.
		_audioSource.panStereo = distX;
	    _audioSource.Play();
	}
}
