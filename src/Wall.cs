/*
 * Scrolls the textures of two wall materials at asteroid speed and keeps the wall on the player's
 * x position. A static flag shared by every Wall turns scrolling on and off, and scrolling also
 * stops during TimeGestion.setTimePause.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    private Transform transPlayer;
    private Transform _transform;
    private float offsetY, offsetX;

    public Material matWallUp;
    public Material matWallDown;
    public Material matWall2;


    private InstanciateAsteroid _instance;
    public float speedWall_forward;
    public float speedWall_RightLeft;

    public float speedWall_forward2;
    public float speedWall_RightLeft2;

    public static bool ismoving;

    public Texture[] textureWalls;

    private int numberMatWall;

    void Start()
    {
        _instance = GameObject.FindGameObjectWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        transPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        _transform = transform;
        ismoving = true;
        numberMatWall = 0;
        // textureWalls needs at least one entry.
        matWallUp.mainTexture = textureWalls[numberMatWall];
        matWallDown.mainTexture = textureWalls[numberMatWall];
    }

    public static void StopWall()
    {
        ismoving = false;
    }

    public static void PLayWall()
    {
        ismoving = true;
    }

    void Update()
    {

    }

    public void ChangeMatwall()
    {
        // The upper bound is exclusive, so any index is valid. Both walls get the same texture.
        numberMatWall = Random.Range(0, textureWalls.Length);
        matWallUp.mainTexture = textureWalls[numberMatWall];
        matWallDown.mainTexture = textureWalls[numberMatWall];
    }

    void MoveWall()
    {

        if (!TimeGestion.setTimePause)
        {
            _transform.position = new Vector3(transPlayer.position.x, _transform.position.y, _transform.position.z);

            // Resets the offset to zero once it passes -50.
            if (offsetY < -50f) offsetY = 0;

            offsetX = -(_transform.position.x - offsetX) / speedWall_RightLeft;
            // With forceMoveAste 3000, speedWall_forward 1000 and a 0.02 s frame, the offset drops
            // by 0.06.
            offsetY += -Time.smoothDeltaTime * _instance.forceMoveAste / speedWall_forward;

            matWallUp.SetTextureOffset("_MainTex", new Vector2(-offsetX, offsetY));
            matWallDown.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));

        }
    }

    /// <summary>
    /// Runs after every Update, so it sees the player's current position.
    /// </summary>
    void LateUpdate()
    {
        if (ismoving)
        {
            MoveWall();
        }
    }

}
