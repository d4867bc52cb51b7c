using UnityEngine;

public class LifeAfterDeath : MonoBehaviour {

	public int GetCurrentLife () { return 0; }
	public void UseOneLife () { }
	public void RestoreLife () { }
}
