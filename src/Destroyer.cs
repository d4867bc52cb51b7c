/*
 * While a collider stays in this trigger, removes asteroid objects by tag. Plain asteroids and
 * walls go through the object their ReturnDestroyed component returns, and the other asteroid
 * kinds are destroyed directly.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider hit)
    {

        if (hit.tag == "Asteroid" || hit.tag == "AsteroidWall")
        {
            Destroy (hit.GetComponent<ReturnDestroyed> ().GetHaveToBeDestroyed ());
        }
        if (hit.tag == "AsteroidSlower" || hit.tag == "AsteroidShield" || hit.tag == "AsteroidDestroyer" || hit.tag == "AsteroidLateralV3")
        {
            Destroy(hit.gameObject);
        }
    }
}
