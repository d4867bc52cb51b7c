// Stand-in for renderer effects (GlowEffect, PlanarRealtimeReflection) that draw nothing here.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
    public int blurIterations;
}

public class PlanarRealtimeReflection : MonoBehaviour { }
