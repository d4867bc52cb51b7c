using UnityEngine;

/// <summary>
/// The asteroid spawner that Story drives. Each level gets a fresh moving container
/// ("containAsteroid(Clone)", under this object); every Instance* call drops one asteroid (or
/// power-up) into it at depth instancePosZ, around the player's x, and the container carries it
/// toward the ship at forceMoveAste.
/// </summary>
public class InstanciateAsteroid : MonoBehaviour
{
    public Camera cam;
    public Camera cam2;
    public GameObject[] Wall;
    public Material[] matWall;
    // Tunnel side walls (blinked by Story) and the sky-stage side walls (moved by LateralV2).
    public GameObject[] asteroidLateral;
    public GameObject[] asteroidL;
    public ParticleSystem particle;

    // Prefabs.
    public GameObject containAsteroid;
    public GameObject asteroidVertical;
    public GameObject[] asteroidOtherVertical;
    public GameObject asteroidHorizontal;
    public GameObject asteroidOblique;
    public GameObject asteroidRond;
    public GameObject asteroidCube;
    public GameObject asteroidSlower;
    public GameObject asteroidShield;
    public GameObject asteroidDestroyer;

    // Written by Story every frame: the speed of the container toward the ship.
    public float forceMoveAste;

    public int randomScalMinH, randomScalMaxH;
    public int randomScalMinV, randomScalMaxV;
    public int randomScalMinO, randomScalMaxO;
    public int randomScalMinR, randomScalMaxR;
    public int randomScalMinC, randomScalMaxC;
    // Asteroids spawn up to this far left or right of the player.
    public float longueurEspace;
    // Side offset of the next horizontal asteroid; Story resets it to 0 for each pattern.
    public float decalAsteroidH;
    public float instancePosZ;

    float instancePosZ_init;
    GameObject containAsteroidClone;
    Transform transPlayer;
    Story _story;

    bool asteroidSurprise;
    int minSurprise;
    int maxSurprise;
    int countSurprise;

    void Start ()
    {
        transPlayer = GameObject.FindGameObjectWithTag("Player").transform;
        _story = GameObject.Find("Story").GetComponent<Story>();
        instancePosZ_init = instancePosZ;
    }

    public float GetInstancePosZ_init()
    {
        return instancePosZ_init;
    }

    /// <summary>
    /// One container per level and per continue: the previous one goes with whatever it still
    /// carries.
    /// </summary>
    public void InstanceContainAsteroid()
    {
        if (containAsteroidClone)
        {
            Destroy(containAsteroidClone);
        }
        containAsteroidClone = Instantiate(containAsteroid);
        containAsteroidClone.transform.SetParent(transform);
    }

    public GameObject GetContainAsteroid()
    {
        return containAsteroidClone;
    }

    public void EnablescaleMoveY(bool _bool)
    {
        containAsteroidClone.GetComponent<ContainAsteroid>().EnablescaleMoveY(_bool);
    }

    public GameObject GetAsteroidL(int index)
    {
        return asteroidL[index];
    }

    /// <summary>
    /// Asteroids still in the current container; Destroyer removes them once they are past.
    /// </summary>
    public int CheickPresentASteroid()
    {
        return containAsteroidClone.GetComponentsInChildren<Asteroid>().Length;
    }

    /// <summary>
    /// From now on one asteroid in every min to max (max excluded) is a surprise.
    /// </summary>
    public void AsteroidSurpriseEnabled(int min, int max)
    {
        minSurprise = min;
        maxSurprise = max;
        countSurprise = Random.Range(minSurprise, maxSurprise);
        asteroidSurprise = true;
    }

    public void AsteroidSurpriseDisable()
    {
        asteroidSurprise = false;
    }

    bool IsSurprise()
    {
        if (!asteroidSurprise)
        {
            return false;
        }
        countSurprise--;
        if (countSurprise > 0)
        {
            return false;
        }
        countSurprise = Random.Range(minSurprise, maxSurprise);
        return true;
    }

    float RandomPosX()
    {
        return transPlayer.position.x + Random.Range(-longueurEspace, longueurEspace);
    }

    /// <summary>
    /// The copy of the prefab is put in the container at the spawn depth, then set up through
    /// Asteroid's own Init and ChangeScale.
    /// </summary>
    Asteroid InstanceAsteroid(GameObject prefab, float posX, int scale)
    {
        GameObject aste = Instantiate(prefab);
        aste.transform.SetParent(containAsteroidClone.transform);
        aste.transform.position = new Vector3(posX, 0f, instancePosZ);
        Asteroid asteroid = aste.GetComponent<Asteroid>();
        asteroid.Init(forceMoveAste);
        asteroid.ChangeScale(new Vector3(scale, scale, scale));
        return asteroid;
    }

    public void InstanceAsteroidVertical()
    {
        Asteroid asteroid = InstanceAsteroid(asteroidVertical, RandomPosX(), Random.Range(randomScalMinV, randomScalMaxV));
        if (IsSurprise())
        {
            asteroid.EnableSupriseAsteroidVertical();
        }
        else if (_story.EnableOtherPostionAsteroid)
        {
            asteroid.EnableFallingUpOrDown();
        }
        asteroid.EnableSubForm();
    }

    public void InstanceOtherAsteroidVertical(int variant)
    {
        Asteroid asteroid = InstanceAsteroid(asteroidOtherVertical[variant], RandomPosX(), Random.Range(randomScalMinV, randomScalMaxV));
        if (IsSurprise())
        {
            asteroid.EnableSupriseOtherAsteroid_1_Vertical();
        }
        else if (_story.EnableOtherPostionAsteroid)
        {
            asteroid.EnableFallingUp();
        }
        asteroid.EnableSubForm();
    }

    public void InstanceAsteroidHorizontal()
    {
        Asteroid asteroid = InstanceAsteroid(asteroidHorizontal, transPlayer.position.x + decalAsteroidH, Random.Range(randomScalMinH, randomScalMaxH));
        // Each bar comes on the other side of the one before.
        decalAsteroidH = decalAsteroidH > 0 ? -longueurEspace : longueurEspace;
        asteroid.EnableKeepMovingUpDown();
        if (IsSurprise())
        {
            asteroid.EnableSupriseAsteroidHorizontal();
        }
    }

    public void InstanceAsteroidOblique()
    {
        Asteroid asteroid = InstanceAsteroid(asteroidOblique, RandomPosX(), Random.Range(randomScalMinO, randomScalMaxO));
        if (IsSurprise())
        {
            asteroid.EnableSupriseAsteroidOblique();
        }
        else
        {
            asteroid.EnableMovingToObliqueAngle();
        }
    }

    public void InstanceAsteroidRond()
    {
        Asteroid asteroid = InstanceAsteroid(asteroidRond, RandomPosX(), Random.Range(randomScalMinR, randomScalMaxR));
        asteroid.ChangeRotationZ(Random.Range(0f, 360f));
    }

    public void InstanceAsteroidCubeVH()
    {
        Asteroid asteroid = InstanceAsteroid(asteroidCube, RandomPosX(), Random.Range(randomScalMinC, randomScalMaxC));
        asteroid.ChangeRotationY(Random.Range(0f, 360f));
        if (_story.EnableOtherPostionAsteroid)
        {
            asteroid.EnableFallingUp();
        }
    }

    public void InstanceAsteroidSlower()
    {
        InstanceAsteroidOther(asteroidSlower);
    }

    public void InstanceAsteroidSheild()
    {
        InstanceAsteroidOther(asteroidShield);
    }

    public void InstanceAsteroidDestroyer()
    {
        InstanceAsteroidOther(asteroidDestroyer);
    }

    void InstanceAsteroidOther(GameObject prefab)
    {
        GameObject other = Instantiate(prefab);
        other.transform.SetParent(containAsteroidClone.transform);
        other.transform.position = new Vector3(RandomPosX(), 0f, instancePosZ);
    }

    public void DestroyAllAsteroidByAsteroidDestroyer()
    {
        foreach (Asteroid asteroid in containAsteroidClone.GetComponentsInChildren<Asteroid>())
        {
            asteroid.DestroyAsteroidByAsteroidDestroyer();
        }
    }
}
