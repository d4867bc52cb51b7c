using UnityEngine;

/// <summary>
/// Sits on an asteroid's trigger collider and names the object that owns it, so whoever meets the
/// collider can act on the whole asteroid.
/// </summary>
public class ReturnDestroyed : MonoBehaviour
{
    // The asteroid root (set on the prefab).
    public GameObject haveToBeDestroyed;

    public GameObject GetHaveToBeDestroyed()
    {
        return haveToBeDestroyed;
    }
}
