/*
 * Holds a group of asteroids and, each LateUpdate, either pushes its Rigidbody toward negative z
 * at the spawner's speed or stretches its height with the music. Moving applies only when both
 * ismoving and MovingNoScaleing are set; otherwise any Rigidbody velocity is cleared. Scaling runs
 * only when MovingNoScaleing is off and scaleMoveY is on.
 */
using UnityEngine;

public class ContainAsteroid : MonoBehaviour  {

    Rigidbody _rigidBody;
	InstanciateAsteroid _instance;
    public bool ismoving;
    Story _story;

	Music _music;

    public Vector3 initScale;
    public bool scaleMoveY;
    public bool scaleMoveXYZ;

    Transform _transform;

	public bool MovingNoScaleing;

	public GameObject containAsteroidScaling;
	
	public float multipleTime;
	float rmsSmooth;
	public float multipleRMS;

    Vector3 auxScale;


	// Use this for initialization
	void Start () 
	{
	    
		if(GetComponent<Rigidbody>())
		{
			_rigidBody = GetComponent<Rigidbody>();
		}
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
		_music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
        _story = GameObject.Find("Story").GetComponent<Story>();

		ismoving = true;

        // The start scale is the base that RMS adds the smoothed loudness to.
        initScale = transform.localScale;
        _transform = transform;

		rmsSmooth = 0f;
	}

    public void EnablescaleMoveY(bool _bool)
    {
        if(_bool)
        {
           scaleMoveY = true;
        }
        else
        {
            scaleMoveY = false;
        }
    }

    void RMS()
    {


		
        if(scaleMoveY)
        {
				
            // Both branches smooth toward rms × multipleRMS at multipleTime × frame time; y scale
            // becomes base + smooth − 90, so a base of 100 in silence gives 10, while super speed
            // uses 70 and gives 30.
            if(!_story.GetSuperSpeed())
            {
			   rmsSmooth = Mathf.Lerp(rmsSmooth,_music.rms * multipleRMS,Time.deltaTime* multipleTime);
               _transform.localScale = new Vector3(initScale.x, initScale.y + rmsSmooth - 90f, initScale.z); 
            }
            else
			{    
			    rmsSmooth = Mathf.Lerp(rmsSmooth,_music.rms * multipleRMS,Time.deltaTime* multipleTime);
                _transform.localScale = new Vector3(initScale.x, initScale.y + rmsSmooth - 70f, initScale.z); 
			}
        }


    }



	void FixedUpdate () 
	{
	}
    public void PauseMoving()
    {
        ismoving = false;
        Debug.Log("PauseMoving");
    }
    public void PlayMoving()
    {
        ismoving = true;
    }
    void StopMoving()
    {
         ismoving = false;
         scaleMoveY = false;
	     scaleMoveXYZ = false;
         Debug.Log("StopMoving");
     
    }
    void DisableColliderAsteroid()
    {
        // Sends DisableCollider to this object and all its children.
        BroadcastMessage("DisableCollider");



    }

    void LateUpdate()
    {
		
		
	   if(!MovingNoScaleing)
	   {
	        RMS();
	   }
            if(ismoving && MovingNoScaleing)
            {		
                // Moves back along z by forceMoveAste × frame time through MovePosition, so
                // physics sees the motion.
                _rigidBody.MovePosition(new Vector3(_transform.position.x, _transform.position.y, _transform.position.z + -_instance.forceMoveAste * Time.smoothDeltaTime));
            }
            else
            {
                if (GetComponent<Rigidbody>())
                {
                    _rigidBody.velocity = Vector3.zero;
                }
            }
    }


    		
   
}
