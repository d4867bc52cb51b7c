using UnityEngine;

public class ShieldGestion : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Resets the shield timer to 0 before turning the shield on, so each pickup gives a full
	/// duration.
	/// </summary>
	public static void SetShield ()
	{
		TimeGestion.currentTimeShield = 0;
		TimeGestion.setTimeAsteroidShield = true;
		TimeGestion.SetShield();
		Debug.Log ("SetShield");
	}
}
