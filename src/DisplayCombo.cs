/*
 * Combo text that destroys itself 1.5 seconds after Start. TextSetChangeColor makes it flash red
 * and yellow every 0.1 seconds through two methods that invoke each other. Once switchColor is
 * cleared, the next call makes the text fully transparent.
 */
using UnityEngine;

public class DisplayCombo : MonoBehaviour {

    private TextMesh textMesh;
    private bool switchColor;

    // Use this for initialization
    void Start () {
        Destroy(gameObject, 1.5f);
        switchColor = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void TextSetChangeColor ()
    {
        textMesh = GetComponent<TextMesh>();
        switchColor = true;
        TextRedOn();
        Invoke("StopChangeColor", 4f);
    }

    void StopChangeColor ()
    {
        switchColor = false;
    }

    public void TextRedOn ()
    {
        if(switchColor)
        {
            textMesh.color = Color.red;
            Invoke("TextYellowOn", 0.1f);
        }
        else
        {
            // Zero alpha hides the text once the flashing stops.
            textMesh.color = new Color(0, 0, 0, 0);
        }

    }

    void TextYellowOn ()
    {
        if (switchColor)
        {
            textMesh.color = Color.yellow;
            Invoke("TextRedOn", 0.1f);
        }
        else
        {
            textMesh.color = new Color(0, 0, 0, 0);
        }
    }
}
