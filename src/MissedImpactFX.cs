/*
 * Shows one of several missed-impact markers and animates it. EnableFx picks a marker by index,
 * remapped when the player's game mode is 0, and resets it to the local position that Start
 * cached. Over three waits of timeFx seconds it moves the marker toward its local origin on one
 * axis while the shared material turns red, yellow, red, and then it hides the marker. Start hides
 * every marker, and StopMissedImpactFx cuts a running sequence short and hides them all.
 */
using System.Collections;
using UnityEngine;

public class MissedImpactFX : MonoBehaviour
{
    public GameObject[] missedImpactFx;
    /// <summary>
    /// Local positions recorded in Start, one per marker in the same order as missedImpactFx, so
    /// EnableFx depends on Start having run first.
    /// </summary>
    private Vector3[] initPoz;
    private Player _player;
    public float timeFx;
    public Material mat;
    // Use this for initialization
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        initPoz = new Vector3[missedImpactFx.Length];
        for (int i = 0; i < missedImpactFx.Length; i++)
        {
            initPoz[i] = missedImpactFx[i].transform.localPosition;
            missedImpactFx[i].GetComponentInChildren<MeshRenderer>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void StopMissedImpactFx()
    {
        // StopAllCoroutines only ends coroutines started on this MonoBehaviour; a sequence stopped
        // part-way leaves its marker at an offset until the next EnableFx resets it.
        StopAllCoroutines();
        for (int i = 0; i < missedImpactFx.Length; i++)
        {
            missedImpactFx[i].GetComponentInChildren<MeshRenderer>().enabled = false;
        }
    }


	public IEnumerator EnableFx(int _witchFX)
    {

        int witchFX = _witchFX;
        if (_player.ReturnModeGame() == 0)
        {            

            // Each test reads the untouched _witchFX rather than witchFX, so the four ifs cannot
            // chain: 3 becomes 1, 2 becomes 0, 1 becomes 3 and 0 becomes 2, and any other value
            // passes through unchanged.
            if (_witchFX == 3)
            {
                witchFX = 1;
            }
            if (_witchFX == 2)
            {
                witchFX = 0;
            }
            if (_witchFX == 1)
            {
                witchFX = 3;
            }
            if (_witchFX == 0)
            {
                witchFX = 2;
            }
        }

       

        mat.SetColor("_Color",Color.red);
        // Resetting to the cached position first means a run cut short leaves no offset for the
        // next one, and tempPoz therefore equals that cached position.
        missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x,initPoz[witchFX].y,initPoz[witchFX].z);
        Vector3 tempPoz = missedImpactFx[witchFX].transform.localPosition;
        missedImpactFx[witchFX].GetComponentInChildren<MeshRenderer>().enabled = true;
        yield return new WaitForSeconds(timeFx);
        // Indices 0 and 1 move along local x and indices 2 and 3 along y, stepping to 3/4, 2/3 and
        // then 1/2 of the start coordinate; a marker starting at x = 4 goes to 3, about 2.67 and
        // 2, and the last step happens as it is hidden.
        if (witchFX == 0)
        {
            missedImpactFx[witchFX].transform.localPosition = new Vector3(tempPoz.x - tempPoz.x / 4, initPoz[witchFX].y, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.yellow);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(tempPoz.x - tempPoz.x / 3, initPoz[witchFX].y, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.red);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(tempPoz.x - tempPoz.x / 2, initPoz[witchFX].y, initPoz[witchFX].z);
            missedImpactFx[witchFX].GetComponentInChildren<MeshRenderer>().enabled = false;            
            // yield return 0 only waits one frame and does not end the coroutine, so control falls
            // through to the later ifs, which no longer match because witchFX is unchanged.
            yield return 0;
        }
        if (witchFX == 1)
        {
            missedImpactFx[witchFX].transform.localPosition = new Vector3(tempPoz.x - tempPoz.x / 4, initPoz[witchFX].y, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.yellow);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(tempPoz.x - tempPoz.x / 3, initPoz[witchFX].y, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.red);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(tempPoz.x - tempPoz.x / 2, initPoz[witchFX].y, initPoz[witchFX].z);
            missedImpactFx[witchFX].GetComponentInChildren<MeshRenderer>().enabled = false;
            
            yield return 0;
        }
        if (witchFX == 2)
        {
            missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x, tempPoz.y - tempPoz.y / 4, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.yellow);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x, tempPoz.y - tempPoz.y / 3, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.red);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x, tempPoz.y - tempPoz.y / 2, initPoz[witchFX].z);
            missedImpactFx[witchFX].GetComponentInChildren<MeshRenderer>().enabled = false;
            yield return 0;
        }
        if (witchFX == 3)
        {
            missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x, tempPoz.y - tempPoz.y / 4, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.yellow);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x, tempPoz.y - tempPoz.y / 3, initPoz[witchFX].z);
            mat.SetColor("_Color", Color.red);
            yield return new WaitForSeconds(timeFx);
            missedImpactFx[witchFX].transform.localPosition = new Vector3(initPoz[witchFX].x, tempPoz.y - tempPoz.y / 2, initPoz[witchFX].z);
            missedImpactFx[witchFX].GetComponentInChildren<MeshRenderer>().enabled = false;
            yield return 0;
        }

        yield return 0;
    }
}
