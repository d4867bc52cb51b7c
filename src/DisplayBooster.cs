/*
 * Shows a shield or slower booster effect whose colour and size follow the music's rms.
 * EnableDisplayBooster starts it from zero scale and grows it toward its authored x scale during a
 * countdown. When the countdown ends, it shrinks to nothing and hides. HideAndDesableBooster ends
 * it at once. Nothing is updated while TimeGestion.setTimePause is set.
 */
using UnityEngine;

public class DisplayBooster : MonoBehaviour
{
    public enum TypeBooster
    {
        shield = 0,
        slower = 1
    }

    public bool boosterIsUsing;
    public float _scaling;
    public TypeBooster _typeBooster;
    public bool scalingUp;
    public float initScale;

    private Transform _transform;
    private Music _music;

    private Material mat;
    private MeshRenderer meshRend;

    private float currentTimeBooster;

	// Use this for initialization
	void Start () {
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();

        meshRend = GetComponent<MeshRenderer>();
        mat = GetComponent<MeshRenderer>().material;

        // This is read before the scale is zeroed below, so it keeps the authored size as the
        // growth target.
        initScale = transform.localScale.x;
        _transform = transform;

        boosterIsUsing = false;
        meshRend.enabled = false;
        _scaling = 0;
        _transform.localScale = Vector3.zero;

        Debug.Log("TimeGestion.timeForShield =" + TimeGestion.timeForShield);
    }
	
	// Update is called once per frame
	void Update () {
		if(!TimeGestion.setTimePause && boosterIsUsing)
        {
            // A higher rms lowers green and blue, shifting the colour from white toward red, and
            // blue falls faster.
            mat.color = new Color(1, 1 - _music.rms * 1, 1 - _music.rms * 1.75f, 0.9f);
            
            if(scalingUp)
            {
                // Eases toward initScale, and the rms term shrinks the shown size a little; for
                // example, rms 0.4 takes off 0.01.
                _scaling = Mathf.Lerp(_scaling, initScale, Time.deltaTime * 10);
                _transform.localScale = new Vector3(_scaling- _music.rms / 40, _scaling- _music.rms / 40, _scaling- _music.rms / 40);
                
                currentTimeBooster -= Time.deltaTime;
                if(currentTimeBooster <= 0)
                {
                    DesableBooster();
                }
            }
            else
            {
                // Shrinks by half of initScale per second, so going from full size to zero takes
                // about two seconds.
                _scaling -= Time.deltaTime * initScale / 2;
                _transform.localScale = new Vector3(_scaling , _scaling, _scaling);

                if (_scaling < 0.005f)
                {
                    boosterIsUsing = false;
                    meshRend.enabled = false;
                    
                    _transform.localScale = Vector3.zero;
                }
                
            }
        }
	}

    void DesableBooster ()
    {
        scalingUp = false;
        Debug.Log("DesableBooster function");
    }

    public void HideAndDesableBooster ()
    {
        scalingUp = false;
        boosterIsUsing = false;
        meshRend.enabled = false;

        _transform.localScale = Vector3.zero;

        currentTimeBooster = 0;
    }

    public void EnableDisplayBooster()
    {
        if(_typeBooster == TypeBooster.shield)
        {
            // The countdown ends two seconds before the booster time, and the shrink phase then
            // takes about two more seconds.
            currentTimeBooster = TimeGestion.timeForShield - 2;

            Debug.Log("DesableBooster");
        }
        if(_typeBooster == TypeBooster.slower)
        {
            currentTimeBooster = TimeGestion.timeForSlower - 2;

            Debug.Log("DesableBooster");
        }

        _scaling = 0;
        boosterIsUsing = true;
        scalingUp = true;
        meshRend.enabled = true;

        // Cancels any pending invoke of DesableBooster so it can't cut the new run short.
        if (IsInvoking("DesableBooster"))
        {
            CancelInvoke("DesableBooster");
        }
    }

  
}
