using UnityEngine;

public class ControlTestCamVR : MonoBehaviour
{
    public Transform TL;
    public Transform TR;

    public float change_Rot;
    public float change_Poz;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrored x offsets keep both eyes centred on the parent.
        TL.localPosition = new Vector3(change_Poz, 0, 2500);
        TR.localPosition = new Vector3(-change_Poz, 0, 2500);

        // World-space angles, so any parent rotation is ignored.
        TL.eulerAngles = new Vector3(0,change_Rot, 0);
        TR.eulerAngles = new Vector3(0,-change_Rot, 0);
    }


}
