/*
 * Animates a level title. EnableGotoCenter shows it, with its black background and life message,
 * at x = 80. LateUpdate then eases it to the centre, slides it off to the left and hides all three
 * renderers. While centring, it can slow the shared TimeGestion life-message factor and triggers
 * the Story rotate tutorial once per slide.
 */
using UnityEngine;

public class ShowLevelNumber : MonoBehaviour {

	public bool goToCenter = false;
	public bool goToSide = false;
		
	public Transform _transform;
	public float currentPosX;
    public GameObject BackGroundBlackTextLevel;
    public GameObject LifeMessage;
    Story story;
    bool lifeMessagePresent = false;
    public float factorTimeLifeMessage = 1;
    public float _factorDeltatime;
    public float startToSlowLifeM;
    bool boolPlayTutoRotate = false;
	// Use this for initialization
    void Start()
    {
        // Needs an object tagged Story that has a Story component, or Start throws.
        story = GameObject.FindGameObjectWithTag("Story").GetComponent<Story>();

        goToCenter = false;
        goToSide = false;
        lifeMessagePresent = false;
        _transform = transform;

        factorTimeLifeMessage = 1;

        LifeMessage.GetComponent<TextMesh>().text = string.Empty;

        boolPlayTutoRotate = false;
    }
	
	// Update is called once per frame
    void LateUpdate()
    {
        if (!TimeGestion.setTimePause)
        {
            if (goToCenter == true)
            {
                // This easing depends on frame rate: at 60 fps t is about 0.064, so the first step
                // from 80 reaches about 74.9.
                currentPosX = Mathf.Lerp(currentPosX, 0f, Time.deltaTime * 4);
                _transform.localPosition = new Vector3(currentPosX, _transform.localPosition.y, _transform.localPosition.z);
                // Slowing starts only once the text is past startToSlowLifeM and a life message is
                // set. Each frame then nudges the factor toward 0.
                if (TimeGestion.GetTimeLifeMessage() != 0.1f && currentPosX < startToSlowLifeM && lifeMessagePresent == true)
                {
                    factorTimeLifeMessage = Mathf.SmoothStep(factorTimeLifeMessage, 0, Time.deltaTime * _factorDeltatime);
                    TimeGestion.SetTimeLifeMessage(factorTimeLifeMessage);

                }
                // EnableGotoCenter resets this flag, so the tutorial plays once per slide.
                if (boolPlayTutoRotate == false && currentPosX < 1f)
                {
                    story.PlayTutoRotate();
                    boolPlayTutoRotate = true;
                }
                // The centre phase ends just short of 0 and restores normal life-message time
                // before the side slide.
                if (currentPosX < 0.01f)
                {
                    goToCenter = false;
                    goToSide = true;
                    TimeGestion.SetTimeLifeMessage(1);
                    factorTimeLifeMessage = 1;
                }
            }
            if (goToSide == true)
            {
                // At 60 fps t = 0.096 smooths to about 0.026, so the first step from 0 moves
                // roughly 0.78 toward -30.
                currentPosX = Mathf.SmoothStep(currentPosX, -30f, Time.deltaTime * 6);
                _transform.localPosition = new Vector3(currentPosX, _transform.localPosition.y, _transform.localPosition.z);
                // The renderers are hidden at -20, since the easing only slowly approaches -30.
                if (currentPosX < -20f)
                {
                    goToCenter = false;
                    goToSide = false;

                    GetComponent<MeshRenderer>().enabled = false;
                    BackGroundBlackTextLevel.GetComponent<MeshRenderer>().enabled = false;
                    LifeMessage.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
    }

    public void EnableGotoCenter()
    {
        goToSide = false;

        // The title starts offscreen to the right. Its renderers are re-enabled because the side
        // phase or DisableGotoCenter hid them.
        currentPosX = 80f;
        _transform.localPosition = new Vector3(currentPosX, _transform.localPosition.y, _transform.localPosition.z);
        GetComponent<MeshRenderer>().enabled = true;
        BackGroundBlackTextLevel.GetComponent<MeshRenderer>().enabled = true;
        LifeMessage.GetComponent<MeshRenderer>().enabled = true;
        goToCenter = true;
        boolPlayTutoRotate = false;
    }
    
    public void DisableGotoCenter()
    {
        // Clearing the flag stops further slowing. The side slide still runs on hidden renderers.
        lifeMessagePresent = false;
        goToCenter = false;
        goToSide = true;
        TimeGestion.SetTimeLifeMessage(1);
        factorTimeLifeMessage = 1;
        GetComponent<MeshRenderer>().enabled = false;
        BackGroundBlackTextLevel.GetComponent<MeshRenderer>().enabled = false;
        LifeMessage.GetComponent<MeshRenderer>().enabled = false;
    }

    void SetLifeMessage()
    {
        lifeMessagePresent = false;
        LifeMessage.GetComponent<TextMesh>().text = string.Empty;

        // Level 1 is matched by the Story level number and the others by this object's own text.
        // Later matches overwrite earlier ones, and with no match the message stays empty.
        if (story.GetNumberLevel() == 1)
        {
            LifeMessage.GetComponent<TextMesh>().text = "La vie commence avec douceur";
            lifeMessagePresent = true;
        }

        if (GetComponent<TextMesh>().text == "LEVEL 2")
        {
            LifeMessage.GetComponent<TextMesh>().text = "Elle nous surprend \n avec des evenements inconnues";
            lifeMessagePresent = true;
        }

        if (GetComponent<TextMesh>().text == "LEVEL 4")
        {
            LifeMessage.GetComponent<TextMesh>().text = "Puis nous commencons \n à percevoir dans tout les sens";
            lifeMessagePresent = true;
        }
    }
}
