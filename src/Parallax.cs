/*
 * Shifts two sets of layer transforms along their local z axis according to device tilt, giving a
 * depth effect. Start records each layer's starting local position and calibrates a reference
 * angle through InitGyroY. While the menu state is 0 or 3, each Update turns the stored
 * accelerometer y and z into an angle relative to that reference and smooths it into lerpAccY.
 * Back layers move by plus lerpAccY times (index + 1) and front layers by minus the same amount,
 * so later entries move further. Accelerometer values reach InputPlug only on mobile; elsewhere
 * InputPlug stays zero and the reference is 0.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
    private Menu menu;
    public enum StateOrientationY { baseY, baseZ };
    [SerializeField]
    public Transform[] GoParallaxBack;
    [SerializeField]
    public Transform[] GoParallaxFront;
    /// <summary>
    /// Rest positions captured once in Start; every frame's offset is applied to these, so offsets
    /// never accumulate.
    /// </summary>
    Vector3[] initPozBack;
    Vector3[] initPozFront;

    [HideInInspector]
    public float lerpAccX;
    [HideInInspector]
    public float lerpAccY;

    public float accX;
    public float accY;

    public StateOrientationY _stateOrientationY;
    public float I_axeY;
    public float initGyroY;

    public Vector3 InputPlug;
    public bool ConnectRemoteNet;
    public Vector3 acceleroNet;
	// Use this for initialization

	void Start ()
    {
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        initPozBack=new Vector3[GoParallaxBack.Length];
        for (int i = 0; i < GoParallaxBack.Length; i++)
        {
            initPozBack[i] = GoParallaxBack[i].localPosition;
        }
        initPozFront = new Vector3[GoParallaxFront.Length];
        for (int i = 0; i < GoParallaxFront.Length; i++)
        {
            initPozFront[i] = GoParallaxFront[i].localPosition;
        }
        InputPlug = Vector3.zero;
        InitGyroY();
    }
    private void SetacceleroNet()
    {
    }
    /// <summary>
    /// Changing the connection mode also recalibrates the reference angle from the current input.
    /// </summary>
    public void SetConnectRemoteNet(bool _bool)
    {
        ConnectRemoteNet = _bool;
        InitGyroY();
    }
	void Update ()
    {
        if (menu.RetrunStateGame()==0|| menu.RetrunStateGame() == 3)
        {
            SetacceleroNet();
            // InputPlug is refreshed at the end of this block, so this angle uses the values read
            // on the previous frame (or in InitGyroY).
            I_axeY = GetRotYEuleur(InputPlug.y, InputPlug.z);
            // Only relative tilts within ±35 degrees update accY; beyond that accY keeps its last
            // value, which caps the effect.
            if (Mathf.Abs(GetRotYEuleurNormalized()) < 35)
            {
                accY = GetRotYEuleurNormalized();
            }

            // Example: a 20 degree tilt gives a target of 0.2; with smoothDeltaTime 0.016 the
            // factor is 0.16, so lerpAccY covers 16% of the remaining gap this frame.
            lerpAccY = Mathf.Lerp(lerpAccY, accY / 100f, Time.smoothDeltaTime*10f);

            for (int i = 0; i < GoParallaxBack.Length; i++)
            {
                // Example: with lerpAccY 0.2, back layer 2 sits 0.6 further along z than its rest
                // position.
                GoParallaxBack[i].localPosition = new Vector3(initPozBack[i].x, initPozBack[i].y, initPozBack[i].z  +   lerpAccY*(i+1));
            }
            for (int i = 0; i < GoParallaxFront.Length; i++)
            {
                GoParallaxFront[i].localPosition = new Vector3(initPozFront[i].x, initPozFront[i].y, initPozFront[i].z  -  lerpAccY*(i + 1));
            }
            if (SelectPlatform.IsMobilePlatForm())
            {
                InputPlug.x = PluginAndroidEric.accel.x;
                InputPlug.y = PluginAndroidEric.accel.y;
                InputPlug.z = PluginAndroidEric.accel.z;
            }
            if (ConnectRemoteNet)
            {
                
            }
        }
    }

    /// <summary>
    /// Wraps the difference into (0, 360]: I_axeY 10 with initGyroY 350 gives -340, returned as 20.
    /// A difference of exactly 0 returns 360.
    /// </summary>
    float GetRotYRelative()
    {
        if ((I_axeY - initGyroY) > 0)
        {
            return (I_axeY - initGyroY);
        }
        else
        {
            return 360 + (I_axeY - initGyroY);
        }
    }
    /// <summary>
    /// Maps the relative angle into a signed range: 200 becomes -160, and 360 becomes 0.
    /// </summary>
    float GetRotYEuleurNormalized()
    {
        if (GetRotYRelative() < 180f)
        {
            return GetRotYRelative();
        }
        else
        {
            return -(360f - GetRotYRelative());
        }
    }

    /// <summary>
    /// Inputs are clamped to [-1, 1] because Acos is undefined outside it; 57.2958 converts radians
    /// to degrees.
    /// </summary>
    float GetRotYEuleur(float accY, float accZ)
    {
        if (accY < -1)
            accY = -1;
        if (accY > 1)
            accY = 1;

        if (accZ < -1)
            accZ = -1;
        if (accZ > 1)
            accZ = 1;

        if (_stateOrientationY == StateOrientationY.baseY)
        {
            // In baseY mode acos of y gives 0 to 180 and the sign of z picks the half circle: y 0
            // gives 90 for positive z, 270 otherwise.
            if (accZ > 0)
            {
                return (float)(Mathf.Acos(accY) * 57.2958);
            }
            else
            {
                return 360f - (float)(Mathf.Acos(accY) * 57.2958);
            }
        }
        else
        {
            if (accY > 0)
            {
                // In baseZ mode the angle is minus acos of z when y is positive, and 360 plus acos
                // of z otherwise.
                return (float)(Mathf.Acos(accZ) * 57.2958)*-1f;
            }
            else
            {
                return 360f - (((float)(Mathf.Acos(accZ) * 57.2958))*-1);
            }
        }


    }
    /// <summary>
    /// Chooses the mode so that acos is taken of the component with the smaller magnitude, then
    /// stores the resulting angle as the zero reference.
    /// </summary>
    public void InitGyroY()
    {
        if (SelectPlatform.IsMobilePlatForm())
        {
            InputPlug.x = PluginAndroidEric.accel.x;
            InputPlug.y = PluginAndroidEric.accel.y;
            InputPlug.z = PluginAndroidEric.accel.z;
        }
        if (!SelectPlatform.IsMobilePlatForm())
        {
            initGyroY = 0f;
        }else if (Mathf.Abs(InputPlug.y) < Mathf.Abs(InputPlug.z))
        {
            _stateOrientationY = StateOrientationY.baseY;
            initGyroY = GetRotYEuleur(InputPlug.y, InputPlug.z);
            
        }
        else
        {
            _stateOrientationY = StateOrientationY.baseZ;
            initGyroY = GetRotYEuleur(InputPlug.y, InputPlug.z);
            
        }
        // Starting I_axeY at the reference makes the relative angle 360, which normalizes to 0
        // tilt.
        I_axeY = initGyroY;
    }
}
