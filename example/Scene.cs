// The host's part: builds the game's scene, each object that the code finds by name or tag with its components and the fields
// its jobs read (shared/reference/SCENE.md). Prefabs are templates kept out of the running scene; art is blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
    // The 2D menu and the playlist sit far from the game world, each in front of its own camera.
    public static readonly Vector3 MenuOrigin = new Vector3(0, -10000, 0), ListOrigin = new Vector3(0, -20000, 0);
    /// <summary>
    /// Index of the next free cell in the button grid. Button reads it and then increments it, and
    /// Build sets it back to 0, so a rebuilt scene lays out its buttons from the top-left cell
    /// again.
    /// </summary>
    static int slot;
    static GameObject prefabs;

    /// <summary>
    /// Host registers this as the builder for both "Game" and "GameVR". The steps below run in a
    /// fixed order because later ones look up objects or read static fields that earlier ones
    /// create, and FillArt must come last so it sees every script's fields.
    /// </summary>
    public static void Build(bool vr)
    {
        slot = 0;
        // The holder is made first because every Template call parents under it. Deactivating it
        // keeps all templates out of the running scene while each template stays active itself.
        prefabs = Obj("Prefabs");
        prefabs.SetActive(false);

        GameObject ui = Obj("Menu2D");
        // Children made with Obj keep their local values, so anything placed under this root at
        // local zero sits at world (0, -10000, 0), well away from the game world.
        ui.transform.position = MenuOrigin;
        GameObject camMenu = Obj("CameraMenu2D", "CameraMenu2D", ui);
        // Combined with MenuOrigin, this puts the 2D camera at world (0, -10000, -10), 10 units in
        // front of the menu plane at z 0.
        camMenu.transform.localPosition = new Vector3(0, 0, -10);
        // A 2D camera: ScrollBar moves its thumb to the pointer's world y (ScreenToWorldPoint), which a perspective camera puts at the camera.
        Camera camera2D = Add<Camera>(camMenu);
        camera2D.orthographic = true;
        // tan 30° ≈ 0.577, so the half-height is about 5.77 units. That matches what a 60-degree
        // vertical view covers at 10 units, and button rows from y 5 down to about -2.2 fit inside
        // it.
        camera2D.orthographicSize = 10 * Mathf.Tan(30 * Mathf.Deg2Rad); // the same screen as before for the menu at z 0
        Add<CameraFilterPack_FX_Glitch1>(camMenu).enabled = false;
        Add<GlowEffect>(camMenu);

        // This runs first because Asteroids and Ship read gameCam and gameCam2, and in VR
        // MusicList finds CameraMenuVR.
        Cameras(vr);
        // The object tagged "Menu" must exist before World, Ship, Screens and Texts call FindMenu.
        // Its Button calls also take grid slots 0 to 18.
        BuildMenu(ui, camMenu, vr);
        // World sets skyRef and visualizerRef. Asteroids and BuildStory read skyRef, and Audio
        // reads visualizerRef.
        World(ui);
        Asteroids();
        // Ship finds GameCamera, GameCamera2, Colllider, TurbulanceScript and SpaceShip by name
        // and reparents them, so those objects must already exist.
        Ship(vr);
        MusicList(vr);
        Screens(ui, vr);
        Audio();
        BuildStory(ui);
        BuildScore(ui);
        BuildOption(ui);
        Services(ui);
        Texts(ui);
        // Runs last, so it fills only the fields that were still null after all explicit
        // assignments. Fields set above, such as matWall or _matSkyBox, keep their values.
        FillArt();
    }

    // --- the cameras: the menu's main camera and the game's camera(s) (InstanciateAsteroid.cam, cam2)
    static Camera gameCam, gameCam2, mainCam;

    static void Cameras(bool vr)
    {
        // The "MainCamera" tag is set here, and the camera sits 10 units back on z like the game
        // cameras.
        GameObject main = Obj("Main Camera", "MainCamera");
        main.transform.position = new Vector3(0, 0, -10);
        mainCam = Add<Camera>(main);
        CameraEffects(main);
        // Both game cameras are made in every mode. Outside VR only their parent changes later, to
        // Player.
        gameCam = GameCamera("GameCamera");
        gameCam2 = GameCamera("GameCamera2");
        // A non-VR build ends here with no CameraMenuVR rig, so Host.Gaze answers "nothing to gaze
        // at" and MusicList skips the VR scroll link.
        if (!vr) return;
        // The VR rig: the gaze cursor in front of the left eye camera.
        GameObject rig = Obj("CameraMenuVR");
        ControlModeVR control = Add<ControlModeVR>(rig);
        control.cams2D = Obj("Cams2D", "Untagged", rig);
        control.cams3D = Obj("Cams3D", "Untagged", rig);
        control.progressBarGoRotation = Obj("ProgressBarRotation", "Untagged", rig);
        control.progressBarGoScaling = Obj("ProgressBarScaling", "Untagged", rig);
        // The two eye cameras are children of cams3D, so moving the rig moves both together.
        control.cam3DL = Add<Camera>(Obj("Cam3DL", "Untagged", control.cams3D));
        control.cam3DR = Add<Camera>(Obj("Cam3DR", "Untagged", control.cams3D));
        // Host.Gaze shifts the rig by target minus cursor position. With the cursor at world (0,
        // 0, 10) and a target at (3, -10000, 0), the rig moves by (3, -10000, -10), and the cursor
        // lands on the target.
        control.Cursor = Obj("Cursor", "Untagged", control.cams3D).transform;
        control.Cursor.localPosition = new Vector3(0, 0, 10);
        control.multiple = 1;
    }

    /// <summary>
    /// Each game camera gets the shared set from CameraEffects plus three filters. Only the radial
    /// blur starts enabled; Edge and Glitch are added disabled.
    /// </summary>
    static Camera GameCamera(string name)
    {
        GameObject go = Obj(name);
        go.transform.position = new Vector3(0, 0, -10);
        Camera cam = Add<Camera>(go);
        CameraEffects(go);
        Add<CameraFilterPack_Blur_Radial_Fast>(go);
        Add<CameraFilterPack_Edge_Edge_filter>(go).enabled = false;
        Add<CameraFilterPack_FX_Glitch1>(go).enabled = false;
        return cam;
    }

    /// <summary>
    /// Shared by the main camera and both game cameras. Among the filters only
    /// BrightContrastSaturation starts enabled, and AnimationCamera is pointed at the transform of
    /// its own object.
    /// </summary>
    static void CameraEffects(GameObject go)
    {
        Add<Animator>(go);
        Add<CameraFilterPack_Edge_Neon>(go).enabled = false;
        Add<CameraFilterPack_Color_BrightContrastSaturation>(go);
        Add<CameraFilterPack_Drawing_Crosshatch>(go).enabled = false;
        Add<CameraFilterPack_Drawing_Manga4>(go).enabled = false;
        Add<CameraFilterPack_Drawing_Toon>(go).enabled = false;
        Add<AnimationCamera>(go).camTransform = go.transform;
    }

    // --- the menu and its buttons
    static void BuildMenu(GameObject ui, GameObject cam2D, bool vr)
    {
        // The "Menu" tag is what FindMenu and Host.Screen use to find this object. It is a root
        // object, not a child of Menu2D.
        GameObject go = Obj("Menu", "Menu");
        Menu menu = Add<Menu>(go);
        menu.VRmode = vr;
        menu.cam2D = cam2D;
        // Button takes grid slots in call order, so the order of these calls fixes the positions.
        // ButtonPlay gets slot 0 at MenuOrigin + (-8, 5, 0), ButtonScore slot 1 at (-6, 5, 0), and
        // ButtonOption slot 2 at (-4, 5, 0).
        menu.buttonMenuP = new[] { Button("ButtonPlay", ui), Button("ButtonScore", ui), Button("ButtonOption", ui) };
        menu.buttonMenuEnd = new[] { Button("ButtonRestart", ui), Button("ButtonMenu", ui), Button("ButtonContinue", ui) };
        menu.buttonExit = Button("ButtonExit", ui);
        menu.buttonBack = Button("ButtonBack", ui);
        menu.buttonAbtout = Button("ButtonAbout", ui);
        menu.buttonMp3 = Button("ButtonMp3", ui);
        menu.buttonResauxSociaux = Obj("ResauxSociaux", "Untagged", ui);
        // The social buttons still take grid slots 10 to 12. Button keeps their world position
        // when it parents them to ResauxSociaux.
        Button("ButtonFB", menu.buttonResauxSociaux);
        Button("ButtonTwitter", menu.buttonResauxSociaux);
        Button("ButtonGPlus", menu.buttonResauxSociaux);
        menu.buttonGoogleServices = Button("ButtonGoogleServices", ui);
        menu.buttonLearderboard = Button("ButtonLeaderboards", ui);
        menu.buttonAcheivement = Button("ButtonAcheivement", ui);
        menu.buttonVersionPro = Button("ButtonVersionPro", ui);
        menu.buttonVersionProInGame = Language(Text("VersionProInGame", ui), InitLanguage.TypeText.continueInVersionPro);
        menu.buttonVRModeIO = Obj("VRModeIO", "Untagged", ui);
        // Only one of the two names is built, depending on the mode, and either one takes slot 17.
        Button(vr ? "ButtonVRModeExit" : "ButtonVRMode", menu.buttonVRModeIO);
        menu.buttonPause = Button("ButtonPause", ui);
        menu.HelperScreenPad = Text("HelperScreenPad", ui);
        menu.separatorGame = Obj("SeparatorGame", "Untagged", ui);
        // Made at the root here. Ship later moves it under Player, keeping its world position.
        menu.ColliderPlayer = Obj("ColliderPlayer");
        menu.cursorDirection = Obj("CursorDirection", "Untagged", ui);
        menu.GoPadMesh = Text("PadMesh", ui);
        menu.backGroundMenu = Obj("BackGroundMenu", "Untagged", ui);
        menu.backGroundBlack = Obj("BackGroundBlack", "Untagged", ui);
        menu.backGroundBlackMenu = Obj("BackGroundBlackMenu", "Untagged", ui);
        menu.tutoSelectMusic = Language(Text("TutoSelectMusic", ui), InitLanguage.TypeText.tutoSelectMusic);
        menu.nameText = Mesh("NameText", ui);
        menu.textAbout = Obj("TextAbout", "Untagged", ui);
        menu.matFade = new Material();
        menu.spaceShip = Obj("SpaceShipMenu");
    }

    // --- the game world: ship, asteroids, walls, sky, effects
    static void World(GameObject ui)
    {
        GameObject particles = Obj("Particles");
        ParticleSetting setting = Add<ParticleSetting>(particles);
        // Two particle systems, each on its own child of Particles. FindMenu below requires
        // BuildMenu to have run.
        setting._myParticles = new[] { Add<ParticleSystem>(Obj("Particles1", "Untagged", particles)), Add<ParticleSystem>(Obj("Particles2", "Untagged", particles)) };
        setting.divParicle = 1;
        FindMenu().GoParticle = particles;

        GameObject ship = Obj("SpaceShip");
        GestionSpaceShip gestion = Add<GestionSpaceShip>(ship);
        gestion.spaceShips = new GameObject[3];
        // Three ship variants under one SpaceShip root. Each variant gets its own explosion
        // template under the hidden prefabs holder, so three templates share the name Explosion.
        for (int i = 0; i < 3; i++)
        {
            GameObject s = Obj("SpaceShip" + i, "Untagged", ship);
            gestion.spaceShips[i] = s;
            SpaceShipFunction f = Add<SpaceShipFunction>(s);
            f.fireL = Add<ParticleSystem>(Obj("FireL", "Untagged", s));
            f.fireR = Add<ParticleSystem>(Obj("FireR", "Untagged", s));
            f.mesh = Add<MeshRenderer>(s);
            f.explosion = Template("Explosion");
        }

        GameObject colllider = Obj("Colllider");
        ColliderGestion cg = Add<ColliderGestion>(colllider);
        cg.impactEffect = Add<ParticleSystem>(Obj("ImpactEffect", "Untagged", colllider));
        // In Unity a trigger reports contacts only when one of the two objects has a Rigidbody, so
        // the Rigidbody is added next to the trigger box.
        Add<BoxCollider>(colllider).isTrigger = true;
        Add<Rigidbody>(colllider);

        GameObject turbulance = Obj("TurbulanceScript");
        Add<Turbulance>(turbulance)._animator = Add<Animator>(turbulance);
        // The near-miss zone, wider than the ship's own collider.
        BoxCollider nearMiss = Add<BoxCollider>(turbulance);
        nearMiss.isTrigger = true;
        nearMiss.size = new Vector3(4, 4, 1);
        // Four side children, each with its own TurbulanceSolo and a default-sized trigger box,
        // separate from the 4 × 4 × 1 zone on the parent.
        foreach (string side in new[] { "colliderR", "colliderL", "colliderD", "colliderU" })
        {
            GameObject c = Obj(side, "Untagged", turbulance);
            Add<TurbulanceSolo>(c);
            Add<BoxCollider>(c).isTrigger = true;
        }

        GameObject missed = Obj("MissedImpactFX", "MissedImpactFX");
        MissedImpactFX fx = Add<MissedImpactFX>(missed);
        fx.missedImpactFx = new GameObject[4];
        // The array and the loop both use 4, so every slot holds a child with a renderer.
        for (int i = 0; i < 4; i++) { fx.missedImpactFx[i] = Obj("Missed" + i, "Untagged", missed); Add<MeshRenderer>(fx.missedImpactFx[i]); }
        fx.timeFx = 0.5f;

        GameObject pitch = Obj("PitchSuperSpeed", "PitchSuperSpeed");
        Add<AudioSource>(pitch);
        PitchSuperSpeed ps = Add<PitchSuperSpeed>(pitch);
        ps.diviserPan = 10;
        ps.volumeMax = 1;

        GameObject materials = Obj("ChangeMaterial", "ChangeMaterial");
        ChangeMaterial cm = Add<ChangeMaterial>(materials);
        cm.dividid = 1;
        // The lights are root objects of their own. ChangeMaterial holds them only through these
        // fields.
        cm.directionalLight = Add<Light>(Obj("DirectionalLight"));
        cm.DancingLight = Add<Light>(Obj("DancingLight"));

        GameObject wall = Obj("Wall", "Wall");
        Wall w = Add<Wall>(wall);
        w.speedWall_forward = 10;
        w.speedWall_RightLeft = 10;

        GameObject destroyer = Obj("Destroyer");
        destroyer.transform.position = new Vector3(0, 0, -300);
        Add<Destroyer>(destroyer);
        BoxCollider dc = Add<BoxCollider>(destroyer);
        dc.isTrigger = true;
        // Centred at z -300, the box spans z -400 to -200 and 100000 units in x and y, so it
        // covers the whole width of the play space behind the camera.
        dc.size = new Vector3(100000, 100000, 200);
        Add<Rigidbody>(destroyer);

        GameObject skyRoot = Obj("SkyStage");
        // SKY is a child of SkyStage because Asteroids later uses skyRef.transform.parent as the
        // parent for the sky walls.
        GameObject sky = Obj("SKY", "Untagged", skyRoot);
        Add<MeshRenderer>(sky);
        Clouds clouds = Add<Clouds>(sky);
        clouds.speedCloud_forward = 10;
        clouds.speedCloud_RightLeft = 10;
        clouds.TrStart = Obj("TrStart", "Untagged", sky).transform;
        clouds.TrEnd = Obj("TrEnd", "Untagged", sky).transform;
        clouds.pointInstance = Obj("PointInstance", "Untagged", sky).transform;
        clouds.ParentTransform = sky.transform;
        SkyboxManager skybox = Add<SkyboxManager>(sky);
        // Three materials and three brightness values. The two arrays have matching lengths, one
        // entry per material.
        skybox._matSkyBox = new[] { new Material(), new Material(), new Material() };
        skybox._matSkyBoxBrightnessInit = new float[] { 1, 1, 1 };
        skybox.planet = Obj("Planet", "Untagged", sky).transform;
        skybox.planet2 = Obj("Planet2", "Untagged", sky).transform;
        skyRef = sky;

        GameObject thunder = Obj("SoundThunder");
        Add<AudioSource>(thunder);
        Add<ThunderSound>(thunder);

        foreach (string name in new[] { "DisplaySlower", "DisplayShield" })
        {
            GameObject d = Text(name, ui);
            Add<MeshRenderer>(d);
            // The booster type is chosen by name: DisplaySlower gets slower, and the other name
            // gets shield.
            Add<DisplayBooster>(d)._typeBooster = name == "DisplaySlower" ? DisplayBooster.TypeBooster.slower : DisplayBooster.TypeBooster.shield;
        }
        Obj("SCALE", "Untagged", ui);

        GameObject visualizer = Obj("Visualizer1");
        VisualizerScript vs = Add<VisualizerScript>(visualizer);
        vs.sensibility = 1;
        // The value 4 matches the four Bar children created on the next line.
        vs.visualizerSimples = 4;
        for (int i = 0; i < 4; i++) Add<VisualizerObject>(Obj("Bar" + i, "Untagged", visualizer));
        // Audio reads this reference to give the visualizer the music's AudioSource.
        visualizerRef = vs;
    }

    // --- the asteroid spawner, its container and prefabs, the sky stage's side walls
    static void Asteroids()
    {
        // The spawner's cam fields come from Cameras, so this must run after it.
        GameObject go = Obj("Instantiate", "Instantiate");
        InstanciateAsteroid instance = Add<InstanciateAsteroid>(go);
        Add<InstanceAsteoroidOther>(go);
        instance.cam = gameCam;
        instance.cam2 = gameCam2;
        instance.Wall = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            instance.Wall[i] = Obj("TunnelWall" + i);
            Add<MeshRenderer>(instance.Wall[i]);
            Add<PlanarRealtimeReflection>(instance.Wall[i]);
        }
        instance.matWall = new[] { new Material(), new Material() };
        // With a null parent, Lateral makes these root objects. Each has a renderer and a renderer
        // child.
        instance.asteroidLateral = new[] { Lateral("AsteroidLateral0", null), Lateral("AsteroidLateral1", null) };
        // The sky walls are parented to SkyStage, the parent of skyRef, so World must have run.
        instance.asteroidL = new[] { Lateral("SkyWall0", skyRef.transform.parent.gameObject), Lateral("SkyWall1", skyRef.transform.parent.gameObject) };
        // Their place lining the track beside the ship: Story puts them far off at z 10000 and LateralV2 brings them back here.
        foreach (GameObject wall in instance.asteroidL) { wall.transform.position = Vector3.zero; wall.SetActive(false); }
        instance.particle = Add<ParticleSystem>(Obj("InstanceParticle", "Untagged", go));
        instance.instancePosZ = 5000;

        // All asteroid and power-up templates are separate prefabs. The spawner receives the
        // 130-scaled container through containAsteroid.
        GameObject container = Template("containAsteroid");
        container.transform.localScale = new Vector3(130, 130, 130);
        Add<ContainAsteroid>(container).MovingNoScaleing = true;
        Add<Rigidbody>(container);
        instance.containAsteroid = container;
        // Only the vertical kinds get the nine hidden sub-forms and the hidden surprise form. The
        // flat, oblique, round and cube kinds are built without them.
        instance.asteroidVertical = AsteroidTemplate("AsteroidVertical", true);
        instance.asteroidOtherVertical = new[] { AsteroidTemplate("AsteroidOtherVertical0", true), AsteroidTemplate("AsteroidOtherVertical1", true), AsteroidTemplate("AsteroidOtherVertical2", true) };
        instance.asteroidHorizontal = AsteroidTemplate("AsteroidHorizontal", false);
        instance.asteroidOblique = AsteroidTemplate("AsteroidOblique", false);
        instance.asteroidRond = AsteroidTemplate("AsteroidRond", false);
        instance.asteroidCube = AsteroidTemplate("AsteroidCube", false);
        // Each power-up is tagged with its own name, so "AsteroidSlower", "AsteroidShield" and
        // "AsteroidDestroyer" are also tags.
        instance.asteroidSlower = PowerUp<AsteroidSlower>("AsteroidSlower");
        instance.asteroidShield = PowerUp<AsteroidShield>("AsteroidShield");
        instance.asteroidDestroyer = PowerUp<AsteroidDestroyer>("AsteroidDestroyer");

        Add<LateralV2>(Obj("LateralV2", "LateralV2")).distanceGetOut = 15000;
        LateralV3 v3 = Add<LateralV3>(Obj("LateralV3", "LateralV3"));
        v3.asteroidLateralV3 = Template("AsteroidLateralV3");
        // The template carries the tag, so every copy made from it has the tag too.
        v3.asteroidLateralV3.tag = "AsteroidLateralV3";
        Add<BoxCollider>(v3.asteroidLateralV3).isTrigger = true;
        v3.timeInstance = 0.5f;
        v3.distanceX = 300;
        GameObject lightning = Template("Lightning");
        Add<Lightning>(lightning);
        // The lightning template is handed to the Clouds component on SKY, found through skyRef.
        skyRef.GetComponent<Clouds>().PrefabLightning = lightning;
    }

    // --- the ship and its lives
    static void Ship(bool vr)
    {
        // The ship's colliders and the game cameras follow the Player object.
        GameObject go = Obj("Player", "Player");
        // The "Player" tag and name identify the root that the ship parts follow.
        Player player = Add<Player>(go);
        // Asteroids are 20 to 100 units wide, spread over a gap of more than 1000, and bars bob 65 units up and down.
        player.speed = 100;
        player.limitY = 100;
        // transCam carries the drawing filters: the game camera, or in VR the rig whose ControlCamsVR names both eye cameras.
        player.transCam = gameCam.transform;
        if (vr)
        {
            // In VR the two game cameras become eye views under CameraRig. TL is the left eye and
            // TR the right.
            GameObject rig = Obj("CameraRig", "Untagged", go);
            ControlCamsVR eyes = Add<ControlCamsVR>(rig);
            eyes.TL = gameCam.transform;
            eyes.TR = gameCam2.transform;
            player.transCam = rig.transform;
        }
        foreach (string name in new[] { "GameCamera", "GameCamera2", "Colllider", "TurbulanceScript", "SpaceShip" })
            GameObject.Find(name).transform.SetParent(vr && name.StartsWith("Game") ? player.transCam : go.transform, true);
        FindMenu().ColliderPlayer.transform.SetParent(go.transform, true);

        GameObject health = Obj("Health", "Health");
        ProgressBarLife life = Add<ProgressBarLife>(health);
        life.progressBarGO = Obj("ProgressBar", "Untagged", health);
        life.bar = Obj("Bar", "Untagged", life.progressBarGO).transform;
        // The bar starts hidden. LifeAfterDeath on the same object is what Host.Screen reads for
        // the lives line.
        life.progressBarGO.SetActive(false);
        Add<LifeAfterDeath>(health);
    }

    // --- the music list, in front of its own camera, and the daily songs' list
    static void MusicList(bool vr)
    {
        GameObject root = Obj("PlayListMusic");
        // Far from both the game world and the menu, so only the playlist's own camera shows it.
        root.transform.position = ListOrigin;
        PlaylistMusic list = Add<PlaylistMusic>(root);
        list.camPlaylist = Obj("CameraPlaylist", "Untagged", root);
        list.camPlaylist.transform.localPosition = new Vector3(0, 0, -10);
        Add<Camera>(list.camPlaylist);
        // The camera and the list container start inactive, so the list is not drawn until
        // something activates them.
        list.camPlaylist.SetActive(false);
        list.containt = Obj("Containt", "Untagged", root);
        list.containt.transform.localPosition = new Vector3(0, 5, 0);
        list.containt.SetActive(false);
        // The scrollbar is found by name under Menu2D and sits at world (8.5, -9998, 0), in the
        // menu plane seen by CameraMenu2D.
        GameObject bar = Obj("scrollbar", "Untagged", GameObject.Find("Menu2D"));
        bar.transform.localPosition = new Vector3(8.5f, 2, 0);
        Add<BoxCollider>(bar).size = new Vector3(0.5f, 0.5f, 0.2f);
        list.scrollBar = Add<ScrollBar>(bar);
        // In VR the head's pitch scrolls the list.
        if (vr) list.scrollBar.Cam3DVR = GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().cams3D.transform;

        list.prefabItemMusic = Template("ItemMusic");
        list.prefabItemMusic.tag = "ItemMusic";
        Add<TextMesh>(list.prefabItemMusic);
        // The item's trigger area is 8 wide and 0.45 high, so clicks land along a whole row of the
        // list.
        Add<BoxCollider>(list.prefabItemMusic).size = new Vector3(8, 0.45f, 0.2f);
        ItemMusicMP3 item = Add<ItemMusicMP3>(list.prefabItemMusic);
        item.iconNewSong = Obj("IconNew", "Untagged", list.prefabItemMusic);
        item.iconLock = Obj("IconLock", "Untagged", list.prefabItemMusic);
        item.iconLock.SetActive(false);
        list.prefabTextMusic = Template("TextMusic");
        Add<TextMesh>(list.prefabTextMusic);
        // This second ButtonBack is a template and takes no grid slot. Host.Find tells it apart
        // from the menu's ButtonBack through its parent's name.
        list.prefabButtonBack = Template("ButtonBack");
        list.prefabButtonBack.tag = "Button";
        Add<TextMesh>(list.prefabButtonBack).text = "BACK";
        Add<BoxCollider>(list.prefabButtonBack).size = new Vector3(8, 0.45f, 0.2f);

        Add<FTPClient>(Obj("FTPClient"));
    }

    // --- the screens that Menu opens: the name keyboard, the rate dialog, the about texts, the scene switch
    static void Screens(GameObject ui, bool vr)
    {
        Menu menu = FindMenu();
        menu.keyBoard = Obj("KeyBoard", "KeyBoard", ui);
        Add<Keyboard>(menu.keyBoard);
        // These 28 keys follow the 19 menu buttons, so they take slots 19 to 46. KeyA lands at
        // MenuOrigin + (-6, 2.6, 0), KeyZ at (8, 0.2, 0), KeyDelete at (-8, -1, 0) and KeyValidate
        // at (-6, -1, 0).
        foreach (char c in "ABCDEFGHIJKLMNOPQRSTUVWXYZ") Button("Key" + c, menu.keyBoard);
        Button("KeyDelete", menu.keyBoard);
        Button("KeyValidate", menu.keyBoard);

        GameObject rate = Obj("RateDialogPopUp", "Untagged", ui);
        Add<RatingApp>(rate).rateText = Mesh("RateText", rate);
        // InitLanguage goes on the dialog object itself, while RatingApp's text is the child
        // RateText.
        Language(rate, InitLanguage.TypeText.RatingApp);
        // textAbout was made in BuildMenu. Texts later fills it with one child per about state.
        Add<GestionAbout>(menu.textAbout);
        Add<LoadingLevelGame>(Obj("LoadingLevel"));
        Add<PluginAndroidEric>(Obj("PluginAndroid"));
    }

    static GameObject Lateral(string name, GameObject parent)
    {
        // The root and a child named with the suffix "Child" each get a MeshRenderer.
        GameObject go = Obj(name, "Untagged", parent);
        Add<MeshRenderer>(go);
        Add<MeshRenderer>(Obj(name + "Child", "Untagged", go));
        return go;
    }

    // An asteroid: the root with Asteroid, and one child that is both its mesh and its trigger collider, tagged "Asteroid".
    static GameObject AsteroidTemplate(string name, bool subForms)
    {
        GameObject root = Template(name);
        Asteroid asteroid = Add<Asteroid>(root);
        GameObject rock = Obj("Rock", "Asteroid", root);
        Add<MeshRenderer>(rock);
        BoxCollider box = Add<BoxCollider>(rock);
        box.isTrigger = true;
        // The rock's trigger starts disabled, and copies inherit that state.
        box.enabled = false;
        // ReturnDestroyed gets the template's root, so the copies' components point at their own
        // root.
        Add<ReturnDestroyed>(rock).haveToBeDestroyed = root;
        asteroid._transChild = rock.transform;
        asteroid._collider = rock;
        if (!subForms) return root;
        asteroid.subForms = new GameObject[9];
        // Nine sub-forms plus one surprise form, all hidden, as direct children of the root.
        for (int i = 0; i < 9; i++) { asteroid.subForms[i] = Obj("SubForm" + i, "Untagged", root); asteroid.subForms[i].SetActive(false); }
        asteroid.subFormsSuprise = Obj("SubFormSurprise", "Untagged", root);
        asteroid.subFormsSuprise.SetActive(false);
        return root;
    }

    static GameObject PowerUp<T>(string name) where T : Component
    {
        GameObject go = Template(name);
        go.tag = name;
        // A pick-up keeps its own size in the 130-scaled container: 40 units, on the asteroids' scale.
        go.transform.localScale = new Vector3(40, 40, 40);
        Add<T>(go);
        Add<BoxCollider>(go).isTrigger = true;
        return go;
    }

    static GameObject skyRef;
    static VisualizerScript visualizerRef;

    // --- music and sound
    static void Audio()
    {
        GameObject musicGo = Obj("Music", "Music");
        AudioSource source = Add<AudioSource>(musicGo);
        Add<AudioHighPassFilter>(musicGo).enabled = false;
        Music music = Add<Music>(musicGo);
        // Three tones at 220, 330 and 440 Hz. The name and artist arrays below have the same three
        // entries in the same order.
        music.sound = new[] { Song("Song0", 220), Song("Song1", 330), Song("Song2", 440) };
        music.nameSongDevice = new[] { "Song0", "Song1", "Song2" };
        music.artistSongDevice = new[] { "Artist0", "Artist1", "Artist2" };
        music.visualizer = Obj("MusicVisualizer").transform;
        // The visualizer and the music share one AudioSource.
        visualizerRef.audioSource = source;

        GameObject dl = Obj("DownloadMusic");
        DowloadLocalMusic dlm = Add<DowloadLocalMusic>(dl);
        dlm.audios = source;
        dlm.sampleBySecond = 61;
        // With a null parent the download text is a root object, outside Menu2D.
        dlm.GoDownloadText = Text("DownloadText", null);
        GameObject bar = Obj("DownloadBar");
        dlm.GoDownloadProgress = Obj("DownloadProgress", "Untagged", bar);
        dlm.buttonBackDownloading = Obj("ButtonBackDownloading");

        GameObject soundGo = Obj("Sound", "Sound");
        Add<AudioSource>(soundGo);
        Sound sound = Add<Sound>(soundGo);
        // The four extra sources are on their own root objects. The Sound object's own AudioSource
        // is separate from them.
        sound._audioSourceLateral = Add<AudioSource>(Obj("SourceLateral"));
        sound._audioSourcePitchSuperSpeed = Add<AudioSource>(Obj("SourcePitchSuperSpeed"));
        sound._audioSourceAvoidObstacle = Add<AudioSource>(Obj("SourceAvoidObstacle"));
        sound._audioiSourceThunder = Add<AudioSource>(Obj("SourceThunder"));
    }

    // A bundled song: a plain tone with a beat, long enough for the beat curve (the real songs are art).
    static AudioClip Song(string name, float hz)
    {
        const int rate = 8000, seconds = 30;
        // 8000 frames a second for 30 seconds gives 240000 stereo frames. The data array below
        // holds 480000 interleaved floats.
        AudioClip clip = AudioClip.Create(name, rate * seconds, 2, rate, false);
        float[] data = new float[rate * seconds * 2];
        for (int i = 0; i < rate * seconds; i++)
        {
            // 8000 / 2 = 4000 frames make half a second, and the first 8000 / 10 = 800 frames of
            // each are loud. At i = 799 the gain is 1, and at i = 800 it is 0.2, which gives two
            // beats a second.
            float beat = (i % (rate / 2)) < rate / 10 ? 1f : 0.2f;
            // Both channels get the same sample, and the peak amplitude is 0.5.
            data[2 * i] = data[2 * i + 1] = beat * 0.5f * Mathf.Sin(2 * Mathf.PI * hz * i / rate);
        }
        clip.SetData(data, 0);
        return clip;
    }

    // --- the level flow
    static void BuildStory(GameObject ui)
    {
        // Host.Screen finds this object by the name "Story" to print the level.
        GameObject go = Obj("Story", "Story");
        Story story = Add<Story>(go);
        Combo combo = Add<Combo>(go);
        combo.goInstanceHitCombo = PopUp("HitCombo", false);
        // Combo's pop-ups are untagged. Only Score's AddScore pop-up gets the "GoAddScore" tag.
        combo.goInstanceSuperCombo = PopUp("SuperCombo", false);

        GameObject tutos = Obj("Tutos", "Untagged", ui);
        story.pcTutoUD = Tuto("TutoUD", tutos);
        story.pcTutoRL = Tuto("TutoRL", tutos);
        story.pcTutoRLUD = Tuto("TutoRLUD", tutos);
        GameObject level = Text("DisplayNumberLevel", ui);
        Add<MeshRenderer>(level);
        ShowLevelNumber show = Add<ShowLevelNumber>(level);
        show.BackGroundBlackTextLevel = Obj("BackGroundBlackTextLevel", "Untagged", ui);
        Add<MeshRenderer>(show.BackGroundBlackTextLevel);
        show.LifeMessage = Text("LifeMessage", ui);
        Add<MeshRenderer>(show.LifeMessage);
        story.displayNumberLevel = level;
        // Uses the SKY object built in World.
        story._sky = skyRef;
        // In Story's order: left/right, up/down, both, slower, destroyer, shield.
        InitLanguage.TypeText[] tutoTexts = { InitLanguage.TypeText.tutoRotX, InitLanguage.TypeText.tutoRotY, InitLanguage.TypeText.tutoRotXY,
            InitLanguage.TypeText.tutoSlower, InitLanguage.TypeText.tutoDestroyer, InitLanguage.TypeText.tutoShield };
        story.ShowTextTuto = new GameObject[6];
        // Each tutorial text carries the InitLanguage type at the same index in tutoTexts and
        // starts hidden.
        for (int i = 0; i < 6; i++) { story.ShowTextTuto[i] = Language(Text("TextTuto" + i, ui), tutoTexts[i]); story.ShowTextTuto[i].SetActive(false); }
        story.multipleForSuperSpeed = 1;
        story.timetoEnableCol = 1000;
    }

    static GameObject Tuto(string name, GameObject parent)
    {
        GameObject go = Obj(name, "Untagged", parent);
        // RotationTutoIMG sits on the parent, and the renderer is on the child named with the
        // suffix "Image".
        Add<RotationTutoIMG>(go);
        Add<MeshRenderer>(Obj(name + "Image", "Untagged", go));
        return go;
    }

    // A pop-up prefab: TextMesh, MoveItemScreenByCollider and a renderer whose colour fades.
    static GameObject PopUp(string name, bool tagged)
    {
        GameObject go = Template(name);
        // The tag is set only when tagged is true.
        if (tagged) go.tag = "GoAddScore";
        Add<TextMesh>(go);
        Add<MeshRenderer>(go);
        Add<MoveItemScreenByCollider>(go);
        return go;
    }

    // --- scores and options
    static void BuildScore(GameObject ui)
    {
        // The "Score" tag is what Host.Screen uses to read scoreCurrent.
        GameObject go = Obj("Score", "Score");
        Score score = Add<Score>(go);
        score.scoreCurrentText = Mesh("ScoreCurrent", ui);
        score.scoreFinalText = Mesh("ScoreFinal", ui);
        score.maxCombosText = Mesh("MaxCombos", ui);
        score.maxLevelText = Mesh("MaxLevel", ui);
        score.bestScoreText = Obj("BestScores", "Untagged", ui);
        score.goBestScoreText = new GameObject[10];
        // Ten best-score lines, all hidden at start.
        for (int i = 0; i < 10; i++) { score.goBestScoreText[i] = Text("BestScore" + i, ui); score.goBestScoreText[i].SetActive(false); }
        score.goInstanceAddScore = PopUp("AddScore", true);
    }

    static void BuildOption(GameObject ui)
    {
        GameObject go = Obj("Option", "Option");
        Option option = Add<Option>(go);
        option.buttonOption = Obj("OptionPanel", "Untagged", ui);
        GameObject panel = option.buttonOption;
        // These nine buttons come after the keyboard and take slots 47 to 55. ButtonMusic is at
        // MenuOrigin + (-4, -1, 0) and ButtonScreenFilter at (-6, -2.2, 0), inside the 5.77
        // half-height.
        option.buttonMusic = Button("ButtonMusic", panel);
        option.buttonSound = Button("ButtonSound", panel);
        option.buttonInverseY = Button("ButtonInverseAxeY", panel);
        option.buttonDifficulty = Button("ButtonDifficulty", panel);
        option.buttonSensibility = Button("ButtonSensibility", panel);
        option.buttonModeGamePlay = Button("ButtonModeGamePlay", panel);
        option.buttonHelperScreenPad = Button("ButtonHelperScreenPad", panel);
        option.buttonViewScreenType = Button("ButtonViewScreenType", panel);
        option.buttonScreenFilter = Button("ButtonScreenFilter", panel);
        GameObject newItem = Text("NewButtonScreenFilter", panel);
        Add<MeshRenderer>(newItem);
        Add<NewItem>(newItem);
        option.spaceShips = new[] { Obj("OptionShip0", "Untagged", panel), Obj("OptionShip1", "Untagged", panel), Obj("OptionShip2", "Untagged", panel) };
        option.unLoockedSpacShip = 2;
    }

    // --- services: analytics, ads, the action log
    static void Services(GameObject ui)
    {
        Add<MelnoVia>(Obj("MelnoVia", "MelnoVia"));
        Add<GoogleServices>(Obj("GoogleServices"));
        Add<Analytics>(Obj("Analytics"));
        GameObject admob = Obj("Admob");
        Add<AdmobPlugin>(admob);
        Add<Admob>(admob);
        Add<TimeGestion>(Obj("TimeGestion"));
        Add<ManagerBrightContrastSaturation>(Obj("ManagerBrightContrastSaturation"));
    }

    static void Texts(GameObject ui)
    {
        GameObject tips = Text("Tips", ui);
        Add<InitTips>(tips).tipsOtherLang = Mesh("TipsOtherLang", ui);
        GameObject about = FindMenu().textAbout;
        // One About child per StateAbout value, named from the value's name. Enum.GetValues lists
        // them in order of their underlying values.
        foreach (InitTextAbout.StateAbout state in Enum.GetValues(typeof(InitTextAbout.StateAbout)))
            Add<InitTextAbout>(Text("About" + state, about))._stateAbout = state;
    }

    /// <summary>
    /// Throws when no object has the "Menu" tag, so callers must run after BuildMenu.
    /// </summary>
    static Menu FindMenu() { return GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>(); }

    // --- building blocks
    public static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        // SetParent with false keeps local values, so a new object lands on its parent's position.
        // A child of Menu2D sits at (0, -10000, 0) in world space.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    // A prefab: an active template under an inactive holder, out of the running scene; Instantiate's copies are active.
    static GameObject Template(string name)
    {
        // Templates are children of the inactive prefabs holder from the current Build. Calling
        // this before Build has set prefabs would leave the template at the root.
        return Obj(name, "Untagged", prefabs);
    }

    // A text that InitLanguage writes in the device language.
    static GameObject Language(GameObject go, InitLanguage.TypeText type)
    {
        // Returns the object it was given, so it can wrap Text calls inline.
        Add<InitLanguage>(go).typeText = type;
        return go;
    }

    /// <summary>
    /// Builds the same object as Text and returns its TextMesh.
    /// </summary>
    static TextMesh Mesh(string name, GameObject parent) { return Text(name, parent).GetComponent<TextMesh>(); }

    static GameObject Text(string name, GameObject parent)
    {
        GameObject go = Obj(name, "Untagged", parent);
        Add<TextMesh>(go);
        return go;
    }

    // A button: a TextMesh showing its name and a collider, in its own slot of the menu's grid (9 columns) in front of CameraMenu2D.
    static GameObject Button(string name, GameObject parent)
    {
        GameObject go = Obj(name, "Button");
        // Column is slot mod 9 and row is slot div 9. Slot 0 is at offset (-8, 5), slot 8 at (8,
        // 5) and slot 9 at (-8, 3.8). Cells are 2 wide and 1.2 high.
        go.transform.position = MenuOrigin + new Vector3(-8 + 2 * (slot % 9), 5 - 1.2f * (slot / 9), 0);
        slot++;
        // Parenting happens after positioning, with world position kept, so the grid cell holds
        // under any parent.
        if (parent != null) go.transform.SetParent(parent.transform, true);
        Add<TextMesh>(go).text = name;
        Add<MeshRenderer>(go);
        // The 1.6 by 0.9 box fits inside a 2 by 1.2 cell, so neighbouring buttons' colliders never
        // overlap, and Host.Press's ray hits one button.
        Add<BoxCollider>(go).size = new Vector3(1.6f, 0.9f, 0.2f);
        return go;
    }

    // Blank art: plain materials, textures and shaders, silent clips and one colour, wherever a script's field is still empty.
    static void FillArt()
    {
        // Walks a copied list of AllObjects and each MonoBehaviour on them.
        foreach (GameObject go in new System.Collections.Generic.List<GameObject>(EngineLoop.AllObjects))
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
                for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        if (f.GetValue(m) == null || (f.FieldType == typeof(Color[]) && ((Color[])f.GetValue(m)).Length == 0))
                        {
                            object blank = Blank(f.FieldType, f.Name);
                            if (blank != null) f.SetValue(m, blank);
                        }
    }

    static object Blank(Type type, string name)
    {
        // Matching is by exact type. A field typed Texture2D or a subclass of Material gets no
        // blank.
        if (type == typeof(Material)) return new Material { name = name };
        if (type == typeof(Texture)) return new Texture2D(1, 1);
        // The field's name is used as the shader name. When no shader has that name the result is
        // null, and FillArt leaves the field empty.
        if (type == typeof(Shader)) return Shader.Find(name);
        // 8000 frames at 8000 Hz in two channels makes a one-second clip with no data written.
        if (type == typeof(AudioClip)) return AudioClip.Create(name, 8000, 2, 8000, false);
        // Arrays of GameObject or Transform are skipped because their entries stand for scene
        // objects.
        if (type.IsArray && type.GetElementType() != typeof(GameObject) && type.GetElementType() != typeof(Transform))
        {
            Array array = Array.CreateInstance(type.GetElementType(), 1);
            // Colour arrays get a single white entry. Other element types recurse, so a Material
            // array field named mats becomes one Material named mats.
            object element = type.GetElementType() == typeof(Color) ? (object)Color.white : Blank(type.GetElementType(), name);
            // If the element type has no blank, the whole array stays null rather than holding a
            // null entry.
            if (element == null) return null;
            array.SetValue(element, 0);
            return array;
        }
        return null;
    }
}
