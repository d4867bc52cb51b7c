using UnityEngine;

public class SelectPlatform : MonoBehaviour {

	static bool isMobilePlatForm;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Wraps Unity's mobile platform check so other scripts can call it statically.
	/// </summary>
	public static bool IsMobilePlatForm() 
	{
		if (Application.isMobilePlatform){
			return true;
		}
		return false;
	}
}
