using UnityEngine;

public class SetVisualizer : MonoBehaviour {

	public GameObject[] members;

	// Use this for initialization
	void Awake () {
		// Needs at least two members; both start off so only the chosen one ends up on.
		members[0].SetActive(false);
		members[1].SetActive(false);
		// An integer from 0 to 9; its parity picks visualizer 0 or 1 with even odds.
		int paireImpaire = Random.Range(0,10)%2;
		members[paireImpaire].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
