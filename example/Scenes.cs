/*
 * Builds each scene's objects in code when the engine asks for a build index. Engine.Start hands
 * Build to SceneManager, and every load destroys all objects before calling it with the new index.
 * Small helpers make named objects at world positions, scaled boxes with colliders, bare UI
 * components and inactive screens. The scene methods then wire scripts together by assigning the
 * fields they read, so one AudioSource, screen, bullet or material object is shared wherever two
 * scripts need it. Level lays its pieces out along +z on a single ground box.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with only the objects that the scripts need and their fields set as
/// the inspector would: 0 main menu, 1 level with the tutorial, 2 Rigidbody player.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// SceneManager.Load calls this after every object of the old scene is gone. An unknown index
    /// only prints a line and leaves the scene empty.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            MainMenu();
        }
        else if (index == 1)
        {
            Level();
        }
        else if (index == 2)
        {
            RigidbodyLevel();
        }
        else
        {
            System.Console.WriteLine("no scene " + index);
        }
    }

    /// <summary>
    /// Position is set in world space, so a child's x, y, z are world coordinates, not offsets from
    /// its parent.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    // A box of the given size at x, y, z: solid, or a trigger.
    static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, bool trigger)
    {
        GameObject made = Make(name, x, y, z);
        // The size is carried by the scale, so a unit box collider ends up width by height by
        // depth, centred on x, y, z.
        made.transform.localScale = new Vector3(width, height, depth);
        made.AddComponent<BoxCollider>().isTrigger = trigger;
        return made;
    }

    /// <summary>
    /// Makes a lone component on a fresh object with no parent, enough for a script that only
    /// writes to it.
    /// </summary>
    static T Ui<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Screen(string name)
    {
        GameObject screen = new GameObject(name);
        // Starts inactive, so Engine.Frame and Engine.Send skip it until something activates it.
        screen.SetActive(false);
        return screen;
    }

    static void MainMenu()
    {
        // One object carries all four menu scripts, so a single "send Menu METHOD" reaches
        // whichever of them defines the method.
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<SCR_UnPauseMainMenu>();
        menu.AddComponent<SCR_LoadSceneOnClick>();
        menu.AddComponent<SCR_NextLevel>();
        menu.AddComponent<SCR_ExitGame>();
        GameObject logo = Make("Logo", 0, 0, 0);
        logo.AddComponent<Renderer>();
        logo.AddComponent<SCR_ScrollTex>();
        GameObject camera = Make("Main Camera", 0, 1, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SCR_CameraRotation>().target = logo;
    }

    /// <summary>
    /// Both levels share this wiring. In Level the same game-over screen object is also handed to
    /// SCR_GameOver.
    /// </summary>
    static void Battery(SCR_Battery battery)
    {
        battery.energyBar = Ui<Image>("EnergyBar");
        battery.lowEnergyBackGround = Ui<Image>("LowEnergy");
        battery.greenMark = Ui<Image>("GreenMark");
        battery.timer = Ui<Text>("EnergyText");
        battery.gameOverScrene = Screen("GameOverScreen");
    }

    static GameObject Player()
    {
        GameObject player = Make("Player", 0, 1, 0);
        player.tag = "Player";
        // A scale of (1, 2, 1) at y 1 makes the player 2 tall, with its feet at y 0, the top of
        // each ground box.
        player.transform.localScale = new Vector3(1, 2, 1);
        return player;
    }

    static void Level()
    {
        GameObject pauseMenu = new GameObject("PauseMenu");
        GameObject finishScreen = Screen("FinishScreen");

        GameObject player = Player();
        player.AddComponent<CharacterController>();
        PlayerMove move = player.AddComponent<PlayerMove>();
        // The movement, look and dash scripts start disabled. Engine.Frame still calls Awake on
        // them but holds back Start and Update until something enables them.
        move.enabled = false;
        move.speed = 6;
        move.sprintSpeed = 10;
        move.jumpMultiplier = 18;
        // Falls linearly from 1 at time 0 to 0 at time 1; at time 0.5 it gives 0.5.
        move.jumpFallOff = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
        SCR_Battery battery = player.AddComponent<SCR_Battery>();
        Battery(battery);
        player.AddComponent<SCR_ChangeWorld>();
        // The camera is a child of the player, 1.8 above the ground and 0.8 above the player's
        // centre.
        GameObject camera = Make("Main Camera", 0, 1.8f, 0, player.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        PlayerLook look = camera.AddComponent<PlayerLook>();
        look.enabled = false;
        look.pauseMenu = pauseMenu;
        look.finishScreen = finishScreen;
        look.mouseSensitivity = 2;
        look.playerBody = player.transform;
        SCR_Dash dash = player.AddComponent<SCR_Dash>();
        dash.enabled = false;
        dash.distance = 20;
        dash.maxCooldown = 1;
        dash.timeToApplyForce = 0.2f;
        dash.playerCamera = camera;
        dash.dashImage = Ui<Image>("DashImage");
        dash.dashCenter = Ui<Image>("DashCenter");
        player.AddComponent<SCR_GameOver>().gameOverScreen = battery.gameOverScrene;
        player.AddComponent<SCR_ParticleAttractor>();
        player.AddComponent<PlayerOnPlatform>().raycastDistance = 1.1f;

        GameObject manager = new GameObject("GameManager");
        SCR_PauseMenu pause = manager.AddComponent<SCR_PauseMenu>();
        pause.pauseMenu = pauseMenu;
        pause.finishScreen = finishScreen;
        manager.AddComponent<SCR_OnLoadScene>().finishScreen = finishScreen;

        // The ground's top is at y 0 and it spans x -20..20 and z -15..95, so everything up to the
        // finish at z 80 stands on it.
        Box("Ground", 0, -0.5f, 40, 40, 1, 110, false).tag = "Ground";
        // The death floor lies ten units under the ground and is far wider: 200 by 300, with its
        // top at y -10.
        Box("DeathFloor", 0, -10.5f, 40, 200, 1, 300, false).layer = 10;
        Box("StartZone", 0, 1, 0, 4, 4, 4, true).AddComponent<SCR_Start>();

        // The tutorial's voice lines, in the order the player meets them along +z.
        GameObject intro = Box("TutoIntro", 0, 1, 0, 2, 2, 2, true);
        // The intro trigger shares the origin with the player and StartZone, so the player starts
        // inside both. The later steps are thin triggers, 6 wide, across the path at z 5, 8, 11,
        // 14 and 17.
        SCR_Tuto_Intro tutoIntro = intro.AddComponent<SCR_Tuto_Intro>();
        tutoIntro.intro = intro.AddComponent<AudioSource>();
        tutoIntro.deplacement = intro.AddComponent<AudioSource>();
        SCR_Tuto_Camera tutoCamera = Box("TutoCamera", 0, 1, 5, 6, 4, 1, true).AddComponent<SCR_Tuto_Camera>();
        tutoCamera.tutoCamera = tutoCamera.gameObject.AddComponent<AudioSource>();
        SCR_Tuto_MursObstacle tutoWalls = Box("TutoMursObstacle", 0, 1, 8, 6, 4, 1, true).AddComponent<SCR_Tuto_MursObstacle>();
        tutoWalls.murObstacle = tutoWalls.gameObject.AddComponent<AudioSource>();
        // Each tutorial step also gets the AudioSource of the step before it, chaining Camera,
        // Walls, WorldChange, Dash and Gym in that order.
        tutoWalls.cameraAudio = tutoCamera.tutoCamera;
        SCR_Tuto_WorldChange tutoWorld = Box("TutoWorldChange", 0, 1, 11, 6, 4, 1, true).AddComponent<SCR_Tuto_WorldChange>();
        tutoWorld.changeWorld = tutoWorld.gameObject.AddComponent<AudioSource>();
        tutoWorld.mursObstacle = tutoWalls.murObstacle;
        SCR_Tuto_Dash tutoDash = Box("TutoDash", 0, 1, 14, 6, 4, 1, true).AddComponent<SCR_Tuto_Dash>();
        tutoDash.Dash = tutoDash.gameObject.AddComponent<AudioSource>();
        tutoDash.WorldChange = tutoWorld.changeWorld;
        tutoDash.dashVisual = Screen("DashVisual");
        SCR_Tuto_Gym tutoGym = Box("TutoGym", 0, 1, 17, 6, 4, 1, true).AddComponent<SCR_Tuto_Gym>();
        tutoGym.gym = tutoGym.gameObject.AddComponent<AudioSource>();
        tutoGym.dash = tutoDash.Dash;

        Box("EnergyCell", 0, 1, 20, 1, 1, 1, true).AddComponent<SCR_EnergyGiver>().energyGive = 10;
        GameObject pylon = Box("Pylon", 0, 1, 24, 2, 2, 2, true);
        pylon.AddComponent<SCR_EnergyGiverPilone>();
        // The emitter is a child of the pylon, 3 units above it; while its emission is off it
        // emits nothing.
        Make("LightningSpawn", 0, 4, 24, pylon.transform).AddComponent<ParticleSystem>();

        // World platforms: a solid box, then a trigger box; the world materials are shared.
        Material worldA = new Material { name = "WorldA" };
        Material worldB = new Material { name = "WorldB" };
        // PlatformA and its tuto copy hold the same Material instance, as do PlatformB and its
        // copy.
        Platform("PlatformA", 0, 28).AddComponent<SCR_WorldA>().worldA = worldA;
        Platform("PlatformB", 0, 30).AddComponent<SCR_WorldB>().worldB = worldB;
        Platform("PlatformATuto", 6, 28).AddComponent<SCR_WorldATuto>().worldA = worldA;
        Platform("PlatformBTuto", 6, 30).AddComponent<SCR_WorldBTuto>().worldB = worldB;

        SCR_WallChangeWorld walls = new GameObject("Walls").AddComponent<SCR_WallChangeWorld>();
        // Both walls fill the same box at z 34, one solid and one a trigger; only the trigger gets
        // SCR_WeakPointDestroy.
        walls.indestructibleWall = Box("IndestructibleWall", 0, 1, 34, 4, 2, 0.5f, false);
        walls.destructibleWall = Box("WeakPoint", 0, 1, 34, 4, 2, 0.5f, true);
        walls.destructibleWall.AddComponent<SCR_WeakPointDestroy>();

        GameObject music = new GameObject("Music");
        SCR_MusicSwitch musicSwitch = music.AddComponent<SCR_MusicSwitch>();
        musicSwitch.cleanMusic = music.AddComponent<AudioSource>();
        musicSwitch.intenseMusic = music.AddComponent<AudioSource>();

        Box("DamageZone", 0, 1, 38, 4, 2, 1, true).AddComponent<SCR_Damage>().damage = 5;

        // Both turret scripts share this bullet. It is placed at y -20, below even DeathFloor, and
        // is inactive, so it gets no updates of its own.
        GameObject bullet = Box("Bullet", 0, -20, 0, 0.3f, 0.3f, 0.3f, true);
        SCR_BulletMover mover = bullet.AddComponent<SCR_BulletMover>();
        mover.speed = 0.5f;
        mover.damage = 5;
        bullet.SetActive(false);
        SCR_TurretManager turrets = Box("TurretZone", 0, 1, 44, 10, 4, 6, true).AddComponent<SCR_TurretManager>();
        turrets.turretWorldA = Make("TurretA", 4, 1, 46);
        turrets.turretWorldB = Make("TurretB", -4, 1, 46);
        // The zone's turret is TurretA itself, and BulletSpawn is its child one unit further along
        // z.
        turrets.turret = turrets.turretWorldA.transform;
        turrets.bulletSpawn = Make("BulletSpawn", 4, 1, 47, turrets.turret).transform;
        turrets.bullet = bullet;
        turrets.fireRate = 1;
        // A second, standalone turret at x 8, with its spawn point as a child one unit along z.
        SCR_TurretBehavior turret = Make("Turret", 8, 1, 40).AddComponent<SCR_TurretBehavior>();
        turret.turret = turret.transform;
        turret.bulletSpawn = Make("TurretSpawn", 8, 1, 41, turret.transform).transform;
        turret.bullet = bullet;
        turret.fireRate = 1;

        Make("Spinner", 3, 2, 0).AddComponent<Rotation>();

        // At the ground's edge (x = 20), a hair above it so that it is the floor that the player meets.
        SCR_Plateforme moving = Box("MovingPlatform", 20, -0.245f, 0, 4, 0.5f, 4, false).AddComponent<SCR_Plateforme>();
        // At height 0.5 and centre y -0.245, its top is at 0.005, just over the ground's top. It
        // spans x 18..22, so half of it lies over the ground.
        moving.movementTimer = 2;
        moving.speed = 0.05f;
        moving.rightMovement = true;
        moving.player = player;

        Box("Teleporter", 0, 1, 60, 2, 2, 2, true).AddComponent<Teleporter>().destination = Make("TeleportDestination", 0, 1, 70);
        SCR_Finish finish = Box("Finish", 0, 1, 80, 6, 4, 2, true).AddComponent<SCR_Finish>();
        finish.finishScreen = finishScreen;
        finish.energieAmasseeText = Ui<Text>("FinishText");
    }

    /// <summary>
    /// The platform's top is flush with the ground at y 0. Besides the solid collider from Box, it
    /// gets a trigger collider of the same size and its own renderer.
    /// </summary>
    static GameObject Platform(string name, float x, float z)
    {
        GameObject platform = Box(name, x, -0.25f, z, 4, 0.5f, 2, false);
        platform.AddComponent<BoxCollider>().isTrigger = true;
        platform.AddComponent<Renderer>();
        return platform;
    }

    static void RigidbodyLevel()
    {
        // This level moves the player with a Rigidbody and a BoxCollider instead of a
        // CharacterController, and its scripts start enabled.
        GameObject player = Player();
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.jumpBar = Ui<Image>("JumpBar");
        GameObject camera = Make("Main Camera", 0, 1.8f, 0, player.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<CameraController>();
        SCR_WallRun wallRun = player.AddComponent<SCR_WallRun>();
        // Three cameras sit at the same spot on the player: the main one, plus the two handed to
        // SCR_WallRun as TiltGauche and TiltDroite.
        wallRun.Principale = camera.AddComponent<Camera>();
        wallRun.TiltGauche = Make("TiltGauche", 0, 1.8f, 0, player.transform).AddComponent<Camera>();
        wallRun.TiltDroite = Make("TiltDroite", 0, 1.8f, 0, player.transform).AddComponent<Camera>();
        Battery(player.AddComponent<SCR_Battery>());
        player.AddComponent<SCR_ChangeWorld>();

        Box("Ground", 0, -0.5f, 20, 20, 1, 60, false).tag = "Ground";
        // The run walls are 1 thick with inner faces at x -1 and 1, leaving 0.5 on each side of
        // the unit-wide player. The left wall covers z 0..10 and the right z 15..25.
        Box("WallLeft", -1.5f, 2, 5, 1, 4, 10, false).tag = "WallRun";
        Box("WallRight", 1.5f, 2, 20, 1, 4, 10, false).tag = "WallRun";
        // Lies beside the ground at x 10..16 and z -3..3, with its top at y 0.
        Box("DrainFloor", 13, -0.5f, 0, 6, 1, 6, false).layer = 9;
        new GameObject("ReturnToMenu").AddComponent<ReturnToMainMenu>();
    }
}
