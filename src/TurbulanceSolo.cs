/*
 * Plays a turbulence animation when an asteroid enters one of four directional trigger colliders
 * around the player. Start caches components found through scene tags. OnTriggerEnter only acts
 * while the menu reports game state 1. It then uses this object's name to pick a direction, swaps
 * a material, scales an animator layer weight by asteroid speed, fires that direction's trigger
 * and starts the matching effect.
 */
using UnityEngine;

public class TurbulanceSolo : MonoBehaviour
{
    private Animator _animator;
    private ChangeMaterial changeMat;
    private Menu menu;

    private InstanciateAsteroid _instance;

    private Player _player;

    MissedImpactFX MIfx;
    // Start is called before the first frame update
    void Start()
    {
        // Each tag must be on an active object that carries the component, or Start throws on the
        // null lookup.
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // The Animator is read from the parent, so this script must sit on a child object.
        _animator = transform.parent.GetComponent<Animator>();
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        _animator = transform.parent.GetComponent<Animator>();
        changeMat = GameObject.FindGameObjectWithTag("ChangeMaterial").GetComponent<ChangeMaterial>();
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        MIfx = GameObject.FindGameObjectWithTag("MissedImpactFX").GetComponent<MissedImpactFX>();
    }

    // Update is called once per frame
    void Update()
    {



    }


    void OnTriggerEnter(Collider hit)
    {
        if (menu.RetrunStateGame() == 1)
        {
            // One script serves all four colliders and the object's name selects the branch, so
            // names must match exactly. R maps to layer 3, trigger turbuR and effect 0.
            if (hit.tag == "Asteroid" && gameObject.name == "colliderR")
            {

                changeMat.ChangeMaterialObjet();
                _animator.SetTrigger("turbuR");

                // The weight grows with asteroid speed and is damped more in asteroid mode 1. With
                // forceMoveAste at 4000 it is 0.5 in mode 1 and about 1.33 otherwise.
                if (_player.ReturnModeAsteroid() == 1)
                {
                    _animator.SetLayerWeight(3, (_instance.forceMoveAste) / 8000f);
                }

                else {
                    _animator.SetLayerWeight(3, (_instance.forceMoveAste) / 3000f);
                }

                StartCoroutine(MIfx.EnableFx(0));

                Debug.Log("R");


            }

            // L uses layer 4 and effect 1, and sets the weight before firing the trigger.
            if (hit.tag == "Asteroid" && gameObject.name == "colliderL")
            {

                changeMat.ChangeMaterialObjet();

                if (_player.ReturnModeAsteroid() == 1)
                {
                    _animator.SetLayerWeight(4, (_instance.forceMoveAste) / 8000f);
                }

                else {
                    _animator.SetLayerWeight(4, (_instance.forceMoveAste) / 3000f);
                }

                _animator.SetTrigger("turbuL");


                StartCoroutine(MIfx.EnableFx(1));
                Debug.Log("L");

            }

            // D uses layer 2 and effect 2.
            if (hit.tag == "Asteroid" && gameObject.name == "colliderD")
            {

                changeMat.ChangeMaterialObjet();

                if (_player.ReturnModeAsteroid() == 1)
                {
                    _animator.SetLayerWeight(2, (_instance.forceMoveAste) / 8000f);
                }

                else {
                    _animator.SetLayerWeight(2, (_instance.forceMoveAste) / 3000f);
                }
                _animator.SetTrigger("turbuD");
                StartCoroutine(MIfx.EnableFx(2));

                Debug.Log("D");

            }


            // U uses layer 1 and effect 3.
            if (hit.tag == "Asteroid" && gameObject.name == "colliderU")
            {
                changeMat.ChangeMaterialObjet();

                if (_player.ReturnModeAsteroid() == 1)
                {
                    _animator.SetLayerWeight(1, (_instance.forceMoveAste) / 8000f);
                }

                else {
                    _animator.SetLayerWeight(1, (_instance.forceMoveAste) / 3000f);
                }
                StartCoroutine(MIfx.EnableFx(3));
                _animator.SetTrigger("turbuU");

                Debug.Log("U");
            }

        }

    }
}
