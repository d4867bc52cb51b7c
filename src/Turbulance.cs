/*
 * Reacts to asteroids that enter this object's trigger while the game state is 1: it adds score,
 * registers a combo hit, plays an avoid sound based on horizontal offset, shakes the camera or
 * cameras, and plays a turbulence animation. Start finds the collaborators by tag, except Combo,
 * which is looked up on the object named "Story". OnCollision picks one of four directions from
 * the dominant axis of the player-minus-asteroid offset and sets that direction's animator layer
 * weight from the spawner's forceMoveAste.
 */
using UnityEngine;

public class Turbulance : MonoBehaviour {

    private Score _score;
    private Combo _combo;
    private Menu menu;
    private Sound _sound;
    public Animator _animator;

    private ChangeMaterial changeMat;
    private MissedImpactFX MIfx;
    private Player _player;

    private InstanciateAsteroid _instance;

    private float timeTurbulance;

    // Use this for initialization
    void Start () {

        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
		changeMat = GameObject.FindGameObjectWithTag ("ChangeMaterial").GetComponent<ChangeMaterial> ();
		MIfx = GameObject.FindGameObjectWithTag ("MissedImpactFX").GetComponent<MissedImpactFX> ();
        _score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
        _combo = GameObject.Find("Story").GetComponent<Combo>();
        _sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();

    }

    /// <summary>
    /// Public entry points for other scripts; each only fires an animator trigger.
    /// </summary>
    public void ThunderTurbulance()
    {
        _animator.SetTrigger("thunder");
        Debug.Log("ThunderTurbulance");
    }

    public void AsteroidShockTurbulance()
    {
        _animator.SetTrigger("AsteroidShock");
        Debug.Log("AsteroidShock");
    }

    // Update is called once per frame
    void Update () {

     
    }

    /// <summary>
    /// Plays the hit animation on the main camera and, in VR mode, on the second camera.
    /// </summary>
    void MakeFxCamera()
    {
        _instance.cam.GetComponent<AnimationCamera>().AnimatorHit();
        if (menu.VRmode)
        {
            _instance.cam2.GetComponent<AnimationCamera>().AnimatorHit();
        }
    }

   

    void OnTriggerEnter(Collider hit)
    {

        // Only state 1 reacts; in any other state, trigger entries are ignored.
        if (menu.GetStateGame() == 1 && hit.tag == "Asteroid")
        {
            Debug.Log("InstanceAddScoreNow");
            _score.InstanceAddScoreNow(false, 1);
            _combo.GetHit();

            CalculDistanceAsteroidPlayer(hit.transform);

            // Passes the horizontal offset divided by 60; an asteroid 30 units to the right gives
            // 0.5.
            _sound.SoundAvoidObstacle(CalculDistanceAsteroidPlayer(hit.transform) / 60);

            MakeFxCamera();
            OnCollision(hit.transform);
        }

    }

    void OnCollision(Transform hit)
    {
        if (menu.GetStateGame() == 1)
        {


            // Uses the position of the object returned by GetHaveToBeDestroyed, not the collider's
            // own transform; offsets are player minus that position.
            Vector3 hitPosPla = hit.GetComponent<ReturnDestroyed>().GetHaveToBeDestroyed().transform.position;
            Vector3 posPlayer = this.transform.position;
            float distanceX = posPlayer.x - hitPosPla.x;
            float distanceY = posPlayer.y - hitPosPla.y;

            // The dominant axis picks at most one branch; when |distanceX| equals |distanceY|,
            // including both zero, none fire. For example, distanceX -3 and distanceY 1 means the
            // asteroid is to the right: turbuR, layer 3, effect 0.
            if (distanceX < 0 && Mathf.Abs(distanceX) > Mathf.Abs(distanceY))
            {
                changeMat.ChangeMaterialObjet();
                _animator.SetTrigger("turbuR");
                //Abs valor atual da forca das turbulencias
                if (_player.ReturnModeAsteroid() == 1)
                {
                    // The weight grows with forceMoveAste, divided by 8000 in asteroid mode 1 and
                    // by 3000 otherwise; a force of 4000 gives 0.5 or about 1.33.
                    _animator.SetLayerWeight(3, _instance.forceMoveAste / 8000);
                }
                else
                {
                    _animator.SetLayerWeight(3, _instance.forceMoveAste / 3000);
                }
                StartCoroutine(MIfx.EnableFx(0));
            }

            // Asteroid to the left: turbuL with effect index 1.
            if (distanceX > 0 && Mathf.Abs(distanceX) > Mathf.Abs(distanceY))
            {
                changeMat.ChangeMaterialObjet();

                if (_player.ReturnModeAsteroid() == 1)
                {
                    // Left drives layer 4, right drives layer 3, down drives layer 2 and up drives
                    // layer 1.
                    _animator.SetLayerWeight(4, _instance.forceMoveAste / 8000);
                }
                else
                {
                    _animator.SetLayerWeight(4, _instance.forceMoveAste / 3000);
                }
                _animator.SetTrigger("turbuL");
                StartCoroutine(MIfx.EnableFx(1));
            }

            // Asteroid below the player: turbuD with effect index 2.
            if (distanceY > 0 && Mathf.Abs(distanceY) > Mathf.Abs(distanceX))
            {
                changeMat.ChangeMaterialObjet();

                if (_player.ReturnModeAsteroid() == 1)
                {
                    _animator.SetLayerWeight(2, _instance.forceMoveAste / 8000);
                }
                else
                {
                    _animator.SetLayerWeight(2, _instance.forceMoveAste / 3000);
                }
                _animator.SetTrigger("turbuD");
                StartCoroutine(MIfx.EnableFx(2));
            }

            // Asteroid above the player: turbuU with effect index 3.
            if (distanceY < 0 && Mathf.Abs(distanceY) > Mathf.Abs(distanceX))
            {
                changeMat.ChangeMaterialObjet();

                if (_player.ReturnModeAsteroid() == 1)
                {
                    _animator.SetLayerWeight(1, _instance.forceMoveAste / 8000);
                }
                else
                {
                    _animator.SetLayerWeight(1, _instance.forceMoveAste / 3000);
                }
                StartCoroutine(MIfx.EnableFx(3));
                _animator.SetTrigger("turbuU");
            }
        }

    }

    /// <summary>
    /// Asteroid x minus player x, positive when the asteroid is to the right; this is the opposite
    /// sign to distanceX in OnCollision.
    /// </summary>
    float CalculDistanceAsteroidPlayer(Transform _asteroid)
    {
        return -this.transform.position.x + _asteroid.transform.position.x;
    }

}
