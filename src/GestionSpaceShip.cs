/*
 * Drives the visible spaceship: EnableSpaceShip picks which entry of spaceShips is shown, and
 * every frame Update shakes that ship's local position and then slides its parent backward along z
 * while the Story reports super speed. Both motions act on the ship at selectedSpaceShip, which
 * starts at 0, so spaceShips must hold at least one entry before the first Update.
 */
using UnityEngine;


public class GestionSpaceShip : MonoBehaviour
{
    Story _story;
    public GameObject[] spaceShips;
    public float speed;
    public bool shakeBool;
    public float rayOfMoveTurbulance;
    float counterPerdiodRandom;
    public float periodRandom;
    Vector2 randomRay;
    public float distMovePosZSupperSpeed;

    int selectedSpaceShip;

    Vector3 originalPos, shazePos;

    void Start()
    {
        _story = GameObject.Find("Story").GetComponent<Story>();
    }

    void Update()
    {
        Shake();
        MovingDuringSuperSpeed();
    }

    public void EnableSpaceShip(int _item)
    {
        for (int i = 0; i < spaceShips.Length; i++)
        {
            spaceShips[i].SetActive(false);
        }

        // An index outside spaceShips throws here, after every ship has already been hidden.
        spaceShips[_item].SetActive(true);

        selectedSpaceShip = _item;
    }

    void MovingDuringSuperSpeed()
    {
        if (_story.GetSuperSpeed())
        {
            // t is deltaTime/5, so at 60 fps each frame closes about a third of a percent of the
            // gap to 5; the else branch eases back toward 0 the same way.
            distMovePosZSupperSpeed = Mathf.Lerp(distMovePosZSupperSpeed, 5f, Time.deltaTime / 5);
        }
        else
        {
            distMovePosZSupperSpeed = Mathf.Lerp(distMovePosZSupperSpeed, 0, Time.deltaTime / 5);
        }

        // The public field is overwritten every frame, so a value set in the Inspector is only a
        // starting point.
        spaceShips[selectedSpaceShip].transform.parent.localPosition = new Vector3(0, 0, - distMovePosZSupperSpeed);

    }

    void Shake()
    {
        if (!TimeGestion.setTimePause)
        {
            shazePos.x = Mathf.Lerp(shazePos.x, originalPos.x + randomRay.x * rayOfMoveTurbulance, Time.deltaTime * speed);
            shazePos.y = Mathf.Lerp(shazePos.y, originalPos.y + randomRay.y * rayOfMoveTurbulance, Time.deltaTime * speed);
            shazePos.z = originalPos.z;

            spaceShips[selectedSpaceShip].transform.localPosition = shazePos;

            counterPerdiodRandom += Time.deltaTime;
            // A new target is drawn only after periodRandom seconds of unpaused time; each
            // component is the x of a separate random point in the unit sphere, so it lies in
            // -1..1.
            if (counterPerdiodRandom > periodRandom )
            {
                randomRay = new Vector2(UnityEngine.Random.insideUnitSphere.x, UnityEngine.Random.insideUnitSphere.x);
                counterPerdiodRandom = 0f;
            }
        }
    }
}
