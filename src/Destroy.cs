using UnityEngine;

public class Destroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider hit)
    {
        // Removes only objects tagged Asteroid. Anything else touching the trigger is left alone.
        if(hit.tag=="Asteroid")
        {
            Destroy(hit.gameObject);
        }
    }
}
