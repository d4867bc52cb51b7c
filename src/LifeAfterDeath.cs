using UnityEngine;

/// <summary>
/// The continues after a game over: the pro version gives 12 per game, the free version none.
/// </summary>
public class LifeAfterDeath : MonoBehaviour {

	public int lifeVersionPro = 12;
	private int currentLife;

	public int GetCurrentLife () {
		return currentLife;
	}

	// one continue used
	public void UseOneLife () {
		currentLife--;
	}

	// at every game start, restart included
	public void RestoreLife () {
		if (PurchaseEric.statePurchaseVesionProBool) {
			currentLife = lifeVersionPro;
		} else {
			currentLife = 0;
		}
	}
}
