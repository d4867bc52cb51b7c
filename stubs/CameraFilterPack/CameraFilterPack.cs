// Stand-in for the Camera Filter Pack: renderer image effects that draw nothing here; only their fields are kept.
using UnityEngine;

public class CameraFilterPack_Blur_Radial_Fast : MonoBehaviour
{
    public static float ChangeValue;
}

public class CameraFilterPack_Color_BrightContrastSaturation : MonoBehaviour
{
    public float Brightness = 2.1f;
    public float Saturation = 1f;
    public float Contrast = 1f;

    // Start equal to the defaults: ManagerBrightContrastSaturation never writes ChangeContrast in its Update.
    public static float ChangeBrightness = 2.1f;
    public static float ChangeSaturation = 1f;
    public static float ChangeContrast = 1f;

    private void Update()
    {
        Brightness = ChangeBrightness;
        Saturation = ChangeSaturation;
        Contrast = ChangeContrast;
    }
}

public class CameraFilterPack_Colors_DarkColor : MonoBehaviour
{
    public static float ChangeValue;
}

public class CameraFilterPack_FX_Glitch1 : MonoBehaviour { }
public class CameraFilterPack_Edge_Edge_filter : MonoBehaviour { }
public class CameraFilterPack_Edge_Neon : MonoBehaviour { }
public class CameraFilterPack_Drawing_Crosshatch : MonoBehaviour { }
public class CameraFilterPack_Drawing_Manga4 : MonoBehaviour { }
public class CameraFilterPack_Drawing_Toon : MonoBehaviour { }
