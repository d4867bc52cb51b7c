/*
 * Plays the game's sound effects. Short clips go through PlayOneShot on the AudioSource attached
 * to this object, while the lateral, super-speed, obstacle and thunder sounds use their own
 * assigned sources so they can be muted, panned, paused or pitched separately. Update keeps the
 * lateral sound's pitch in step with the time scale.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    public AudioClip soundButton,soundKeyBoard,soundButtonStart,soundAsteroidShock,soundCollision;
    private AudioSource _audioSource;   
    public AudioClip soundTakeAsteroidDestroyer;    
    public AudioClip[] soundBestEnd;
    public AudioClip[] soundGoodEnd;
    public AudioClip[] soundBadEnd;
    public AudioSource _audioSourceLateral;
    public  AudioSource _audioSourcePitchSuperSpeed;
     public  AudioSource _audioSourceAvoidObstacle;
     public  AudioSource _audioiSourceThunder;
    // Start is called before the first frame update
    void Start()
    {
        _audioSource=GetComponent<AudioSource>();
    }

    public void EnableSoundMute(bool _bool)
    {
        // This looks the source up with GetComponent instead of the cached field, so muting also
        // works if it is called before Start.
        GetComponent<AudioSource>().mute=_bool;
        _audioSourceLateral.mute=_bool;
        _audioSourcePitchSuperSpeed.mute=_bool;
        _audioSourceAvoidObstacle.mute=_bool;
        _audioiSourceThunder.mute=_bool;
    }

 
     public void PauseOn()
    {
        if(_audioiSourceThunder.isPlaying){
            _audioiSourceThunder.Pause();
        }
    }
     public void PauseOff()
    {
        _audioiSourceThunder.UnPause();
    }

    public void SoundBestEnd()
    {
        // The int overload of Random.Range excludes the maximum, so any clip in the array can play
        // and the index never runs past its end.
        _audioSource.PlayOneShot(soundBestEnd[Random.Range(0,soundBestEnd.Length)]);
    }
   
   void PitchSoundLeral()
    {
         if(_audioSourceLateral.isPlaying){
            // Pitch follows Time.timeScale, so slow motion lowers the sound and a speed-up raises
            // it. It is only updated while the sound is playing.
            _audioSourceLateral.pitch=Time.timeScale;
         }


    }
     public void SoundLeral()
    {
        _audioSourceLateral.Play();
        
    }
      public void SoundGoodEnd()
    {
        _audioSource.PlayOneShot(soundGoodEnd[Random.Range(0,soundGoodEnd.Length)]);
    }
      public void SoundBadEnd()
    {
         Debug.Log("SoundBadEnd");
        _audioSource.PlayOneShot(soundBadEnd[Random.Range(0,soundBadEnd.Length)],0.8f);
    }
    public  AudioSource GetAudioSource()
    {
        return GetComponent<AudioSource>();
    }

    public void SoundAvoidObstacle(float pan)
    {
        // panStereo runs from -1 for full left to 1 for full right.
        _audioSourceAvoidObstacle.panStereo=pan;
       
        _audioSourceAvoidObstacle.Play();
    }

    

    public void AvoidObstacle()
    {
    }
     public void EndAvoidObstacle()
    {
        // Cancels any pending Invoke or InvokeRepeating calls of the named method on this
        // component; if none are scheduled, nothing happens.
        CancelInvoke("AvoidObstacle");
    }
     public void EndVoiceStart()
    {
        CancelInvoke("VoiceStart");
    }

     public void EndVoiceDanger()
    {
        CancelInvoke("VoiceDanger");
    }

    public void SoundButton()
    {
        _audioSource.PlayOneShot(soundButton,1f);
    }

     public void SoundButtonStart()
    {
        _audioSource.PlayOneShot(soundButtonStart,1f);
    }

   public void SoundKeyBoard()
    {
        _audioSource.PlayOneShot(soundKeyBoard,1f);
    }
    public void SoundCollision()
    {
        _audioSource.PlayOneShot(soundCollision,1f);
    }

      public void SoundTakeAsteroidOther()
    {
        _audioSource.PlayOneShot(soundTakeAsteroidDestroyer,1f);
    }

     public void SoundAsteroidShock()
    {
        _audioSource.PlayOneShot(soundAsteroidShock,0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        PitchSoundLeral();
    }
}
