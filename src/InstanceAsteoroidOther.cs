/*
 * Periodically asks the InstanciateAsteroid component on the same object to spawn one of three
 * special asteroids, once SetCanCallASteroidOther has enabled it. Start launches a coroutine with
 * no delay, which reschedules itself after a random 5 to 10 seconds. Spawning is skipped while the
 * game is paused or the flag is off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstanceAsteoroidOther : MonoBehaviour {

	private InstanciateAsteroid _instanciate;

	private bool canInstanceAsteroidOther;

	// Use this for initialization
	void Start () 
	{
		_instanciate = gameObject.GetComponent <InstanciateAsteroid> ();

		canInstanceAsteroidOther = false;
		StartCoroutine (CallInstanceAsteroidOther (0.0f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void SetCanCallASteroidOther(bool _bool)
	{
		canInstanceAsteroidOther = _bool;
	}

	IEnumerator CallInstanceAsteroidOther(float timeToInstance){

		yield return new WaitForSeconds (timeToInstance);

		// The next delay is drawn before the check, so the loop keeps going even when nothing
		// spawns.
		float timeRepeat = Random.Range (5f, 10.0f);

		if (TimeGestion.setTimePause == false && canInstanceAsteroidOther == true) {
			
			int r = Random.Range (0, 8);
			if (r == 0) _instanciate.InstanceAsteroidSlower ();
			if (r == 1) _instanciate.InstanceAsteroidSheild ();
			if (r == 2) _instanciate.InstanceAsteroidDestroyer ();
			if (r == 3) _instanciate.InstanceAsteroidSlower ();
			if (r == 4) _instanciate.InstanceAsteroidSheild ();
			if (r == 5) _instanciate.InstanceAsteroidDestroyer ();
			if (r == 6) _instanciate.InstanceAsteroidSlower ();
			if (r == 7) _instanciate.InstanceAsteroidSheild ();
			if (r == 8) _instanciate.InstanceAsteroidDestroyer ();

		}

		// Each run starts one new coroutine at its end, so Start's single call keeps exactly one
		// chain going.
		StartCoroutine (CallInstanceAsteroidOther (timeRepeat));
	}
}
