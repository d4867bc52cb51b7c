using UnityEngine;

/// <summary>
/// One lightning bolt from start to end (in the strike's own space). The object removes itself
/// after lifeTime, so Clouds can send the next one.
/// </summary>
public class Lightning : MonoBehaviour
{
    public float lifeTime = 0.5f;
    public Vector3 boltStart;
    public Vector3 boltEnd;

    public void Create(Vector3 start, Vector3 end)
    {
        boltStart = start;
        boltEnd = end;
        Destroy(gameObject, lifeTime);
    }
}
