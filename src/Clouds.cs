/*
 * Drives a cloud layer material from the music's loudness and the game's scroll speed, and spawns
 * random lightning strikes with thunder. Start caches the material, the scene objects found by tag
 * or name, and the parent transform it moves. Update re-applies the shader settings and, while
 * unpaused and isMoving is set, scrolls three texture layers and tints the clouds and camera
 * backgrounds. Lightning runs as a self-rescheduling Invoke chain that EnableLightning starts and
 * DesableLightning stops, and LateUpdate fades the flash it adds to the cloud color.
 */
using UnityEngine;

public class Clouds : MonoBehaviour {


    Material _mat;

    Color camColor;

    Transform _transform;
    InstanciateAsteroid _instance;

    ThunderSound thunderSound;

    Transform transPlayer;
    Music _music;
    Menu menu;

    float offsetY;
    float offsetX;

    public float speedCloud_forward;
    public float speedCloud_RightLeft;

    float rmsSmooth;

    public Color colorCloud;

    public bool isMoving;

    GameObject newObjLightning;
    public GameObject PrefabLightning;

    public Transform ParentTransform;
    Lightning newLightning;

    public Transform TrStart;
    public Transform TrEnd;

    public Transform pointInstance;



    public bool isLigntning;
    public float valueLightLightning;

    public float CloudDensity = 100f;
    public float CloudFade = 1699f;
    public float factorColorSky;
    public float CloudHeight;

    // Use this for initialization
    void Start()
    {

        _mat = this.GetComponent<MeshRenderer>().material;
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        transPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        // The parent, not this object, follows the player's x in Update, and its position is the
        // reference for thunder pan and volume.
        _transform = transform.parent;

        thunderSound = GameObject.Find("SoundThunder").GetComponent<ThunderSound>();

        isLigntning = false;

        factorColorSky = 8f;

        // CloudDensity is a percentage: the default 100 becomes a thickness of 1.0.
        _mat.SetFloat("_CloudThickness", CloudDensity * 0.01f);
        _mat.SetFloat("_LoY", CloudHeight);
        _mat.SetFloat("_HiY", CloudFade);
    }

    public void ChangeColorCamBackGround(float r, float g, float b)
    {
        camColor = new Color(r, g, b);
    }

    public void SetFactorColorSky(float value)
    {
        factorColorSky = value;
    }

    // Update is called once per frame
    void Update()
    {
        _mat.SetFloat("_CloudThickness", CloudDensity * 0.01f);
        _mat.SetFloat("_LoY", CloudHeight);
        _mat.SetFloat("_HiY", CloudFade);

        if ( !TimeGestion.setTimePause && isMoving)
        {
            rmsSmooth = _music.rms;

            _transform.position = new Vector3(transPlayer.position.x, _transform.position.y, _transform.position.z);

            // Wraps the forward scroll back to zero past -50 so the offset stays small.
            if (offsetY < -50f)
            {
                offsetY = 0f;
            }
            // Depends on its own previous value: with offsetX 0, x 10 and speed 100 this gives
            // -0.1, and the next frame at the same x gives -(10 + 0.1) / 100 = -0.101.
            offsetX = -(_transform.position.x - offsetX) / speedCloud_RightLeft;
            // Scroll follows asteroid speed: a 0.02 s frame, forceMoveAste 500 and
            // speedCloud_forward 10 move the offset by -1.
            offsetY += -Time.smoothDeltaTime * _instance.forceMoveAste / speedCloud_forward;

            _mat.SetTextureOffset("_MainTex1", new Vector2(-offsetY, offsetX));
            _mat.SetTextureOffset("_MainTex2", new Vector2(-offsetY, offsetX));
            _mat.SetTextureOffset("_MainTex3", new Vector2(-offsetY, offsetX));
            // Each channel is 0.5 plus 30 percent of the cloud color scaled by loudness, plus the
            // flash; silence and no flash give mid gray, and a fresh flash of 1.5 pushes every
            // channel above 1.
            _mat.SetColor("_Color",
                new Color(rmsSmooth * colorCloud.r * 0.3f + 0.5f + valueLightLightning,
                rmsSmooth * colorCloud.g * 0.3f + 0.5f + valueLightLightning,
                rmsSmooth * colorCloud.b * 0.3f + 0.5f + valueLightLightning));


            // Darkens camColor as loudness rises: with factorColorSky 8, rms 0 keeps the full
            // color and rms 8 halves it. camColor stays black until ChangeColorCamBackGround is
            // called.
            _instance.cam.backgroundColor =  new Color( camColor.r  * (factorColorSky /(rmsSmooth+factorColorSky)) ,
                camColor.g * (factorColorSky / (rmsSmooth + factorColorSky)), camColor.b * (factorColorSky / (rmsSmooth + factorColorSky)) ); 

            if(menu.VRmode)
            {
                _instance.cam2.backgroundColor = new Color(camColor.r * (factorColorSky / (rmsSmooth + factorColorSky)),
                camColor.g * (factorColorSky / (rmsSmooth + factorColorSky)), camColor.b * (factorColorSky / (rmsSmooth + factorColorSky)));
            }

        }
    }


    void LateUpdate()
    {
        if (isLigntning )
        {
            // Eases the flash toward zero; once under 0.05 the flag clears and the small remainder
            // is left as it is.
            valueLightLightning = Mathf.Lerp(valueLightLightning, 0f, Time.smoothDeltaTime * 3f);
            if (valueLightLightning < 0.05f)
            {
                isLigntning = false;
            }
        }
    }

    void CreateLightning()
    {
        if ( !TimeGestion.setTimePause)
        {
            // A new bolt is made only after the previous instance is destroyed, which Unity's null
            // check on GameObject then reports.
            if (!newObjLightning)
            {
                newObjLightning = Instantiate(PrefabLightning);
                newObjLightning.transform.SetParent(ParentTransform);

                float _range = 2500f;

                // Strikes land anywhere in a 5000-unit square centred on pointInstance, at height
                // zero.
                float _x = UnityEngine.Random.Range(pointInstance.position.x - _range, pointInstance.position.x + _range);
                float _z = UnityEngine.Random.Range(pointInstance.position.z - _range, pointInstance.position.z + _range);

                newObjLightning.transform.position = new Vector3(_x, 0f, _z);
                newLightning = newObjLightning.GetComponent<Lightning>();

                newLightning.Create(TrStart.localPosition, TrEnd.localPosition);

                valueLightLightning = 1.5f;
                // A strike 2500 units right of the cloud parent gives a pan of 0.5.
                float _panThunder = (_x - _transform.position.x) / 5000f;
                float _volumeThunder = (_z - _transform.position.z) / 5000f;

                thunderSound.PlaySoundThunder(_panThunder, _volumeThunder);

            }
        }
    }

    public void EnableLightning()
    {
        ParentTransform = _instance.GetContainAsteroid().transform;
        Invoke("CallBackLightning", 0.25f);
    }

    public void DesableLightning()
    {
        if (IsInvoking("CallBackLightning"))
        {
            CancelInvoke("CallBackLightning");
        }
    }

    void CallBackLightning()
    {
        isLigntning = true;
        CreateLightning();
        // Integer Random.Range gives a whole delay of 1 to 4 seconds; the chain continues until
        // DesableLightning cancels it.
        Invoke("CallBackLightning", UnityEngine.Random.Range(1, 5));
    }

}
