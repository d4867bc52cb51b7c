/*
 * Fades a randomly chosen skybox material in and out, scrolls its gradient texture, and grows and
 * spins a planet transform while the game is not paused. Public calls only set flags and starting
 * values: EnableSkyBox starts the fade-in, DesableSkyBox the fade-out, and ClearResetSkyBox
 * restores the material at index 0 and the planet's scale. Update then advances whichever
 * animation flag is set, one frame at a time, through the material cached in _currentMatSkyBox.
 * _matSkyBoxBrightnessInit is read with the same indices as _matSkyBox, so it needs at least as
 * many entries.
 */
using UnityEngine;

public class SkyboxManager : MonoBehaviour
{
    public Material[] _matSkyBox;
    private Material _currentMatSkyBox;
    public float[] _matSkyBoxBrightnessInit;
    private int numSkyBox;
    /// <summary>
    /// These two values are eased each frame toward a target and then written to the current
    /// material. Brightness starts at 10, so a fade-in comes down toward the material's own
    /// brightness.
    /// </summary>
    private float intensitySkyBox;
    private float brightnessSkyBox;
    private bool isAnimatedStart,isAnimatedFinish;
    public Transform planet,planet2;
    private InstanciateAsteroid _instance;

    private Vector3  initScalePlanet;
    private Quaternion initRotPlanet;
    private float currentSizePlanet,currentRotPlanet;
    public float SpeedMoveSizePlanet,SpeedMoveRotPlanet;

    private Vector3  initScalePlanet2;
    private Quaternion initRotPlanet2;
    private float currentSizePlanet2,currentRotPlanet2;
    public float SpeedMoveSizePlanet2,SpeedMoveRotPlanet2;
    private  float offsetX;
    private bool movingOffset;
    private bool CanMoveOffsetSkyBox;

    // Start is called before the first frame update
    void Start()
    {
        _instance=GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        isAnimatedStart=false;
        isAnimatedFinish=false; 
        intensitySkyBox=0f;
        brightnessSkyBox=10f;
        initScalePlanet= planet.transform.localScale;
        initRotPlanet=planet.transform.rotation;
        currentRotPlanet=planet.transform.localEulerAngles.x;
        // Deactivating the parent also deactivates this object, so Update does not run until the
        // parent is reactivated. The planet's starting scale and rotation are read before that
        // happens.
        transform.parent.gameObject.SetActive(false);

    }

    public void ReduceBrightnessSkybox()
    {
        for(int i=0;i<_matSkyBox.Length;i++){

            // Every material gets the same fixed brightness; InitBrightnessSkybox puts the
            // per-material values back.
            _matSkyBox[i].SetFloat("_Brightness",0.3f);
        }
    }

    public void InitBrightnessSkybox()
    {
        for(int i=0;i<_matSkyBox.Length;i++){

            _matSkyBox[i].SetFloat("_Brightness",_matSkyBoxBrightnessInit[i]);
        }
    }


    private void InitGradientColorSkyBox()
    {
        for(int i=0;i<_matSkyBox.Length;i++){

            _matSkyBox[i].SetTextureOffset("_Gradient_Color",new Vector2(0f, 0f));


        }
    }

    public void SetCanMoveOffsetSkyBox(bool value)
    {
        CanMoveOffsetSkyBox=value;
    }
    // Update is called once per frame
    void Update()
    {
// While the pause flag is set, the fades, the planet motion and the scrolling all freeze where
// they are.
if(!TimeGestion.setTimePause){
        StartAnimationSkyBox();
        FinishtAnimationSkyBox();
        MovementPlanet();

        if(movingOffset && CanMoveOffsetSkyBox){
        // The offset advances a tenth of a unit per second, so it wraps from above 1 back to 0
        // roughly every ten seconds. Scrolling needs both movingOffset, which the fade-in sets and
        // the fade-out clears, and CanMoveOffsetSkyBox, which is set from outside.
        offsetX+=Time.deltaTime/10f;
        if(offsetX >1f){
            offsetX=0f;
        }
        RenderSettings.skybox.SetTextureOffset("_Gradient_Color",new Vector2( offsetX, 0f));
        }
}
    }


    void MovementPlanet()
    {
         // Growth scales with the asteroid speed read from InstanciateAsteroid each frame. Only
         // the x of the starting scale is used, so the planet stays uniformly scaled.
         currentSizePlanet+=Time.deltaTime*_instance.forceMoveAste*SpeedMoveSizePlanet;
         currentRotPlanet+=Time.deltaTime*SpeedMoveRotPlanet;
        
        planet.transform.localScale=new Vector3(initScalePlanet.x+currentSizePlanet,initScalePlanet.x+currentSizePlanet,initScalePlanet.x+currentSizePlanet);
        // Only the x angle accumulates; the other two stay fixed at 270 and 90.
        planet.localRotation= Quaternion.Euler(currentRotPlanet,270f,90f);


        
    }
        void MovementPlanet2()
    {
         currentSizePlanet2+=Time.deltaTime*_instance.forceMoveAste*SpeedMoveSizePlanet2;
         currentRotPlanet2+=Time.deltaTime*SpeedMoveRotPlanet2;
        
        planet2.transform.localScale=new Vector3(initScalePlanet2.x+currentSizePlanet2,initScalePlanet2.x+currentSizePlanet2,initScalePlanet2.x+currentSizePlanet2);
        planet2.localRotation= Quaternion.Euler(currentRotPlanet2,270f,90f);


        
    }


    public void EnableSkyBox()
    {
        // The int overload excludes the maximum, so the pick runs from index 1 to Length minus 1.
        // Index 0 is left as the default material that ClearResetSkyBox sets.
        numSkyBox=Random.Range(1,_matSkyBox.Length);
        intensitySkyBox=0f;        
       
        RenderSettings.skybox=_matSkyBox[numSkyBox];
        _currentMatSkyBox=_matSkyBox[numSkyBox];
        _matSkyBox[numSkyBox].SetFloat("_Intensity",intensitySkyBox);
        isAnimatedStart=true;
        isAnimatedFinish=false;  

       
        
    }

    public void ClearResetSkyBox()
    {      
        isAnimatedStart=false;
        isAnimatedFinish=false; 
        intensitySkyBox=0f;    
         // Size goes back to zero, but currentRotPlanet is kept, so the planet resumes spinning
         // from its last angle.
         currentSizePlanet=0f;
        planet.transform.localScale=initScalePlanet;        
      
        InitBrightnessSkybox();
        InitGradientColorSkyBox();

        RenderSettings.skybox= _matSkyBox[0]; 
        _currentMatSkyBox=_matSkyBox[0]; 
        SetCanMoveOffsetSkyBox(false);
        Debug.Log("ClearResetSkyBox");
    }
     public void DesableSkyBox()
    {
        isAnimatedFinish=true;
        isAnimatedStart=false;  
        // Reading the intensity back from the material lets a fade-out start from wherever the
        // fade-in had reached, even mid-fade.
        intensitySkyBox=_matSkyBox[numSkyBox].GetFloat("_Intensity");
        if(RenderSettings.skybox==null){
            isAnimatedFinish=false;  
            isAnimatedStart=false;  
        }

    }

    void StartAnimationSkyBox()
    {
       if(isAnimatedStart){ 
       
        // A lerp by a fraction of the remaining gap only approaches 1, so the fade stops at 0.95
        // and snaps to 1. At 60 fps the first frame moves intensity from 0 to about 0.008.
        intensitySkyBox = Mathf.Lerp(intensitySkyBox,1,Time.deltaTime*0.5f);  
        brightnessSkyBox = Mathf.Lerp(brightnessSkyBox,_matSkyBoxBrightnessInit[numSkyBox],Time.deltaTime*0.75f);  


        _currentMatSkyBox.SetFloat("_Intensity",intensitySkyBox);  
        _currentMatSkyBox.SetFloat("_Brightness",brightnessSkyBox);  
        if(!movingOffset){
        movingOffset=true;
        }
         

        if(intensitySkyBox > 0.95f ){
        intensitySkyBox =1f;
        isAnimatedFinish=false; 
        isAnimatedStart=false;
        }
      
       }
    }

      void FinishtAnimationSkyBox()
    {
       if(isAnimatedFinish){ 
        Debug.Log("FinishtAnimationSkyBox");

        // The target sits below zero, so intensity actually crosses 0 and the check below can end
        // the fade. Brightness meanwhile rises back toward 10.2.
        intensitySkyBox = Mathf.Lerp(intensitySkyBox,-0.2f,Time.deltaTime*0.5f);
        brightnessSkyBox = Mathf.Lerp(brightnessSkyBox,10.2f,Time.deltaTime*0.75f);  

        _currentMatSkyBox.SetFloat("_Intensity",intensitySkyBox);  
        _currentMatSkyBox.SetFloat("_Brightness",brightnessSkyBox); 

        if(movingOffset){
            movingOffset=false;
           
        }
         // While the fade-out runs, scrolling stops and the offset eases back toward 0.
         offsetX=Mathf.Lerp(offsetX,0,Time.deltaTime);
        RenderSettings.skybox.SetTextureOffset("_Gradient_Color",new Vector2( offsetX, 0f));
           
        if(intensitySkyBox < 0 ){
        intensitySkyBox =0f;
        RenderSettings.skybox.SetFloat("_Intensity",intensitySkyBox);  
        isAnimatedFinish=false; 
        isAnimatedStart=false;
        }


      
       }
    }




}
