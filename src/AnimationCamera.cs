/*
 * Drives gameplay camera effects. It sets Animator triggers for hit, slower, shield and
 * super-speed states, and Update runs a shake that fades out on its own. It also swaps camera
 * filter components when a shield starts or ends. EnableShake and Shake share the shake's state
 * through speed, shakeAmount and shazePos. After a shield, the drawing filter that comes back
 * depends on the Option object's filterNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 

/// <summary>
/// shaze avec un vector3.insideUnitShpere
/// mathf.lerp
/// time.deltatime
/// </summary>
public class AnimationCamera : MonoBehaviour {
    Animator _animator;
    Option _option;
    public Transform camTransform;
    public float speed;
    public bool shakeBool;
    public float shakeAmount;
    /// <summary>
    /// The rest position the shake returns to, recorded in OnEnable.
    /// </summary>
    Vector3 originalPos;
    Vector3 shazePos;
    void Start () {
      _animator = GetComponent<Animator>();
        _option = GameObject.FindGameObjectWithTag("Option").GetComponent<Option>();


        // Unity already calls OnEnable before Start; this call records camTransform's position a
        // second time once Start runs.
        OnEnable();
        shakeBool = false;
    }
    void OnEnable()
    {
        originalPos = camTransform.localPosition;

    }
    public void EnableShake(bool state)
    {
        if(state){
            speed = 2;
            shakeBool = true;
            // The shake starts from the camera's current position with speed 2 and amount 11, and
            // both then fade in Shake.
            shazePos = camTransform.localPosition;
            shakeAmount = 11;
        }else{
            shakeBool = false;
            speed = 0;
            camTransform.localPosition    = originalPos;
        }
        Debug.Log("EnableShake          " + state);
    }
    void Shake()
    {
        // While the game is paused, neither the movement nor the fading goes on, so the shake
        // carries on from the same point after the pause.
        if(!TimeGestion.setTimePause && shakeBool)
        {
            // Only x and y move toward a random target within shakeAmount of the rest position; z
            // keeps the value it had when the shake began.
            shazePos.x = Mathf.Lerp(shazePos.x, originalPos.x + Random.insideUnitSphere.x * shakeAmount,Time.deltaTime * speed);
            shazePos.y = Mathf.Lerp(shazePos.y, originalPos.y + Random.insideUnitSphere.y * shakeAmount,Time.deltaTime * speed);
            camTransform.localPosition = shazePos;
            // Speed eases toward 0.3 and amount toward 0. Once amount falls under 0.7, the shake
            // stops and the camera snaps back to originalPos.
            speed = Mathf.SmoothStep(speed,0.3f , Time.smoothDeltaTime * 1);
            shakeAmount = Mathf.SmoothStep(shakeAmount , 0, Time.smoothDeltaTime / 6);
            if(shakeAmount < 0.7f)
            {
                shakeBool = false;
                speed = 0;
                camTransform.localPosition    = originalPos;

            }
        }

    }
    void Update()
    {
        Shake();

    }
    public void AnimatorHit()
    {

            _animator.SetTrigger("Hit");

    }
    public void AnimatorSlower()
    {
            _animator.SetTrigger("Slower");
    }
    public void AnimatorShield()
    {
            _animator.SetTrigger("Shield");
    }

    public void AnimatorOutSlower()
    {
        // The exit trigger is set only when animator layer 2 is in a state tagged "slower";
        // AnimatorOutShield checks layer 3 for "shield" the same way.
        if(_animator.GetCurrentAnimatorStateInfo(2).IsTag("slower")){

            _animator.SetTrigger("OutSlower");
            Debug.Log("AnimatorOutSlower");
        }
    }
    public void AnimatorOutShield()
    {
        if(_animator.GetCurrentAnimatorStateInfo(3).IsTag("shield")){
            _animator.SetTrigger("OutShield");
            Debug.Log("AnimatorOutShield");

        }
    }
    public void AnimatorSuperSpeedChrom()
    {
        _animator.SetTrigger("SuperSpeed");
    }
    public void SetPauseAnimation(bool _pause)
    {
        if(_pause){

            // A speed of 0 freezes every layer at its current frame, and a speed of 1 lets them
            // play on from there.
            _animator.speed = 0;
            Debug.Log("SetPauseAnimation"+_pause);
        }else{
            _animator.speed = 1;
            Debug.Log("SetPauseAnimation"+_pause);
        }
    }
    public void EnableShaderShield(){
        Debug.Log("EnableShaderShield");

        GetComponent<CameraFilterPack_Edge_Neon>().enabled = true;
        GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().enabled = false;

        // Any nonzero filterNumber turns off all three drawing filters, whichever one was active.
        if(_option.filterNumber != 0)
        {
            GetComponent<CameraFilterPack_Drawing_Crosshatch>().enabled = false;
            GetComponent<CameraFilterPack_Drawing_Toon>().enabled = false;
            GetComponent<CameraFilterPack_Drawing_Manga4>().enabled = false;
        }

    }
    public void DisableShaderShield()
    {
        Debug.Log("DisableShaderShield");
        GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
        GetComponent<CameraFilterPack_Color_BrightContrastSaturation>().enabled = true;

        // Only the drawing filter that matches filterNumber comes back: 1 is Crosshatch, 2 is
        // Manga4, 3 is Toon, and 0 leaves them all off.
        if(_option.filterNumber == 1)
        {
            GetComponent<CameraFilterPack_Drawing_Crosshatch>().enabled = true;
        }
        if(_option.filterNumber == 2)
        {
            GetComponent<CameraFilterPack_Drawing_Manga4>().enabled = true;
        }
        if(_option.filterNumber == 3)
        {
            GetComponent<CameraFilterPack_Drawing_Toon>().enabled = true;
        }


    }
}
