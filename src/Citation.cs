/*
 * Shows one of four hard-coded quotes, picked at random at start, in the TextMesh on the same
 * object; the strings carry rich-text tags and line breaks.
 */
using UnityEngine;

public class Citation : MonoBehaviour {

	private string[] _citattion;

	// Use this for initialization
	void Start () {
        _citattion = new string[10];
        AddCitation();

        int quoteIndex = 0;
        // The integer overload of Random.Range excludes its upper bound, so only indices 0 to 3
        // come out, the slots AddCitation fills; the other six slots stay null.
        quoteIndex = UnityEngine.Random.Range(0, 4);

        this.GetComponent<TextMesh>().text = _citattion[quoteIndex];
	}

    void AddCitation()
    {
        _citattion[0] = " <i> La vie est un mystère qu'il faut vivre, \n et non un problème à résoudre. </i> \n<b>Gandhi</b> ";
        _citattion[1] = "<i>Tu dois devenir l'homme que tu es. \n Fais ce que toi seul peux faire. Deviens sans cesse celui que tu es, \n sois le maître et le sculpteur de toi-même.</i> \n<b>Friedrich Nietzsche </b> ";
        _citattion[2] = "<i>Il y a deux moyens d'oublier les tracas de la vie :\n la musique et les chats</i>. \n<b>Albert Schweitzer </b>";
        _citattion[3] = "<i>La crainte du danger est mille fois plus terrifiante que le danger présent. </i> \n<b>Pierre Corneille</b>";
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
