/*
 * Destroys its own game object when a collider tagged Asteroid enters its trigger, or when
 * DestroyAsteroid is called.
 */
using UnityEngine;

public class AsteroidShield : MonoBehaviour
{
    Rigidbody _rigidBody;
    InstanciateAsteroid _instance;


    void Start()
    {
    }

    private void FixedUpdate()
    {
    }

    private void OnTriggerEnter(Collider hit)
    {
        if (hit.tag == "Asteroid")
        {
            Destroy(gameObject);
        }
    }
    public void DestroyAsteroid()
    {
        Destroy(gameObject);

    }
}
