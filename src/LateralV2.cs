using UnityEngine;

/// <summary>
/// Moves the sky-stage side walls (InstanciateAsteroid.GetAsteroidL(0) and (1)) toward the ship at
/// the asteroid speed. The first move brings them in from where Story put them until they reach
/// their starting z; the next one takes them out past the ship by distanceGetOut. Each move ends by
/// telling Story.
/// </summary>
public class LateralV2 : MonoBehaviour
{
    public float distanceGetOut;

    InstanciateAsteroid _instance;
    Story _story;
    Vector3[] initPos;
    bool isMoving;
    bool getOut;

    void Start ()
    {
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        _story = GameObject.Find("Story").GetComponent<Story>();
        initPos = new Vector3[2];
        for (int i = 0; i < 2; i++)
        {
            initPos[i] = _instance.GetAsteroidL(i).transform.position;
        }
    }

    public void SetMovingLateral(bool _bool)
    {
        isMoving = _bool;
    }

    public void SetPositionInit()
    {
        for (int i = 0; i < 2; i++)
        {
            _instance.GetAsteroidL(i).transform.position = initPos[i];
        }
        getOut = false;
    }

    void Update ()
    {
        if (isMoving && !TimeGestion.setTimePause)
        {
            for (int i = 0; i < 2; i++)
            {
                Transform wall = _instance.GetAsteroidL(i).transform;
                wall.position = new Vector3(wall.position.x, wall.position.y, wall.position.z - _instance.forceMoveAste * Time.deltaTime);
            }
            float posZ = _instance.GetAsteroidL(0).transform.position.z;
            if (!getOut && posZ <= initPos[0].z)
            {
                // Arrived: the walls line the track until Story sends them out.
                for (int i = 0; i < 2; i++)
                {
                    Transform wall = _instance.GetAsteroidL(i).transform;
                    wall.position = new Vector3(wall.position.x, wall.position.y, initPos[i].z);
                }
                getOut = true;
                _story.StopMoveAsteroidLv2();
            }
            else if (getOut && posZ <= initPos[0].z - distanceGetOut)
            {
                // Gone behind the ship: hidden until Story brings them in again.
                getOut = false;
                _instance.GetAsteroidL(0).SetActive(false);
                _instance.GetAsteroidL(1).SetActive(false);
                _story.StopMoveGetOutAsteroidLv2();
            }
        }
    }
}
