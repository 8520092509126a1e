/*
 * Builds each scene in code when the engine calls Build through Application.levelBuilder: a single
 * level-select object for level 0, and the example level for any other number. ExampleLevel makes
 * its objects with the helpers at the bottom, which set position, parent, tag, trigger boxes and
 * GUI textures, then wires the game scripts' public fields to one another. The static fields carry
 * objects from ExampleLevel into Enemy, so culata, regalo, aparicion and refuerzo must be set
 * before an enemy is built. Fill puts blank placeholders in any audio, texture or style field that
 * is still null.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes, built in code from the game's own classes as the engine would load them. Level 0 is the
/// level select; every other level number is the example level (README.md has its map). Art, sound and
/// styles are blank placeholders named after the field they fill.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Statics outlive a build; ExampleLevel reassigns the ones it uses each time it runs.
    /// </summary>
    static GameObject level, snake;
    static Rigidbody culata;
    static GameObject refuerzo, aparicion, regalo;

    public static void Build(int n)
    {
        if (n == 0) LevelSelect();
        else ExampleLevel();
    }

    static void LevelSelect()
    {
        var select = new GameObject("LevelSelect");
        // The texture is disabled, so Screen doesn't print it as a gui line.
        Gui(select, 0, 0, 1200, 600).enabled = false;
        Fill(select.AddComponent<VRBOTONESPANTALLA>());
    }

    static void ExampleLevel()
    {
        level = new GameObject("Level");
        var gameOver = new GameObject("GameOver");
        Gui(gameOver, 0, 0, 1200, 600).enabled = false;
        Fill(gameOver.AddComponent<gameover>());
        // Starts inactive, so its scripts neither wake nor run until something activates it.
        gameOver.SetActive(false);

        // The player, its cameras and anchors.
        Obj("PlayerSpawn", 0, 0, level);
        // The "Player" tag makes Screen print the snake's position.
        snake = Obj("Snake", 0, -30, level, "Player");
        snake.layer = 8;
        snake.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        snake.AddComponent<Animation>();
        var control = Fill(snake.AddComponent<CameraRelativeControl>());
        var firstPerson = snake.AddComponent<FirstPersonControl>();
        // Disabled, so the engine starts and updates only CameraRelativeControl until something
        // enables this one.
        firstPerson.enabled = false;
        var model = Obj("SnakeModel", 0, -30, snake);
        model.AddComponent<Renderer>();
        model.AddComponent<parpadeo>();
        model.AddComponent<desapareceenCODEC>();
        // Obj takes x and z by position and the height by name: 0.4 across, 0.5 up, at z -29.2.
        var pistola = Obj("Pistola", 0.4f, -29.2f, snake, y: 0.5f);
        var pistolaLow = Obj("PistolaAgachado", 0.4f, -29.2f, snake, y: -0.3f);
        var cameraPrimera = Obj("FirstPersonCamera", 0, -29.7f, snake, y: 0.8f);
        // Disabled, so Screen lists the third-person camera and not this one.
        cameraPrimera.AddComponent<Camera>().enabled = false;
        var anchor = Obj("FirstPersonAnchor", 0, -29.7f, snake, y: 0.8f);
        var anchorLow = Obj("FirstPersonAnchorLow", 0, -29.7f, snake);
        var refRot = Obj("CameraRotation", 0, 0, level);
        var cameraTercera = Obj("ThirdPersonCamera", 0, -36, snake, y: 3);
        cameraTercera.AddComponent<Camera>();
        var zoom = cameraTercera.AddComponent<ZoomCamera>();

        // Prefabs: kept out of the scene, only cloned.
        var balaPlayer = Projectile("BalaPlayer", "balaPlayer", 2);
        var misil = Projectile("Misil", "balaPlayer", 3);
        var balaenemy = Projectile("BalaEnemy", "balaenemy", 2);
        culata = Projectile("Culata", "culata", 0.3f);
        regalo = Zone("Regalo", 0, 0, null, 2);
        Fill(regalo.AddComponent<cajabalasrations>());
        aparicion = Obj("Aparicion", 0, 60, level);
        refuerzo = null; // the reinforcement sends one like itself
        // Because refuerzo is null at this point, Enemy's refuerzo ?? e makes the prefab its own
        // soldadorefuerzo. Clearing it first matters on a second build, when the static still
        // holds the previous prefab.
        refuerzo = Enemy("Refuerzo", 0, 0, null).gameObject;
        foreach (var prefab in new[] { balaPlayer.gameObject, misil.gameObject, balaenemy.gameObject, culata.gameObject, regalo, refuerzo })
        {
            // Regalo was parented to level by Zone's null fallback; detaching it keeps it out of
            // the level's tree.
            prefab.transform.parent = null;
            // Removes the root and its children from Engine.objects, so they never wake or update
            // and Screen doesn't show them.
            Engine.MakePrefab(prefab);
        }

        // The sticks: the controls that the radio hides, and the wall-hug stick apart.
        var controls = Obj("Controls", 0, 0, level);
        // The stick is hit through its texture rect. A rect at (40, 40) sized 80 has its centre at
        // (80, 80), and with reach 60 a full push right touches (140, 80).
        var move = Stick("move", 40, 40, controls);
        var fpMove = Stick("fpmove", 160, 40, controls);
        var jump = Stick("jump", 800, 40, controls);
        var punch = Stick("punch", 920, 40, controls);
        var rotate = Stick("rotate", 1040, 40, controls);
        var fpRotate = Stick("fprotate", 1040, 160, controls);
        var shoot = Stick("shoot", 920, 160, controls);
        var view = Stick("view", 800, 160, controls);
        var pared = Stick("pared", 680, 40, level);
        // Inactive, so its Joystick doesn't update, and holding it from the host does nothing
        // until it is activated.
        pared.gameObject.SetActive(false);

        control.Snake = snake;
        control.jumpSpeed = 16;
        control.projectile = balaPlayer;
        control.projectilemisil = misil;
        control.pistola = pistola;
        control.pistolaagachado = pistolaLow.transform;
        control.PunchJoystick = punch;
        control.JumpJoystick = jump;
        control.moveJoystick = move;
        control.rotateJoystick = rotate;
        control.ShootJoystick = shoot;
        // The same transform serves as both pivot and camera.
        control.cameraPivot = control.cameraTransform = cameraTercera.transform;
        control.cameraTransformprimera = cameraPrimera.transform;
        control.cameraprimera = cameraPrimera;
        firstPerson.moveJoystick = fpMove;
        firstPerson.rotateJoystick = fpRotate;
        firstPerson.cameraPivot = cameraPrimera.transform;
        zoom.origin = snake.transform;
        zoom.smooth = 2;
        zoom.camaraprimera = anchor.transform;
        zoom.camaraprimerasuelo = anchorLow.transform;
        zoom.ViewJoystick = view;
        zoom.moveyostic = move;
        zoom.moveprimerayostic = fpMove;
        zoom.Playerjugador = snake;
        zoom.refrotcam = refRot;

        // The HUD: weapons and items menu, lives, alarm, radio.
        var hud = Obj("HUD", 0, 0, level);
        // On the 1200 by 600 screen an 80-pixel rect at (560, 260) is centred at (600, 300).
        var crosshair = Hidden("Crosshair", hud, 560, 260, 80, 80);
        var overlay = Hidden("Overlay", hud);
        var menu = Fill(hud.AddComponent<menu>());
        menu.cameratercera = cameraTercera;
        menu.cameraprimera = cameraPrimera;
        menu.moveyostic = move;
        menu.punoyostic = punch;
        menu.puntodemira = crosshair;
        menu.rotateprimerayostic = fpRotate;
        menu.rotatetercerayostic = rotate;
        menu.moveprimerayostic = fpMove;
        menu.transparencia = overlay;
        menu.Playerjugador = snake;
        var lives = Obj("LifeBar", 0, 0, hud);
        Gui(lives, 20, 300, 300, 30);
        Fill(lives.AddComponent<vidaspantalla>());
        var radar = Obj("RadarCamera", 0, 0, hud);
        hud.AddComponent<AudioSource>();
        var alarma = Fill(hud.AddComponent<Alarma>());
        alarma.cameraradar = radar.AddComponent<Camera>();
        alarma.soldadorefuerzo = refuerzo;
        alarma.aparicion = aparicion;

        var radio = Obj("Radio", 0, 0, level);
        var codec = Fill(radio.AddComponent<CODEC>());
        codec.ControlPlayer = controls;
        // The radio screen is a full-width inactive texture that the CODEC script receives.
        codec.codec = Hidden("RadioScreen", radio, 100, 100, 1000, 400);
        codec.puntodemira = crosshair;
        var radioSound = Obj("RadioSound", 0, 0, radio);
        // Sound leaves the object inactive with playOnAwake, so the engine plays the clip every
        // time the object becomes active.
        Sound(radioSound, "Sonido");
        var counter = hud.AddComponent<contadorvidas>();
        counter.escenario = level;
        counter.gameover = gameOver;
        counter.CODEC = radio;
        counter.Snake = snake;

        // North of the corridor (z = 15): level changes, execution, electric floor, radio calls, enemies, door.
        Zone("Lift", -60, 15).AddComponent<entrascensor>();
        Zone("BossEntrance", -45, 15).AddComponent<entraboss1>();
        var execution = Zone("Execution", -30, 15).AddComponent<fusilamientoscript>();
        // Model parents the executioner to the level, 5 units past its zone.
        execution.enemy = Model("Executioner", -30, 20).transform;
        execution.target = snake.transform;
        execution.escenario = level;
        execution.gameover = gameOver;
        execution.sonido = Obj("ExecutionSound", -30, 20, level);
        Sound(execution.sonido, "sonido");
        Zone("ElectricFloor", -15, 15, size: 4).AddComponent<electroficado>().snake = snake;
        // Radio sets Sonido and Texto by reflection, so each of these trigger scripts needs public
        // fields of exactly those names or the build throws. Texto gets the object's name, for
        // example "RadioCall.Texto".
        Radio(Zone("RadioCall", 0, 15).AddComponent<codectrigger>(), radioSound);
        var call = Radio(Zone("RadioRing", 15, 15).AddComponent<codectriggerLLAMADA>(), radioSound);
        call.callcodec = Hidden("CallIcon", hud, 1100, 400, 80, 80);
        Radio(Zone("RadioStart", 0, 0, size: 4).AddComponent<codectriggernodestroy>(), radioSound);

        // Enemy1's vision, choke and aim zones and its health bar are its children, so they move
        // and deactivate with it.
        var enemy1 = Enemy("Enemy1", 30, 20, level);
        var vision = Obj("Enemy1Vision", 30, 20, enemy1.gameObject);
        enemy1.vision = vision;
        var sight = Fill(vision.AddComponent<Vision2>());
        sight.playerObject = sight.snake = snake;
        sight.fieldOfViewRange = 45;
        sight.minPlayerDetectDistance = 5;
        sight.rayRange = 12;
        sight.projectile = balaenemy;
        sight.enemy = sight.enemypadre = enemy1.gameObject;
        sight.enemyhijo = enemy1.enemy;
        // A 2-unit trigger 1.5 units south of the enemy, with the choke position just past it.
        var choke = Zone("Enemy1Choke", 30, 18.5f, enemy1.gameObject, 2).AddComponent<ahorcar>();
        choke.Snake = snake;
        choke.ahorcaposicion = Obj("Enemy1ChokePosition", 30, 18.4f, enemy1.gameObject).transform;
        choke.Enemy = enemy1.gameObject;
        choke.PunchJoystick = punch;
        // Both aim zones are the default 3-unit cube 4 units south of the enemy.
        var aimShoot = Zone("Enemy1AimShoot", 30, 16, enemy1.gameObject).AddComponent<mirasoldadodisparo>();
        aimShoot.ShootJoystick = shoot;
        aimShoot.Snake = snake;
        var aimPunch = Zone("Enemy1AimPunch", 30, 16, enemy1.gameObject).AddComponent<mirasoldadopunetazo>();
        aimPunch.PunchJoystick = punch;
        aimPunch.Snake = snake;
        var health = Obj("Enemy1Health", 30, 20, enemy1.gameObject);
        Gui(health, 880, 560, 300, 30);
        Fill(health.AddComponent<vidaspantallaEnemy>()).Enemy = enemy1.gameObject;

        var enemy2 = Enemy("Enemy2", 45, 20, level);
        // The shooter zones are wider triggers centred on their enemy: 8 units for Enemy2 and 10
        // for Enemy3.
        var disparo = Fill(Zone("Enemy2Shooter", 45, 20, enemy2.gameObject, 8).AddComponent<Disparo>());
        disparo.projectile = balaenemy;
        disparo.enemy = disparo.enemypadre = enemy2.gameObject;
        disparo.enemyhijo = enemy2.enemy;
        var enemy3 = Enemy("Enemy3", 60, 17, level);
        var tanke = Fill(Zone("Enemy3Shooter", 60, 17, enemy3.gameObject, 10).AddComponent<Disparotanke>());
        tanke.projectile = balaenemy;
        tanke.enemy = tanke.enemypadre = enemy3.gameObject;
        tanke.enemyhijo = enemy3.enemy;
        var door = Zone("DoorZone", 60, 15, size: 6).AddComponent<puertaautomatica>();
        door.puerta = Model("Door", 60, 19);
        door.levelpuerta = 2;

        // South of the corridor (z = -15): pickups, wall hug, low ceiling and the small helpers.
        var pistolAmmo = Fill(Zone("PistolAmmo", -90, -15).AddComponent<cajabalaspistola>());
        // The box model is a child of its pickup zone.
        pistolAmmo.cajaobj = Model("PistolAmmoBox", -90, -15, pistolAmmo.gameObject);
        Fill(Zone("AK47Ammo", -80, -15).AddComponent<cajabalasmetralleta>());
        Fill(Zone("LauncherAmmo", -70, -15).AddComponent<cajabalasstinger>());
        Fill(Zone("Kit", -60, -15).AddComponent<cajabalasrations>());
        Fill(Zone("CardKey1", -50, -15).AddComponent<targeta1>());
        Fill(Zone("CardKey2", -40, -15).AddComponent<targeta2>());
        Fill(Zone("CardKey3", -30, -15).AddComponent<targeta3>());
        Fill(Zone("CardKey5", -20, -15).AddComponent<targetanumero>()).numero = 5;
        Obj("CardReset", -10, -30, level).AddComponent<targetaigualcero>();
        var hug = Zone("WallHug", 20, -15).AddComponent<apoyarpared>();
        // A half turn about y makes the zone face -z instead of +z.
        hug.transform.rotation = Quaternion.Euler(0, 180, 0);
        hug.Snake = snake;
        hug.PAREDJoystick = pared;
        hug.moveJoystick = move;
        hug.PUNCHJoystick = punch;
        hug.SHOOTJoystick = shoot;
        Obj("CameraSpot", 20, -10, level, y: 2).AddComponent<camerapare>().camaraplayer = cameraTercera;
        Zone("LowCeiling", 35, -15).AddComponent<nolevantar>();
        // The menu hides its own crosshair every frame while the pistol or the AK-47 is chosen, so this
        // zone shows a crosshair of its own.
        Zone("CrosshairZone", 50, -15).AddComponent<TOKARACTIVAR>().puntodemira = Hidden("ZoneCrosshair", hud);
        Zone("MaskZone", 60, -15).AddComponent<TOKARACTIVAR1>().maskplayer = Hidden("Mask", hud);
        Zone("DragZone", 70, -15).AddComponent<triguerarrastra>();
        Obj("CrouchAtStart", 0, -30, level).AddComponent<agachadoalprincipio>();
        var timed = Model("TimedSign", 10, -30);
        // Inactive until activated; activartiempo receives it with tiempo 3.
        timed.SetActive(false);
        var timer = Obj("Timer", 10, -30, level).AddComponent<activartiempo>();
        timer.activar = timed;
        timer.tiempo = 3;
        Model("Anchor", 20, -30).AddComponent<quieto>();
        Model("Watcher", -20, -30).AddComponent<lookatplayer>().target = snake.transform;
        var obstacle = Obj("Obstacle", 0, -4, level);
        // A solid box, not a trigger: 6 wide, 6 high and 1 deep.
        obstacle.AddComponent<Collider>().size = new Vector3(6, 6, 1);
    }

    /// <summary>
    /// The map is laid out on the ground plane, so x and z come by position and the height only by
    /// name. A null parent leaves the object at the root.
    /// </summary>
    static GameObject Obj(string name, float x, float z, GameObject parent, string tag = "Untagged", float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        // The bool conversion also treats a null parent as false.
        if (parent) o.transform.parent = parent.transform;
        return o;
    }

    // An inactive object with a GUITexture, full screen unless a rect is given.
    static GameObject Hidden(string name, GameObject parent, float x = 0, float y = 0, float w = 1200, float h = 600)
    {
        // The object stays at the origin; only the texture rect places it on screen.
        var o = Obj(name, 0, 0, parent);
        Gui(o, x, y, w, h);
        o.SetActive(false);
        return o;
    }

    static GameObject Model(string name, float x, float z, GameObject parent = null)
    {
        // A null parent means the level, so every object made here except those from Obj,
        // Projectile and Enemy lands under it.
        var o = Obj(name, x, z, parent ?? level);
        o.AddComponent<Animation>();
        return o;
    }

    static GameObject Zone(string name, float x, float z, GameObject parent = null, float size = 3)
    {
        var o = Obj(name, x, z, parent ?? level);
        var box = o.AddComponent<Collider>();
        // Triggers report overlaps; the projectiles', enemies' and obstacle's colliders are left
        // solid.
        box.isTrigger = true;
        box.size = new Vector3(size, size, size);
        return o;
    }

    static Rigidbody Projectile(string name, string tag, float timeOut)
    {
        // Projectiles are roots with the given tag and are returned as Rigidbody for the fields of
        // that type.
        var o = Obj(name, 0, 0, null, tag);
        o.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        o.AddComponent<TimedObjectDestructor>().timeOut = timeOut;
        return o.AddComponent<Rigidbody>();
    }

    static seguir Enemy(string name, float x, float z, GameObject parent)
    {
        // The "Enemy" tag makes Screen print the enemy's position.
        var e = Obj(name, x, z, parent, "Enemy");
        e.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        e.AddComponent<Rigidbody>();
        var s = Fill(e.AddComponent<seguir>());
        s.enemy = Model(name + "Model", x, z, e);
        s.targetplayer = snake.transform;
        s.snake = snake;
        s.projectile = culata;
        // Falls back to the enemy itself while refuerzo is still null; see the prefab built above.
        s.soldadorefuerzo = refuerzo ?? e;
        s.aparicion = aparicion;
        s.regalo = regalo;
        return s;
    }

    static Joystick Stick(string name, float x, float y, GameObject parent)
    {
        var o = Obj(name, 0, 0, parent);
        // An 80-pixel square at (x, y) is where touches hit this stick.
        Gui(o, x, y, 80, 80);
        return o.AddComponent<Joystick>();
    }

    static T Radio<T>(T trigger, GameObject sound) where T : MonoBehaviour
    {
        trigger.GetType().GetField("Sonido").SetValue(trigger, sound);
        // GetField gives null for a missing field, and SetValue on it then throws.
        trigger.GetType().GetField("Texto").SetValue(trigger, trigger.name + ".Texto");
        return Fill(trigger);
    }

    static void Sound(GameObject o, string clip)
    {
        var source = o.AddComponent<AudioSource>();
        // The clip is a blank named by the string passed in.
        source.clip = new AudioClip { name = clip };
        source.playOnAwake = true;
        o.SetActive(false);
    }

    static GUITexture Gui(GameObject o, float x, float y, float w, float h)
    {
        var gui = o.AddComponent<GUITexture>();
        // Screen prints this name after the object's name on its gui line.
        gui.texture = new Texture2D { name = "texture" };
        gui.pixelInset = new Rect(x, y, w, h);
        return gui;
    }

    // Blank sounds, textures and styles named after the public field they fill.
    static T Fill<T>(T script) where T : Component
    {
        // GetFields sees only public instance fields, and only null ones are filled, so fields set
        // before the call keep their values. Fields of any other type stay null.
        foreach (var f in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
            if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
            else if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
        return script;
    }
}
