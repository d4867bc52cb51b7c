/*
 * Plays a sound whose pitch rises while a state is on, then falls and fades when it is turned off.
 * ChangeStateSoundPitch(true) restarts the clip at volumeMax from pitch 0. Update then eases
 * pitchCurrent toward 3 at a rate that itself decays from 5 toward 0.05, so the rise starts fast
 * and slows. When the state is off, pitch and volume ease toward 0 until pitch drops to 0.3.
 * Nothing moves while TimeGestion.setTimePause is set, the applied pitch is halved under
 * setTimeAsteroidSlower, and the pan follows the player's GetI_axeX divided by diviserPan.
 */
using UnityEngine;

public class PitchSuperSpeed : MonoBehaviour
{
    AudioSource _audioSource;
    bool changePitch;
    float coef_deltaTime;
    public float pitchCurrent;
    Player _player;
    public float diviserPan;
    public float volumeMax;
    // Use this for initialization
    void Start ()
    {
        _audioSource = GetComponent<AudioSource>();
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        changePitch = false;
    }
    public void ChangeStateSoundPitch(bool _state)
    {
        if (_state)
        {
            changePitch = true;
            coef_deltaTime = 5f;
            _audioSource.volume = volumeMax;
            pitchCurrent = 0f;
            _audioSource.pitch = 0f;
            // Stop then Play restarts the clip from its beginning instead of resuming it.
            _audioSource.Stop();
            _audioSource.Play();
            changePitch = true;
        }
        else
        {
            changePitch = false;
        }
        Debug.Log("ChangeStateSoundPitch"+_state);
        
    }
    public void PausePitch()
    {
        _audioSource.Pause();
    }
    public void PlayPitch()
    {
        // Resumes after a pause only while the rising state is on.
        if (changePitch)
        {
            _audioSource.Play();
        }
    }
    // Update is called once per frame
    void Update ()
    {
        if (!TimeGestion.setTimePause)
        {
            
            if (changePitch)
            {
                

                // Lerp toward 3 only approaches it, so updates stop at 2.9; after that, pitch and
                // pan stay frozen.
                if (pitchCurrent < 2.9f)
                {
                    pitchCurrent = Mathf.Lerp(pitchCurrent, 3f, Time.smoothDeltaTime * coef_deltaTime);
                    // Example: with coef 5 and smoothDeltaTime 0.02 the factor is 0.3, so coef
                    // drops to about 3.5 in one frame.
                    coef_deltaTime = Mathf.Lerp(coef_deltaTime, 0.05f, Time.smoothDeltaTime * 15f);
                    if (TimeGestion.setTimeAsteroidSlower)
                    {
                        _audioSource.pitch = pitchCurrent / 2f;
                    }
                    else
                    {
                        _audioSource.pitch = pitchCurrent;
                    }
                    _audioSource.panStereo = _player.GetI_axeX() / diviserPan;
                }
            }
            else
            {
                if (pitchCurrent > 0.3f)
                {
                    // Pitch falls slowly (deltaTime / 2.5) while volume fades faster (deltaTime ×
                    // 1.5).
                    pitchCurrent = Mathf.Lerp(pitchCurrent, 0f, Time.deltaTime / 2.5f);
                    _audioSource.volume = Mathf.Lerp(_audioSource.volume, 0, Time.deltaTime * 1.5f);
                    if (TimeGestion.setTimeAsteroidSlower)
                    {
                        _audioSource.pitch = pitchCurrent / 2f;
                    }
                    else
                    {
                        _audioSource.pitch = pitchCurrent;
                    }
                    _audioSource.panStereo = _player.GetI_axeX() / diviserPan;
                }
            }
           
        }
    }
}
