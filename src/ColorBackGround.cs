/*
 * Flickers a background quad: in ramdomColor1 mode it holds a random color at its start position
 * for 1 to 6 seconds, then jitters position and color for 0.3 seconds while tinting two menu
 * materials; the other mode picks one color from ramdomColor2 once.
 */
using UnityEngine;

public class ColorBackGround : MonoBehaviour
{
    public enum ColorMode
    {
        ramdomColor1,
        ramdomColor12
    };

    Material mat;
    float[] _colorsIntermediate;
   

    int  numberBackGround;

	public int depth;
	public float alpha;
	public Material matBackGroundMenu;
	public Material matBackGroundButtonVersoinPro;

	public ColorMode _colorMode; 
	public Color[] ramdomColor2;

	Vector3 initPoz;
    Transform _transform;

    // Use this for initialization
    void Start()
    {
        mat = GetComponent<MeshRenderer>().material;

        _colorsIntermediate = new float[3];

		initPoz = transform.localPosition;
        _transform = transform;

        if (_colorMode == ColorMode.ramdomColor1)
		{
            ChangePozStop();
		}
		else
		{    
			// ramdomColor2 needs at least one color; the upper bound Length is excluded, so every
			// index can be picked.
			mat.color = ramdomColor2[Random.Range(0,ramdomColor2.Length)];


		}



    }

    float RandomPoz(float value)
    {
        return Random.Range(value - 1.2f, value + 1.2f);
    }
    void ChangePozRepeat()
    {
	    ChnagePoz();
		mat.color = new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f), 0.4f);

		matBackGroundMenu.color = new Color(mat.color.a,mat.color.b,mat.color.g);
		matBackGroundButtonVersoinPro.color = new Color(mat.color.a*0.8f,mat.color.b*0.8f,mat.color.g*0.8f);
        // At 0.05 s per step, about six jitters fit into the 0.3 s window before ChangePozStop
        // cancels the chain.
        Invoke("ChangePozRepeat", 0.05f);
    }

    void ChangePozStop()
    {
        float _value = Random.Range(1f, 6f);
        if (IsInvoking("ChangePozRepeat"))
        {
            CancelInvoke("ChangePozRepeat");
        }
        Invoke("ChangePozRepeat", _value);
        // Firing 0.3 s after the burst starts ends it and begins the next still period.
        Invoke("ChangePozStop", _value + 0.3f);
		
		_transform.localPosition = new Vector3(initPoz.x,initPoz.y,initPoz.z);
		mat.color = new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f), alpha);
		
		matBackGroundMenu.color = new Color(mat.color.a*0.75f,mat.color.b*0.75f,mat.color.g*0.75f);
		matBackGroundButtonVersoinPro.color = new Color(mat.color.a*0.4f,mat.color.b*0.3f,mat.color.g*0.3f);
    }

    void ChnagePoz()
    {
        // Moves up to 1.2 units from the start x and z at height 50; ChangePozStop restores the
        // start position.
        _transform.localPosition = new Vector3(RandomPoz(initPoz.x), 50f, RandomPoz(initPoz.z));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
