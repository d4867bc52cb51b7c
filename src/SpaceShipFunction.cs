/*
 * Controls the ship's look. The two engine particle systems and the fire material's alpha grow
 * with factorFxFire, the ship material's rim colour switches between its start value and a
 * brighter one, and hiding the ship spawns an explosion that showing it again removes. Start must
 * run first, because it caches the starting colours that the later calls modify.
 */
using UnityEngine;

public class SpaceShipFunction : MonoBehaviour
{
    public ParticleSystem fireL,fireR;
    public MeshRenderer mesh;
    public GameObject explosion;
    private GameObject goInstanceExplosion;
    public float factorFxFire;


    public Material matFire;
    Color initColorFire;

    Material matSpaceShip;
    public Color colorInitSpaceShip;

    // Start is called before the first frame update
    void Start()
    {
        initColorFire=matFire.GetColor("_TintColor");
        matSpaceShip=mesh.gameObject.GetComponent<MeshRenderer>().material;
        // This overwrites any inspector value for colorInitSpaceShip with the material's own rim
        // colour.
        colorInitSpaceShip=matSpaceShip.GetColor("_RimColor");
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetColorSpaceShip()
    {
        matSpaceShip.SetColor("_RimColor",colorInitSpaceShip);
    }

    public void SetColorSpaceShipLevelSky()
    {
        // Every channel, alpha included, is scaled by 1.4.
        matSpaceShip.SetColor("_RimColor",colorInitSpaceShip*1.4f);

    }

    public void ResetFxFire()
    {
        factorFxFire=0f;

        fireL.startSpeed=2.5f;
        fireL.startSize=2.5f;
        fireR.startSpeed=2.5f;
        fireR.startSize=2.5f;

        initColorFire.a=0.15f;        
        matFire.SetColor("_TintColor",initColorFire);

    }

    public void AddFxFire()
    {
        // Each call adds 0.8. After three calls from a reset, a factor of 2.4 gives start speed
        // 4.9, start size 2.74 and fire alpha 0.24.
        factorFxFire+=0.8f;

        fireL.startSpeed=2.5f+factorFxFire;
        fireL.startSize=2.5f+factorFxFire/10f;
        fireR.startSpeed=2.5f+factorFxFire;
        fireR.startSize=2.5f+factorFxFire/10f;

        initColorFire.a+=0.03f;

        matFire.SetColor("_TintColor",initColorFire);

    }
    public void AddFxFireSuperSpeed()
    {


        fireL.startSpeed=2.5f+factorFxFire;
        // This reuses the current factor without raising it, but gives size a larger share: a
        // factor of 2.4 gives size 2.98.
        fireL.startSize=2.5f+factorFxFire/5f;
        fireR.startSpeed=2.5f+factorFxFire;
        fireR.startSize=2.5f+factorFxFire/5f;

    }



    public void SetVisibleMeshSpaceShip(bool value)
    {
        mesh.enabled=value;
        fireL.gameObject.SetActive(value);
        fireR.gameObject.SetActive(value);
        
        if(!value){
        goInstanceExplosion=Instantiate(explosion,transform.position,Quaternion.identity);
        // The explosion has no parent, so its local position is its world position, and this moves
        // it 40 units back along z from the ship.
        goInstanceExplosion.transform.localPosition += new Vector3(0f, 0f, -40f);
        }
        else{
            if(goInstanceExplosion!=null){
                
            Destroy(goInstanceExplosion);
            }
        }
    }
}
