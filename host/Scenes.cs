// The scenes, built in code: each holds the objects its scripts use or are wired to, with the
// fields set as the inspector would, created in the order their Start must run.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder is stored, not run; Engine.Load runs it after removing the old scene's objects,
    /// so the objects are made afresh on every load.
    /// </summary>
    public static void Register()
    {
        Add("splash", () => New("splashControl").AddComponent<splashControl>());
        Add("titleMenu", () =>
        {
            GameObject title = New("titleMenu");
            title.AddComponent<AudioSource>();
            title.AddComponent<titleMenuController>();
        });
        Add("menu", Menu);
        Add("menugira", Menugira);
        Add("IntroLevels", IntroLevels);
        // The level scenes that cargarsignivel loads: level1 to level29, leaving out every sixth.
        foreach (int n in Enumerable.Range(1, 29).Where(n => n % 6 != 0))
        {
            string name = "level" + n;
            // name and n are declared inside the loop, so each builder keeps its own level: 25
            // scenes, level1 to level5, level7 to level11 and so on up to level29.
            Add(name, () => Level(name, n));
        }
        Add("movimiento", () =>
        {
            New("floor", y: -1).AddComponent<BoxCollider>();
            // movimiento has just a floor one unit down, a player with no GameplayControl and an
            // active camera.
            Camera(Player(null), true);
        });
        Add("Menus", () => New("menus").AddComponent<Menus>());
    }

    /// <summary>
    /// Every build prints scene NAME first, which marks each load in the output; adding a name
    /// twice keeps the later builder.
    /// </summary>
    static void Add(string name, Action build) => Engine.scenes[name] = () =>
    {
        Console.WriteLine("scene " + name);
        build();
    };

    /// <summary>
    /// SetActive comes last; an object made inactive, or under an inactive parent, stays out of
    /// Engine's Awake, Start and Update until something activates it.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Names count from 1, so Many("lock", 5) gives lock1 to lock5, with lock1 at index 0.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true) =>
        Enumerable.Range(1, count).Select(n => New(name + n, parent, active)).ToArray();

    /// <summary>
    /// The trigger flag makes Engine.Touch send OnTriggerEnter rather than OnCollisionEnter to both
    /// objects, whatever the other collider is.
    /// </summary>
    static GameObject Trigger(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = New(name, parent, true, x, y, z);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    static GameObject Text(string name, GameObject parent)
    {
        GameObject go = New(name, parent);
        go.AddComponent<Text>();
        return go;
    }

    static GameObject Animated(string name, bool enabled = true)
    {
        GameObject go = New(name);
        go.AddComponent<Animator>().enabled = enabled;
        return go;
    }

    // The player: collider, body, item sound, Playerstatus, mMovement, a model child with the
    // Animator and an aim point child; getitems in the levels.
    static GameObject Player(GameplayControl control)
    {
        GameObject player = New("player");
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        player.AddComponent<Rigidbody>();
        AudioSource itemSound = player.AddComponent<AudioSource>();
        Playerstatus status = player.AddComponent<Playerstatus>();
        status.control = control;
        status.anim = New("model", player).AddComponent<Animator>();
        // The aim point is a child one unit above the player's origin.
        player.AddComponent<mMovement>().target = New("aim", player, y: 1);
        // In scenes without a GameplayControl (IntroLevels, movimiento) no getitems is added and
        // Playerstatus.control stays null.
        if (control != null)
        {
            getitems items = player.AddComponent<getitems>();
            items.control = control;
            items.audioItem = itemSound;
        }
        return player;
    }

    static GameObject Camera(GameObject player, bool active)
    {
        // camera_follow keeps the offset it measures in Start: with the player at the origin that
        // is 3 up and 6 back. An inactive camera measures it only once activated, from wherever
        // the player is then.
        GameObject camera = New("camera", null, active, 0, 3, -6);
        camera.AddComponent<camera_follow>().target = player.transform;
        return camera;
    }

    static void Menu()
    {
        GameObject worlds = New("worlds");
        movimientomenu mover = worlds.AddComponent<movimientomenu>();
        // Five locks make five worlds for movimientomenu: its Start shows lock x+1 while level
        // entry x*5 (0, 5, 10, 15, 20) of the saved game is locked, and clamps the opening world
        // to index 4.
        mover.block = Many("lock", 5, worlds);
        GameObject select = New("worldSelect");
        select.AddComponent<AudioSource>();
        select.AddComponent<WorldSelectController>().menuplanetas = mover;
    }

    static void Menugira()
    {
        GameObject map = New("planetMap");
        map.AddComponent<AudioSource>();
        Ctrlplanet planet = map.AddComponent<Ctrlplanet>();
        planet.myanim = map.AddComponent<Animator>();
        planet.Planetas = Many("planet", 5);
        planet.skybox = Enumerable.Range(1, 5).Select(n => new Material { name = "skybox" + n }).ToArray();
        // 25 level points, as many as the level scenes registered above; each gets its own gray
        // Material, so changing one point's material leaves the others alone.
        planet.Pointlevels = Many("point", 25);
        foreach (GameObject point in planet.Pointlevels)
        {
            point.AddComponent<Renderer>().material = new Material { name = "levelLocked", color = Color.gray };
        }
        planet.Stars = Many("star", 3);
        foreach (GameObject star in planet.Stars)
        {
            star.AddComponent<Image>();
        }
        planet.Btnadelante = New("forward");
        planet.Btnatras = New("back");
        planet.texto = New("levelText").AddComponent<TextMesh>();
        planet.spriteStar1 = new Sprite { name = "starFull" };
        planet.spriteStar2 = new Sprite { name = "starEmpty" };
        planet.levelunlock = new Material { name = "levelUnlock", color = Color.yellow };
        planet.levelClear = new Material { name = "levelClear", color = Color.green };

        CargarMundo loader = New("worldLoader").AddComponent<CargarMundo>();
        loader.mundos = Many("world", 5);
        loader.menuMundos = New("worldMenu");
    }

    static void IntroLevels()
    {
        CtrlInicialN intro = New("intro").AddComponent<CtrlInicialN>();
        // The 25 platforms start inactive and are neither awoken nor started until something
        // activates them.
        intro.plataformaslevels = Many("platform", 25, null, false);
        GameObject player = Player(null);
        GameObject camera = Camera(player, true);

        GameObject end = Trigger("endPiece", z: 10);
        finalanimLoadlevel final = end.AddComponent<finalanimLoadlevel>();
        final.myanim = end.AddComponent<Animator>();
        final.camera = camera;
        final.sonido = New("endSound", end, false);
        final.sonido.AddComponent<AudioSource>();
        // The end sound and the loading object start inactive; cargarsignivel, which holds the
        // intro controller, wakes only when loading is activated.
        final.Loadlevel = New("loading", null, false);
        final.Loadlevel.AddComponent<cargarsignivel>().ScriptCtrlInicialN = intro;
    }

    static void Level(string name, int number)
    {
        GameObject hud = New("hud");
        GameObject gameplay = New("gameplay");
        gameplay.AddComponent<AudioSource>();
        GameplayControl control = gameplay.AddComponent<GameplayControl>();
        // nivel is GameplayControl.scenenumber of the scene name plus one; the elevator choice
        // below depends on it.
        control.nivel = control.scenenumber(name) + 1;
        control.escenaActual = name;
        // The next scene is the next number: level3 leads to level4.
        control.escenaSiguiente = "level" + (number + 1);
        // maxscore matches the three crystals placed below.
        control.maxscore = 3;
        control.scoreText = Text("scoreText", hud);
        control.timeText = Text("timeText", hud);
        control.niveltext = Text("levelText", hud);
        control.energyPanel = New("energyBar", hud);
        control.energyPanel.AddComponent<Image>();
        // The pause, fail and score panels and the world teleport start inactive, so
        // ControlDeScore on the score panel gets no Awake, Start or Update until the panel is
        // shown.
        control.menuIngame = New("pauseMenu", null, false);
        control.panelFail = New("failPanel", null, false);
        control.ScorePanel = New("scorePanel", null, false);
        control.toworldteleport = New("worldTeleport", null, false);
        control.transport = New("transport", x: 20);
        GameObject music = New("music");
        // The music object is tagged musica and is already playing when the level opens.
        music.tag = "musica";
        music.AddComponent<AudioSource>().Play();

        control.ScorePanel.AddComponent<AudioSource>();
        ControlDeScore score = control.ScorePanel.AddComponent<ControlDeScore>();
        score.control = control;
        score.scoretext = Text("finalScore", control.ScorePanel);
        score.timetext = Text("finalTime", control.ScorePanel);
        // The three panel stars are inactive children of the score panel.
        GameObject[] stars = Many("panelStar", 3, control.ScorePanel, false);
        score.star1 = stars[0];
        score.star2 = stars[1];
        score.star3 = stars[2];

        GameObject player = Player(control);
        // The gameplay camera starts inactive; both intro behaviours below get it as
        // Cameraprincipal.
        GameObject camera = Camera(player, false);
        control.player = player;
        control.Camera = camera;

        // The intro camera runs before Unaanim, which skips it on a restart.
        GameObject path = New("cameraPath");
        GameObject introCamera = New("introCamera", z: -10);
        Scriptanimcamera toma = introCamera.AddComponent<Scriptanimcamera>();
        toma.Cameraprincipal = camera;
        toma.path = path;
        toma.Intefaz = hud;
        toma.control = control;
        Unaanim una = New("intro").AddComponent<Unaanim>();
        una.Cameraprincipal = camera;
        una.Camara2 = introCamera;
        una.path = path;
        una.Intefaz = hud;
        una.control = control;

        for (int n = 1; n <= 3; n++)
        {
            // Crystals sit at x 2, 4 and 6; touch player crystal1 sends OnTriggerEnter to the
            // behaviours of both the player and the crystal.
            GameObject crystal = Trigger("crystal" + n, x: 2 * n);
            crystal.AddComponent<AudioSource>();
            crystal.AddComponent<Item>();
        }

        // World 3's levels end on elevadorMundo3, the others on the lift.
        GameObject elevator = Trigger("elevator", z: 30);
        // Integer division groups nivel in fives: nivel 11 to 15 give 2, for example (12 - 1) / 5
        // = 2; every other nivel gets the animated elevador instead.
        if ((control.nivel - 1) / 5 == 2)
        {
            elevadorMundo3 final = elevator.AddComponent<elevadorMundo3>();
            final.control = control;
            final.score = score;
            final.player = player;
        }
        else
        {
            elevator.AddComponent<Animator>();
            elevador lift = elevator.AddComponent<elevador>();
            lift.elevadorobj = elevator;
            lift.control = control;
            lift.score = score;
            lift.player = player;
        }

        // The bullet sits under an inactive prefabs object, so this template never wakes or
        // updates itself; the turret only holds it as bulletprefab.
        GameObject bullet = New("bullet", New("prefabs", null, false));
        bullet.AddComponent<BoxCollider>();
        bullet.AddComponent<Rigidbody>().useGravity = false;
        bullet.AddComponent<BeamScript>().bulletforce = 10;
        GameObject turret = Trigger("turret", z: 15);
        turret.AddComponent<Animator>();
        turret.AddComponent<AudioSource>();
        controlTorreta torreta = turret.AddComponent<controlTorreta>();
        torreta.soporte = New("support", turret, z: 15);
        torreta.cannon = New("cannon", torreta.soporte, y: 1, z: 15);
        torreta.bulletpoint = New("bulletPoint", torreta.cannon, y: 1, z: 14);
        torreta.bulletprefab = bullet;

        Trigger("movingLaser", x: -5).AddComponent<lasermovil>().control = control;

        GameObject trap = Trigger("laserTrap", x: -8);
        // With its collider disabled the trap ignores touch and leave, since Engine.Contact
        // returns early; its sound and beams also start disabled.
        trap.GetComponent<BoxCollider>().enabled = false;
        trap.AddComponent<AudioSource>().enabled = false;
        teleporterTrap lasers = trap.AddComponent<teleporterTrap>();
        lasers.control = control;
        lasers.offset = 1;
        GameObject[] particles = Many("laserParticles", 3, trap, false);
        GameObject[] beams = Many("laser", 3, trap);
        foreach (GameObject beam in beams)
        {
            beam.AddComponent<LineRenderer>().enabled = false;
        }
        lasers.laser1particules = particles[0];
        lasers.laser2particules = particles[1];
        lasers.laser3particules = particles[2];
        lasers.laser1 = beams[0];
        lasers.laser2 = beams[1];
        lasers.laser3 = beams[2];

        GameObject wall = New("wallLaser");
        wall.AddComponent<LineRenderer>();
        laserPared wallLaser = wall.AddComponent<laserPared>();
        wallLaser.startpoint = New("wallLaserStart", x: -3, y: 1);
        wallLaser.endpoint = New("wallLaserEnd", x: 3, y: 1);

        GameObject hole = New("blackhole");
        blackholeScript holeScript = hole.AddComponent<blackholeScript>();
        // Pad index 0 goes at x -10 and index 1 at x 10, both children of the black hole, which
        // each pad also holds as teleportConteiner.
        holeScript.teleportA = Pad("padA", hole, 0, -10);
        holeScript.teleportB = Pad("padB", hole, 1, 10);

        GameObject falling = New("fallingPlatform", z: 5);
        falling.AddComponent<BoxCollider>();
        falling.AddComponent<Rigidbody>().useGravity = false;
        falling.AddComponent<platcaen>();
        // The fall, game over and reset zones are stacked at 10, 20 and 30 units down.
        Trigger("fallZone", y: -10).AddComponent<Scriptcaida>();
        Trigger("gameOverZone", y: -20).AddComponent<ColliderGameOver>();
        Trigger("resetZone", y: -30).AddComponent<regresainicio>();

        GameObject platform = New("movingPlatform", z: 8);
        platform.AddComponent<BoxCollider>();
        platform.AddComponent<MoverPlatform>().myanim = platform.AddComponent<Animator>();
        GameObject door = Trigger("door", z: 12);
        door.AddComponent<puerta>().animatorM = door.AddComponent<Animator>();
        GameObject doorL = Trigger("doorL", z: 18);
        doorL.AddComponent<moverL>().animatorL = doorL.AddComponent<Animator>();
        opc gears = Trigger("opc", z: 20).AddComponent<opc>();
        // The gear animators start disabled, while the trap's animator is enabled.
        gears.animator1 = Animated("gear1", false);
        gears.animator2 = Animated("gear2", false);
        Trigger("trapActivator", z: 22).AddComponent<activadorTrampa>().trampa = Animated("trap");
        Trigger("labSwitch", z: 24).AddComponent<NewBehaviourScript>().lab = New("lab", z: 26);

        New("planet", y: 50).AddComponent<giroPlaneta>().isactive = true;
        New("teleportRing").AddComponent<giroteleport>();
        // RenderSettings.skybox is static, and Show prints it at the top of the screen.
        RenderSettings.skybox = new Material { name = "skybox" };
        New("skybox").AddComponent<rotarskybox>();
        CPC_DEMO_UpDown bob = New("bobber", y: 2).AddComponent<CPC_DEMO_UpDown>();
        bob.height = 1;
        bob.speed = 2;
        New("cameraMover", z: 10).AddComponent<LorvoNia.ELMEVEX_CameraMovement>();
        GameObject blinker = New("blinker");
        blinker.AddComponent<Renderer>();
        Parpadeante blink = blinker.AddComponent<Parpadeante>();
        blink.color1 = Color.red;
        blink.color2 = Color.yellow;
        New("gameVars").AddComponent<ViewGamevars>();
    }

    // A teleport pad with its exit, two units beyond it.
    static GameObject Pad(string name, GameObject hole, int index, float x)
    {
        // x goes positionally into Trigger's x; the exit copies that x and adds z 2.
        GameObject pad = Trigger(name, hole, x);
        teleportA teleport = pad.AddComponent<teleportA>();
        teleport.teleportConteiner = hole;
        teleport.teleportIndex = index;
        teleport.salida = New(name + "Exit", pad, x: x, z: 2);
        return pad;
    }
}
