/*
 * Reacts to trigger entries: when the collider named wallDown is touched and GoRoot or one of its
 * parents carries an Asteroid flagged isAsteroidSurprise, it starts the asteroid-shock turbulence
 * and plays the shock sound.
 */
using UnityEngine;

public class GetHitCollider : MonoBehaviour
{
    Sound _sound;
    public GameObject GoRoot;
    // Use this for initialization
    void Start()
    {
        _sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider hit)
    {
        if (hit.name == "wallDown" && GoRoot.GetComponentInParent<Asteroid>() != null && GoRoot.GetComponentInParent<Asteroid>().isAsteroidSurprise)
        {
            GameObject.Find("TurbulanceScript").GetComponent<Turbulance>().AsteroidShockTurbulance();

            _sound.SoundAsteroidShock();
        }
    }
}
