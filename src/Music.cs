/*
 * Plays the selected song and keeps its pitch and a loudness visualizer in step with the game.
 * Playback helpers send each operation to the DorriLia plugin on a mobile platform when the
 * current item number exceeds startItemTreatedByPlugin, and to the AudioSource otherwise. Each
 * frame, the pitch follows Time.timeScale while music plays or glides toward zero after StopMusic,
 * and a value read from the SetFilteredSample array scales and tilts the visualizer. StopMusic
 * pauses five seconds later, and each start or resume cancels that pending pause.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    Menu menu;
    public AudioClip[] sound;
    public string[] artistSongDevice;
    public string[] nameSongDevice;
    Story story;
    public bool musicIsPlaying;
    float pitchCurrent;
    float volumeSlowerCurrent;
    AudioSource audioSource;
    public float speedMusicPitch;
    public bool mute;
    DowloadLocalMusic dlm;

    //Visualizer
    public float rms;
    public Transform visualizer;
    public float speedVisualizer;

    float[] data;
    float[] filteredSample;
    int sampleBySecond;
    float rmsSmooth;
    public float timePlayBack;
    public float testTimeSound;

    int startItemTreatedByPlugin;

    //TestPeakDetection
    float timeCurrentAudio;
    public float peakVariation;
    public float lastRMS;
    public float lastTimeplayback;
    float _peakDetection;

    // Use this for initialization
    void Start()
    {
        startItemTreatedByPlugin = 100000000;
        audioSource = GetComponent<AudioSource>();        
        pitchCurrent = 0;
        rms = 0;
        EnableVisibilityVisualizer(false);        

        // The clip is chosen by the DowloadLocalMusic item index, which must be a valid index into
        // sound.
        audioSource.clip = sound[GameObject.Find("DownloadMusic").GetComponent<DowloadLocalMusic>().numberItemPlay];
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        story = GameObject.FindGameObjectWithTag("Story").GetComponent<Story>();
        dlm = GameObject.Find("DownloadMusic").GetComponent<DowloadLocalMusic>();
    }

    public int GetStartItemTreatedByPlugin(){
    	return startItemTreatedByPlugin;
    }

    /// <summary>
    /// Keeps the caller's array; sampleBySecond turns playback seconds into an index into it. Both
    /// must be set before music is marked playing, because RMS reads them every frame.
    /// </summary>
    public void SetFilteredSample(float[] _samples, int _sampleBySecond)
    {
        filteredSample = new float[_samples.Length];
        filteredSample = _samples;
        sampleBySecond = _sampleBySecond;
    }


    public void PlayMusic()
    {

        if (IsInvoking("StopMusicAfter"))
        {
            CancelInvoke("StopMusicAfter");
        }
        if (!mute) {
			Stop ();
			Play ();

			musicIsPlaying = true;


			if(!menu.VRmode){
				GameObject.Find ("Visualizer1").GetComponent<VisualizerScript> ().SetEnableVisulaizer (true);
			}
		}

    }

    public void PauseMusic()
    {
        if (!mute)
        {
            Pause();
        }
    }

    public void ContinueMusic(){



		if (IsInvoking("StopMusicAfter"))
		{
                
			CancelInvoke("StopMusicAfter");
                
		}

		// Pauses at once and then plays, and sets the pitch straight to 1 instead of waiting for
		// DivergencePich to notice Time.timeScale.
		StopMusicAfter ();
		if (!mute) {
			Play ();
			musicIsPlaying = true;
			SetPitch (1);
			pitchCurrent = 1;

			if(!menu.VRmode){
				GameObject.Find ("Visualizer1").GetComponent<VisualizerScript> ().SetEnableVisulaizer (true);
			}
		}

    }

    public void PlayMusicBackPause()
    {		

		if (IsInvoking("StopMusicAfter"))
		{
			CancelInvoke("StopMusicAfter");
                
		}
		if (!mute) {
			Debug.Log ("PlayMusicBackPause");
			if (musicIsPlaying) {
				Play ();
			}
		}
    }

    public void StopMusic()
    {
        musicIsPlaying = false;
        if(!menu.VRmode){
            GameObject.Find ("Visualizer1").GetComponent<VisualizerScript> ().SetEnableVisulaizer (false);
        }

        // musicIsPlaying is already false, so during these five seconds DivergencePich lowers the
        // pitch before the pause takes effect.
        Invoke("StopMusicAfter",5);
    }


    private void StopMusicAfter()
    {
        Pause();
    }

    public void InitRMS(){
        rms = 0.45f;
    }

    public void EnableVisibilityVisualizer(bool _bool){
        if (GameObject.FindGameObjectWithTag ("Option").GetComponent<Option> ().musicOn == 1) {
            visualizer.gameObject.SetActive (_bool);
        } else {
            visualizer.gameObject.SetActive (_bool);

        }
    }

    public void StopMusicToRestart(){
        musicIsPlaying = false;
        if(!menu.VRmode){
            GameObject.Find ("Visualizer1").GetComponent<VisualizerScript> ().SetEnableVisulaizer (false);
        }
    }

    private void RMS()
    {
        timeCurrentAudio = TimeCurrentAudio();
        // For example, at 2.5 s with 100 samples per second the index is 250; the cast truncates,
        // and the array must cover the song's full length.
        timePlayBack = timeCurrentAudio * sampleBySecond;  

        testTimeSound = Mathf.Max(testTimeSound,timeCurrentAudio);


        
        rms = filteredSample[(int)timePlayBack];
        // The target is rms * 0.7 + 0.2, so an rms of 0.5 aims for 0.55, which MoveVisualizer uses
        // as the scale and as -0.55 * 40 + 25 = 3 degrees of x rotation.
        rmsSmooth = Mathf.Lerp(rmsSmooth, rms * 0.7f + 0.2f, Time.smoothDeltaTime * speedVisualizer);
 
        MoveVisualizer();
    }

    private float PeakDetection(float _rms, int _timeplayback)
    {
		Debug.Log ("PeakDetection2");
        
        // Between distinct playback indices, a rise adds its slope (0.2 at 100 to 0.5 at 103 adds
        // 0.1) and a fall decays the total toward 0; equal values leave it unchanged.
        if (lastTimeplayback != _timeplayback && lastRMS < _rms)
        {
            _peakDetection += (_rms - lastRMS) / (_timeplayback - lastTimeplayback);
			Debug.Log ("PeakDetection2");
        }

        if (lastTimeplayback != _timeplayback && lastRMS > _rms)
        {
            _peakDetection = Mathf.Lerp(_peakDetection, 0, Time.deltaTime * 10);
			Debug.Log ("PeakDetection2");
        }


        lastTimeplayback = _timeplayback;
        lastRMS = _rms;

        return _peakDetection;
    }

    private void MoveVisualizer()
    {

        visualizer.localScale = new Vector3(rmsSmooth, rmsSmooth, rmsSmooth);
        visualizer.localRotation = Quaternion.Euler(-rmsSmooth * 40 + 25, 325,45);
    }
    private void DivergencePich()
    {
        if (musicIsPlaying && !TimeGestion.setTimeAsteroidSlower && !story.GetSuperSpeed())
        {

            // Pitch is pushed only when timeScale changes, so the backend is not called every
            // frame; while asteroid slowdown or super speed is active, the pitch is left as it is.
            if (pitchCurrent != Time.timeScale)
            {
                
                pitchCurrent = Time.timeScale;            

                SetPitch(pitchCurrent);
            }
        }
        else if (!musicIsPlaying && pitchCurrent > 0.001f)
        {
            // Shrinks by speedMusicPitch * deltaTime of its value per frame, for example 2 *
            // 0.0167, about 3.3%, and stops once it is at or below 0.001.
            pitchCurrent = Mathf.Lerp(pitchCurrent, 0, Time.deltaTime * speedMusicPitch);

            SetPitch(pitchCurrent);
        }


    }


    // Update is called once per frame
    void Update()
    {        
        DivergencePich();
        if (musicIsPlaying)
        {
            RMS();
        }
    }


    void Stop(){

		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			DorriLia.SetStopAudioMusic ();
		} else {
			audioSource.Stop ();
		}
		Debug.Log ("Stop");
	}

	void Play(){

		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			DorriLia.SetPlayAudioMusic();
		} else {
			audioSource.Play ();
		}
		Debug.Log ("Play");
	}

	void Pause(){

		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			DorriLia.SetPauseAudioMusic ();
		} else {
			audioSource.Pause ();
		}
		Debug.Log ("Pause");
	}

	void SetPitch(float _pitch){

		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			DorriLia.SetPitchSPeedAudioMusic (_pitch);
		} else {
			audioSource.pitch = _pitch;
		}
	}

	void SetVolume(float _volume){

		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			DorriLia.SetVolumeAudioMusic(_volume);
		} else {
			audioSource.volume = _volume;
		}
	}

	void GetVolume(float _volume){

		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			DorriLia.SetVolumeAudioMusic(_volume);
		} else {
			audioSource.volume = _volume;
		}
	}

	float TimeCurrentAudio(){
		if (SelectPlatform.IsMobilePlatForm ()&& dlm.numberItemPlay > startItemTreatedByPlugin) {
			// The plugin value is divided by 1000, while the AudioSource branch returns
			// audioSource.time in seconds; RMS multiplies either result by sampleBySecond.
			return DorriLia.GetTimeAudio () / 1000f;
		} else {
			return audioSource.time;
		}
	}
}
