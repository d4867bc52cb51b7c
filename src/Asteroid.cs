/*
 * Moves, scales and removes one asteroid whose size follows the music. Init resets the per-spawn
 * flags and reads the child's starting scale. One of the Enable methods can then offset the root
 * or the child, hide the child's mesh and use Invoke to schedule a later method that sets a motion
 * flag. Update eases the shared currentPozYAsteroid toward a target and writes it to a position or
 * a rotation, and LateUpdate pulses the child's scale from the music's rms around initScale. All
 * per-frame work is skipped while TimeGestion.setTimePause is set or the menu state is not 1.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour
{
    public Vector3 speed;
    public Vector3 speed2;
    Story _story;
    Music _music;
    Player _player;
    Menu _menu;
    Transform _transform;
    public Vector3 initScale;
    public Vector3 initScale2;
    public bool scaleMoveY;
    public bool scaleMoveY2;
    public bool scaleMoveXYZ;
    public bool scaleMoveXYZ2;
    public Transform _transChild;
    public GameObject _collider;
    public GameObject[] subForms;
    public GameObject subFormsSuprise;
    /// <summary>
    /// Set only by DestroyAsteroidByAsteroidDestroyer; while it is true, LateUpdate shrinks the
    /// root each frame until the delayed Destroy.
    /// </summary>
    bool destroyByAsteroid;
    /// <summary>
    /// One smoothed rms value shared by all three scale pulses in LateUpdate, so when more than one
    /// pulse is active they ease this same value toward different targets.
    /// </summary>
    float rmsSmooth;
    public bool asteroidFall;
    public bool asteroidFall2;
    int addDistanceAxeZ;
    /// <summary>
    /// Working value for whichever motion is running: a height when falling or centering, an angle
    /// in degrees for the oblique tilt, and a sine phase for the up-down bob. Only one of these
    /// motions should drive it at a time.
    /// </summary>
    float currentPozYAsteroid;
    float rmsScale;
    /// <summary>
    /// Set in Init to an eighth of the child's starting height, and subtracted from every axis by
    /// the XYZ pulse.
    /// </summary>
    float offsetScale;
    /// <summary>
    /// Set by the falling and vertical modes; it makes EnableSubForm stretch the sub form to the
    /// collider's aspect.
    /// </summary>
    bool changeScaleSubForm;
    public bool moveToCenter;
    public bool moveToCenterSuprise;
    bool moveToObliqueAngle;
    bool InverseObliqueAngle;
    bool keepMovingUpDown;
    bool transformToInitScale;
    public Material matAsteroidSurprise;
    public Material matAsteroidSurpriseLevelSky;
    public bool isAsteroidSurprise;
    /// <summary>
    /// Ease rate for the centering motions: 7 for the falling modes, 15 for the two vertical
    /// surprises and 8 for the oblique one.
    /// </summary>
    public int speedMovingAsteroid;
    Vector3 currentScale;
    /// <summary>
    /// Caches the scene references by tag. Init repeats these lookups, so the references are set
    /// even when Init runs before Start.
    /// </summary>
    void Start()
    {
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
         _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        _menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _story = GameObject.FindGameObjectWithTag("Story").GetComponent<Story>();
        _transform = transform;
    }
    /// <summary>
    /// Resets an asteroid for a new spawn. Story.timetoEnableCol is divided by
    /// forceCalculTimeAutoDestroy, so a larger argument enables the colliders sooner. Falling
    /// asteroids skip this delay and get their colliders when they cross y = 0 in Update.
    /// </summary>
    public void Init(float forceCalculTimeAutoDestroy)
    {
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        _menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _story = GameObject.FindGameObjectWithTag("Story").GetComponent<Story>();
        destroyByAsteroid = false;
        asteroidFall2 = false;
        isAsteroidSurprise = false;
        _transform = transform;
        // The child's scale at spawn becomes the base for the scale pulses, so _transChild must be
        // assigned before Init is called.
        initScale = _transChild.localScale;
        offsetScale = initScale.y/8;
        rmsSmooth = 0;
        // This needs _player, which is set above, because EnableFalling reads the player's
        // position.
        if (asteroidFall)
        {
            EnableFalling();
        }
        if (scaleMoveY)
        {
            // Random.Range with ints excludes the upper bound, so 0 to 999 holds 500 even values
            // and the Y pulse is on for half of the spawns.
            int number = UnityEngine.Random.Range(0, 1000);
            if(number%2==0)
            {
                scaleMoveY2 = true;
            }
            else
            {
                scaleMoveY2 = false;
            }
        }
        if (scaleMoveXYZ)
        {
            // 0 to 99 holds 50 even values, so the XYZ pulse is also on for half of the spawns.
            int number = UnityEngine.Random.Range(0, 100);
            if (number % 2 == 0)
            {
                scaleMoveXYZ2 = true;
            }
            else
            {
                scaleMoveXYZ2 = false;
            }
        }
        moveToCenter = false;
        moveToObliqueAngle = false;
        if (!asteroidFall)
        {
            Invoke("EnableCollider", GameObject.Find("Story").GetComponent<Story>().timetoEnableCol / forceCalculTimeAutoDestroy);
        }
    }
    public void EnableSubForm()
    {
        // The index comes from Story and must lie within subForms. With changeScaleSubForm set,
        // the sub form's y scale becomes the collider's x scale over its y scale: a collider
        // scaled (2, 4, z) gives (1, 0.5, 1).
        int number = GameObject.Find("Story").GetComponent<Story>().GetNumberSubForm();
        subForms[number].SetActive(true);
        if (changeScaleSubForm) {
            subForms[number].transform.localScale = new Vector3(1, (_collider.transform.localScale.x) / _collider.transform.localScale.y, 1);
        }
    }
    public void DisableSubForm()
    {
        // Uses the same Story index as EnableSubForm, so the form turned off matches the one shown
        // only when Story returns the same number.
        int number = GameObject.Find("Story").GetComponent<Story>().GetNumberSubForm();
        subForms[number].SetActive(false);
    }
    /// <summary>
    /// Fixes the root at 1/130 scale and gives the child the new scale. initScale follows the
    /// child, so later pulses scale around the new size.
    /// </summary>
    public void ChangeScale(Vector3 _scale)
    {
        _transform.localScale = new Vector3(1 / 130f, 1 / 130f, 1 / 130f);
        _transChild.localScale = new Vector3(_scale.x, _scale.y,
            _scale.z);
        initScale = _transChild.localScale;
    }
    public void ChangeRotationY(float value)
    {
        _transform.localEulerAngles = new Vector3(_transform.localEulerAngles.x, value, _transform.localEulerAngles.z);
    }
    public void ChangeRotationZ(float value)
    {
        _transform.localEulerAngles = new Vector3(_transform.localEulerAngles.x, _transform.localEulerAngles.y, value);
    }
    public void EnableFalling()
    {
        // Places the asteroid 3000 units above the player and 5000 to 6499 units ahead on z.
        // Update then lowers it by Story.forceTemp units per second until y drops below 0.
        addDistanceAxeZ = UnityEngine.Random.Range(5000, 6500);
        _transform.position = new Vector3(_transform.position.x, _player.gameObject.transform.position.y+3000, _player.gameObject.transform.position.z + addDistanceAxeZ);
    }
    /// <summary>
    /// Shifts the root 10 units up or down at random and hides the child's mesh. After 750 to 1500
    /// divided by forceTemp seconds, it shows the mesh again and eases the root's local y back to
    /// 0; with forceTemp 500 that delay is 1.5 to 3 seconds.
    /// </summary>
    public void EnableFallingUpOrDown()
    {
        int number = UnityEngine.Random.Range(0, 100);
        if(number%2==0)
        {
            _transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y + 10, _transform.localPosition.z);
        }
        else
        {
            _transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y - 10, _transform.localPosition.z);
        }
         currentPozYAsteroid = _transform.localPosition.y;
        _story = GameObject.Find("Story").GetComponent<Story>();
        Invoke("EnableMovingToCenter", UnityEngine.Random.Range(1500f / _story.forceTemp / 2, 1500f / _story.forceTemp));
        _transChild.GetComponent<MeshRenderer>().enabled = false;
        changeScaleSubForm = true;
        speedMovingAsteroid = 7;
    }
    /// <summary>
    /// Works like EnableFallingUpOrDown, but it always starts 10 units below and waits longer, 1500
    /// to 2500 over forceTemp seconds.
    /// </summary>
    public void EnableFallingUp()
    {
        _transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y-10, _transform.localPosition.z);
        currentPozYAsteroid = _transform.localPosition.y;
        _story = GameObject.Find("Story").GetComponent<Story>();
        Invoke("EnableMovingToCenter", UnityEngine.Random.Range(1500f / _story.forceTemp, 2500f / _story.forceTemp));
        _transChild.GetComponent<MeshRenderer>().enabled = false;
        changeScaleSubForm = true;
        speedMovingAsteroid = 7;


    }
    /// <summary>
    /// Enables the colliders at once, with the surprise material on the collider's mesh. After 2500
    /// to 3000 over forceTemp seconds, it moves the root back to local y 0 at rate 15.
    /// </summary>
    public void EnableSupriseAsteroidVertical()
    {
        subFormsSuprise.SetActive(true);
        int number = UnityEngine.Random.Range(0, 100);
        if (number % 2 == 0)
        {
            _transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y + 300, _transform.localPosition.z);
        }
        else
        {
            _transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y - 300, _transform.localPosition.z);
        }
        // The integer range puts x between 20 left of the player and 19 right of it.
        _transform.position = new Vector3(_player.gameObject.transform.position.x+ UnityEngine.Random.Range(-20, 20), _transform.position.y, _transform.position.z);
        currentPozYAsteroid = _transform.localPosition.y;
        _story = GameObject.Find("Story").GetComponent<Story>();
        Invoke("EnableMovingToCenterVerticalSurprise", UnityEngine.Random.Range(2500f / _story.forceTemp, 3000f / _story.forceTemp));
        _transChild.GetComponent<MeshRenderer>().enabled = false;
        changeScaleSubForm = true;
        isAsteroidSurprise = true;
        _collider.gameObject.GetComponent<MeshRenderer>().material = matAsteroidSurprise;
        EnableCollider();
        speedMovingAsteroid = 15;
    }
    /// <summary>
    /// Unlike the other vertical surprise, this one offsets the child rather than the root. The
    /// moveToCenterSuprise branch of Update therefore eases the child's local y from 2000 below
    /// back to 0. The Y pulse is turned off and the child's height is set to 70 through
    /// ChangeScale.
    /// </summary>
    public void EnableSupriseOtherAsteroid_1_Vertical()
    {
        scaleMoveY2 = false;

            _transChild.localPosition = new Vector3(_transChild.localPosition.x, _transChild.localPosition.y - 2000, _transChild.localPosition.z);
        

        _transform.position = new Vector3(_player.gameObject.transform.position.x + UnityEngine.Random.Range(-100, 100), _transform.position.y, _transform.position.z);
         Vector3 tempScale = _transChild.localScale;
        tempScale.y = 70;
        ChangeScale(tempScale);
        currentPozYAsteroid = _transChild.localPosition.y;
        _story = GameObject.Find("Story").GetComponent<Story>();
        Invoke("EnableMovingToCenterSurprise", UnityEngine.Random.Range(2500f / _story.forceTemp, 3000f / _story.forceTemp));
        isAsteroidSurprise = true;
        _collider.gameObject.GetComponent<MeshRenderer>().material = matAsteroidSurpriseLevelSky;
        EnableCollider();
        speedMovingAsteroid = 15;

    }
    /// <summary>
    /// Saves the child's scale in initScale2 and collapses the child to zero. After 3500 over
    /// forceTemp seconds, TransformToInitialScale starts Update easing the scale back. _story must
    /// already be set by Start or Init, because this method does not look it up.
    /// </summary>
    public void EnableSupriseAsteroidHorizontal()
    {
        initScale2 = _transChild.localScale;
        Invoke("TransformToInitialScale", 3500 / _story.forceTemp);
        _collider.gameObject.GetComponent<MeshRenderer>().material = matAsteroidSurprise;
        ChangeScale(new Vector3(0, 0, 0));
    }
    /// <summary>
    /// Offsets the child 500 units up or down and later eases it back at rate 8, with the root
    /// placed within 50 units of the player on x.
    /// </summary>
    public void EnableSupriseAsteroidOblique()
    {
        int number = UnityEngine.Random.Range(0, 100);
        if (number % 2 == 0)
        {
            _transChild.localPosition = new Vector3(_transChild.localPosition.x, _transChild.localPosition.y + 500, _transChild.localPosition.z);
        }
        else
        {
            _transChild.localPosition = new Vector3(_transChild.localPosition.x, _transChild.localPosition.y - 500, _transChild.localPosition.z);
        }
        _transform.position = new Vector3(_player.gameObject.transform.position.x + UnityEngine.Random.Range(-50, 50), _transform.position.y, _transform.position.z);
        currentPozYAsteroid = _transChild.localPosition.y;
        _story = GameObject.Find("Story").GetComponent<Story>();
        Invoke("EnableMovingToCenterSurprise", UnityEngine.Random.Range(2000f / _story.forceTemp, 2500f / _story.forceTemp));
        isAsteroidSurprise = true;
        _collider.gameObject.GetComponent<MeshRenderer>().material = matAsteroidSurprise;
        EnableCollider();
        speedMovingAsteroid = 8;

    }
    /// <summary>
    /// Invoked after the delay set by the falling modes, so the hidden mesh reappears at the moment
    /// the centering motion starts.
    /// </summary>
    void EnableMovingToCenter()
    {
        _transChild.GetComponent<MeshRenderer>().enabled = true;
        moveToCenter = true;
    }
    /// <summary>
    /// The final x is picked at the moment of the reveal, so the player's position then decides
    /// where the asteroid appears.
    /// </summary>
    void EnableMovingToCenterVerticalSurprise()
    {
         _transform.position = new Vector3(_player.gameObject.transform.position.x + UnityEngine.Random.Range(-70, 70), _transform.position.y, _transform.position.z);

        _transChild.GetComponent<MeshRenderer>().enabled = true;
        moveToCenter = true;
    }
    void EnableMovingToCenterSurprise()
    {
        _transChild.GetComponent<MeshRenderer>().enabled = true;
        moveToCenterSuprise = true;
    }
    /// <summary>
    /// Starts the scale recovery and calls AsteroidShockTurbulance and SoundAsteroidShock, looking
    /// up both objects on each call.
    /// </summary>
    void TransformToInitialScale()
    {
        transformToInitScale = true;
        // The scale pulses in LateUpdate take the size saved before the zeroing as their base again.
        initScale = initScale2;
        GameObject.Find("TurbulanceScript").GetComponent<Turbulance>().AsteroidShockTurbulance();
        GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>().SoundAsteroidShock();
    }
    /// <summary>
    /// Resets the root rotation and reuses currentPozYAsteroid as a tilt angle that starts at 0.
    /// The tilt begins after a third of 3500 over forceTemp seconds up to the full amount.
    /// </summary>
    public void EnableMovingToObliqueAngle()
    {
        _transform.localRotation = Quaternion.Euler(0, 0, 0);
        currentPozYAsteroid = 0;
        _story = GameObject.Find("Story").GetComponent<Story>();
        Invoke("EnableMoveToObliqueAngle", UnityEngine.Random.Range(3500f / _story.forceTemp / 3, 3500f / _story.forceTemp));

    }
    void EnableMoveToObliqueAngle()
    {
        // An even draw tilts toward -45 degrees on z, and an odd draw tilts toward +45.
        if (UnityEngine.Random.Range(0, 100) % 2 == 0)
        {
            InverseObliqueAngle = false;
        }
        else
        {
            InverseObliqueAngle = true;
        }
        moveToObliqueAngle = true;

    }
    public void EnableKeepMovingUpDown()
    {
        _transform.localRotation = Quaternion.Euler(0, 0, 0);
        // The starting phase is a whole number from 0 to 9, so bobbing asteroids start out of step
        // with each other.
        currentPozYAsteroid = UnityEngine.Random.Range(0, 10);
        keepMovingUpDown = true;

    }
    void Update()
    {
        if (!TimeGestion.setTimePause && _menu.GetStateGame() == 1)
        {
            // This switch runs before the fall branch, so the fall stops as soon as y goes
            // negative. asteroidFall2 then takes over and eases y back to 0.
            if (_transform.position.y < 0 && asteroidFall)
            {
                asteroidFall = false;
                asteroidFall2 = true;
                EnableCollider();
                currentPozYAsteroid = _transform.position.y;
            }
            if (asteroidFall)
            {
                _transform.position = new Vector3(_transform.position.x, _transform.position.y - Time.deltaTime * _story.forceTemp, _transform.position.z);
            }
            if (asteroidFall2)
            {
                // With t = deltaTime * 20, each frame at 60 fps removes about a third of the
                // remaining distance: -30 becomes -20, then about -13.3. Once the value is within
                // 0.5 of zero, the easing stops and y keeps its last value.
                currentPozYAsteroid = Mathf.Lerp(currentPozYAsteroid, 0, Time.deltaTime * 20);
                _transform.position = new Vector3(_transform.position.x, currentPozYAsteroid, _transform.position.z);
                if (Mathf.Abs(currentPozYAsteroid) < 0.5f)
                {
                    asteroidFall2 = false;
                }
            }
            if (moveToCenterSuprise)
            {
                currentPozYAsteroid = Mathf.Lerp(currentPozYAsteroid, 0, Time.deltaTime * speedMovingAsteroid);
                _transChild.localPosition = new Vector3(_transChild.localPosition.x, currentPozYAsteroid, _transChild.localPosition.z);
                if (Mathf.Abs(currentPozYAsteroid) < 0.1f)
                {
                    moveToCenterSuprise = false;
                }
            }
            if (moveToCenter)
            {
                // Lerp clamps t to 1, so on a very long frame the value jumps straight to 0. Below
                // 0.1 in size, the motion flag is cleared.
                currentPozYAsteroid = Mathf.Lerp(currentPozYAsteroid, 0, Time.deltaTime * speedMovingAsteroid);
                _transform.localPosition = new Vector3(_transform.localPosition.x, currentPozYAsteroid, _transform.localPosition.z);
                if (Mathf.Abs(currentPozYAsteroid) < 0.1f)
                {
                    moveToCenter = false;
                }
            }
            if (moveToObliqueAngle)
            {
                if (InverseObliqueAngle)
                {
                    // The angle approaches 45 degrees or -45 and is written to the z rotation
                    // every frame while moveToObliqueAngle stays set.
                    currentPozYAsteroid = Mathf.Lerp(currentPozYAsteroid, 45, Time.deltaTime * 7);
                    if (currentPozYAsteroid > 40)
                    {
                        moveToCenter = false;
                    }
                }
                else 
                {
                    currentPozYAsteroid = Mathf.Lerp(currentPozYAsteroid, -45, Time.deltaTime * 7);
                    if (currentPozYAsteroid < -40)
                    {
                        moveToCenter = false;
                    }
                }
                _transform.localRotation = Quaternion.Euler(0, 0, currentPozYAsteroid);
            }
            if (keepMovingUpDown)
            {

                // Adds one radian of phase per second, so local y swings between -0.5 and 0.5 once
                // every 2π seconds, about 6.3 s.
                currentPozYAsteroid = currentPozYAsteroid + Time.deltaTime;
                _transform.localPosition = new Vector3(_transform.localPosition.x, Mathf.Sin(currentPozYAsteroid) / 2, _transform.localPosition.z);

            }
            if (transformToInitScale)
            {
                // At 60 fps t is about 0.083, so growing from 0 toward 80 gives about 6.7 on the
                // first frame. LateUpdate runs after Update, so an active scale pulse overwrites
                // this eased scale in the same frame.
                currentScale = _transChild.localScale;
                currentScale.x = Mathf.Lerp(currentScale.x, initScale2.x, Time.deltaTime * 5);
                currentScale.y = Mathf.Lerp(currentScale.y, initScale2.y, Time.deltaTime * 5);
                currentScale.z = Mathf.Lerp(currentScale.z, initScale2.z, Time.deltaTime * 5);
                _transChild.localScale = currentScale;
            }
        }
    }
    private void LateUpdate()
    {
        if (!TimeGestion.setTimePause && _menu.GetStateGame() == 1)
        {
            // The shrink changes the root's scale, while the pulses below set the child's scale,
            // so the two do not overwrite each other.
            if (destroyByAsteroid)
            {
                DestroyAsteroidByAsteroidDestroyer2();
            }
            if (!_story.GetSuperSpeed())
            {
                if (scaleMoveXYZ2)
                {

                    // With a uniform initScale of 80, offsetScale is 10 and rmsScale equals
                    // rmsSmooth. An rms of 0.2 settles rmsSmooth at 5 and the scale at 75, while
                    // silence settles the scale at 70.
                    rmsSmooth = Mathf.Lerp(rmsSmooth, _music.rms * 25, Time.deltaTime * 13);
                    rmsScale = rmsSmooth * (initScale.x / 80);
                    _transChild.localScale = new Vector3(initScale.x + rmsScale- offsetScale, initScale.y + rmsScale - offsetScale, initScale.z + rmsScale - offsetScale);
                }
                if (scaleMoveY2)
                {

                    // Only the height follows the music here: an rms of 0.5 with initScale.x of 80
                    // adds 40 to y. This branch runs after the XYZ branch, so its scale wins when
                    // both flags are set.
                    rmsSmooth = Mathf.Lerp(rmsSmooth, _music.rms, Time.deltaTime * 15);
                    rmsScale = rmsSmooth * initScale.x;
                    _transChild.localScale = new Vector3(initScale.x, initScale.y + rmsScale , initScale.z);
                }
            }
            if (_story.StateLevel2)
            {
                // This branch ignores super speed and runs last, so in level 2 its scale overrides
                // either pulse. An rms of 0.12 settles rmsSmooth at 600, which leaves y at its
                // initial height.
                rmsSmooth = Mathf.Lerp(rmsSmooth, _music.rms*5000, Time.deltaTime * 10);
                _transChild.localScale = new Vector3(initScale.x, initScale.y + rmsSmooth - 600, initScale.z);
            }

        }
    }
    public void DestroyAsteroid()
    {
        // Destroy takes effect at the end of the frame, so the log line still runs.
        Destroy(gameObject);
        Debug.Log("DestroyAsteroid");
    }
    void EnableCollider()
    {
        // Enables every BoxCollider, but only the first SphereCollider and the first MeshCollider
        // that GetComponent finds.
        foreach (BoxCollider box in _collider.GetComponents<BoxCollider>())
        {
            box.enabled = true;
        }
        if (_collider.GetComponent<SphereCollider>())
        {

            _collider.GetComponent<SphereCollider>().enabled = true;

        }
        if (_collider.GetComponent<MeshCollider>())
        {
            _collider.GetComponent<MeshCollider>().enabled = true;

        }

    }
    void DisableCollider()
    {
        // Mirror of EnableCollider, turning off the same colliders.
        foreach (BoxCollider box in _collider.GetComponents<BoxCollider>())
        {
            box.enabled = false;
        }
        if (_collider.GetComponent<SphereCollider>())
        {

            _collider.GetComponent<SphereCollider>().enabled = false;

        }
        if (_collider.GetComponent<MeshCollider>())
        {
            _collider.GetComponent<MeshCollider>().enabled = false;

        }

    }
    public void DestroyAsteroidByAsteroidDestroyer()
    {
        // Clearing the child's tag stops tag comparisons from matching it during the half second
        // before the object is destroyed.
        _transChild.tag = "Untagged";
        Invoke("DestroyAsteroid", .5f);
        destroyByAsteroid = true;


    }
    public void DestroyAsteroidByAsteroidDestroyer2()
    {
        // At 60 fps t is about 0.17, so the root keeps about 83% of its scale each frame. Over the
        // 0.5 s before DestroyAsteroid runs, it falls to about 0.4% of its size.
        _transform.localScale = new Vector3(Mathf.Lerp(_transform.localScale.x, 0, Time.deltaTime * 10), Mathf.Lerp(_transform.localScale.y, 0, Time.deltaTime * 10), Mathf.Lerp(_transform.localScale.z, 0, Time.deltaTime * 10));
    }
}
