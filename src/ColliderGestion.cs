/*
 * Handles trigger hits on the player while the menu reports game state 1: plain asteroids damage
 * the player unless the asteroid shield time is active, and slower, destroyer and shield asteroids
 * are consumed as power-ups. Each power-up plays a sound, emits 200 particles, sets the shared
 * static collision brightness to 7 and schedules its tutorial text half a second later, while
 * Update eases that brightness back to the normal level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColliderGestion : MonoBehaviour {

    Player _player;
    public ParticleSystem impactEffect;

    public float normalBrightnessLevel;
    float brightnessOnCollision;

    Menu menu;
    // Use this for initialization
    void Start () {

        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        // The baseline is whatever the static holds when this starts; SetInitBrightness changes
        // both together so Update returns to the new value.
        normalBrightnessLevel = ManagerBrightContrastSaturation.CollisionBrightness;

        brightnessOnCollision = 7f;

    }

    public void SetInitBrightness(float value)
    {
        normalBrightnessLevel = value;
        ManagerBrightContrastSaturation.CollisionBrightness = value;
    }

	// Update is called once per frame
	void Update () {
        // Only eases downward: after a hit at 7 with a normal level of 1, each frame closes a 6 ×
        // frame-time share of the gap, stopping once within 0.01 of normal.
        if(normalBrightnessLevel + 0.01f < ManagerBrightContrastSaturation.CollisionBrightness)
        {
            ManagerBrightContrastSaturation.CollisionBrightness = Mathf.Lerp(ManagerBrightContrastSaturation.CollisionBrightness, normalBrightnessLevel, Time.deltaTime*6f);
        }
	}

    IEnumerator UpdateChangeColorBrightContrastSaturation()
    {
           
        yield return 0;
    }

	void OnTriggerEnter (Collider hit) 
    {
        if(menu.GetStateGame() == 1)    
        {
		    if (hit.tag == "Asteroid" && !TimeGestion.setTimeAsteroidShield )
		    {
                _player.CollisionASteroid();
		    }

		    if (hit.tag == "AsteroidSlower")
		    {
			    // The asteroid removes itself through its DestroyAsteroid method, reached by
			    // SendMessage.
			    hit.gameObject.SendMessage("DestroyAsteroid");
                GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>().SoundTakeAsteroidOther();

                GameObject.Find("DisplaySlower").GetComponent<DisplayBooster>().EnableDisplayBooster();
			    TimeGestion.SetSlower();

				impactEffect.Emit(200);

                ManagerBrightContrastSaturation.CollisionBrightness = brightnessOnCollision;
                StartCoroutine(UpdateChangeColorBrightContrastSaturation());

                // Invoke finds the tutorial method by name, so renaming it silently stops the
                // call.
                Invoke("ShowTutoSlower", 0.5f);
		    }

		    if (hit.tag == "AsteroidDestroyer")
		    {
			    hit.gameObject.SendMessage("DestroyAsteroid");

                Debug.Log("AsteroidDestroyer hit");
                GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>().SoundTakeAsteroidOther();

                // One destroyer hit clears every asteroid through the spawner.
                GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>().DestroyAllAsteroidByAsteroidDestroyer();
		
				impactEffect.Emit(200);

                ManagerBrightContrastSaturation.CollisionBrightness = brightnessOnCollision;
				StartCoroutine(UpdateChangeColorBrightContrastSaturation());

                Invoke("ShowTutoDestroyer", 0.5f);
		    }

		    if (hit.tag == "AsteroidShield")
		    {
			    hit.gameObject.SendMessage("DestroyAsteroid");
                GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>().SoundTakeAsteroidOther();
			    GameObject.Find("DisplayShield").GetComponent<DisplayBooster>().EnableDisplayBooster();
			    ShieldGestion.SetShield();

                Debug.Log("AsteroidSheild hit");
		
				impactEffect.Emit(200);

                ManagerBrightContrastSaturation.CollisionBrightness = brightnessOnCollision;
                StartCoroutine(UpdateChangeColorBrightContrastSaturation());

                Invoke("ShowTutoShield", 0.5f);
		    }
        }
	}

    void ShowTutoSlower()
    {
        GameObject.Find("Story").GetComponent<Story>().ShowTextTutoSlower();
    }
    void ShowTutoDestroyer()
    {
		GameObject.Find("Story").GetComponent<Story>().ShowTextTutoDestroyer();
    
    }
    void ShowTutoShield()
    {
	    GameObject.Find("Story").GetComponent<Story>().ShowTextTutoShield();
    }
}
