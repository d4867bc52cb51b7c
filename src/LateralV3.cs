using UnityEngine;

/// <summary>
/// The second set of sky-stage side objects: while enabled, a pair (one each side of the player)
/// is sent down the track every timeInstance seconds in the current asteroid container. Destroyer
/// removes them once past (tag "AsteroidLateralV3").
/// </summary>
public class LateralV3 : MonoBehaviour
{
    public GameObject asteroidLateralV3;
    public float timeInstance;
    public float distanceX;

    InstanciateAsteroid _instance;
    Transform transPlayer;

    void Start ()
    {
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        transPlayer = GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void EnableAsteroidLv3()
    {
        InvokeRepeating("InstanceLateralV3", 0f, timeInstance);
    }

    public void DisableAsteroidLv3()
    {
        CancelInvoke("InstanceLateralV3");
    }

    public void DestroyLateralV3()
    {
        foreach (GameObject lateral in GameObject.FindGameObjectsWithTag("AsteroidLateralV3"))
        {
            Destroy(lateral);
        }
    }

    void InstanceLateralV3()
    {
        // Like the asteroid spawners: nothing is sent while the game is paused.
        if (TimeGestion.setTimePause)
        {
            return;
        }
        InstanceOne(transPlayer.position.x + distanceX);
        InstanceOne(transPlayer.position.x - distanceX);
    }

    void InstanceOne(float posX)
    {
        GameObject lateral = Instantiate(asteroidLateralV3);
        lateral.transform.SetParent(_instance.GetContainAsteroid().transform);
        lateral.transform.position = new Vector3(posX, 0f, _instance.instancePosZ);
    }
}
