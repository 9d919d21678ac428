/*
 * Builds the game's three scenes for the engine to load by name or by index. Engine.Load runs each
 * build function with its building flag set, so every Awake waits until the build ends and sees
 * the fields assigned here. Small helpers make named objects at local positions, 80-pixel
 * GUITexture buttons, and textures and clips that carry only a name. Buttons are usually paired
 * with Selectors arrays, whose textures have the same "_0" name as the button's own texture but
 * are separate objects. Objects that must hide together, such as the HUD, the pause window and the
 * win and fail panels, are made parents of their buttons.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the three scenes the scripts load, with every object their fields need. Art is blank:
/// textures and clips are named placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indexes 0, 1 and 2 are what Application.LoadLevel(int) looks up; Engine.Load takes the first
    /// scene with a matching index.
    /// </summary>
    public static void Register()
    {
        Engine.Register("MainMenuHill", 0, MainMenuHill);
        Engine.Register("LevelSelectionHill", 1, LevelSelectionHill);
        Engine.Register("hill", 2, Hill);
    }

    /// <summary>
    /// With a parent, x, y and z are offsets from the parent; without one, the object is top level.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        // Set after the parent, so the position is taken relative to it.
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static T Add<T>(GameObject on) where T : Component, new() => on.AddComponent<T>();
    static Texture2D Texture(string name) => new Texture2D { name = name };
    /// <summary>
    /// For "play" these are play_0 and play_1; play_0 is also the name of the button's starting
    /// texture, but it is a different object.
    /// </summary>
    static Texture2D[] Selectors(string name) => new[] { Texture(name + "_0"), Texture(name + "_1") };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Audio(GameObject on, string clip)
    {
        Add<AudioSource>(on).clip = Clip(clip);
        return on;
    }

    // A button 80 pixels square centred on its viewport position (x, y).
    static GUITexture Button(string name, float x, float y, GameObject parent = null)
    {
        // The inset centres the 80 × 80 square on the position: at (0.5, 0.5) on 1024 × 768 it
        // covers x 472 to 552 and y 344 to 424.
        GUITexture button = Add<GUITexture>(Make(name, parent, x, y));
        button.texture = Texture(name + "_0");
        button.pixelInset = new Rect(-40, -40, 80, 80);
        return button;
    }

    static GUIText Text(string name, string text)
    {
        GUIText shown = Add<GUIText>(Make(name));
        shown.text = text;
        return shown;
    }

    static void MainMenuHill()
    {
        // The MainMenu object also carries an AudioSource whose clip is menu_music.
        MainMenu menu = Add<MainMenu>(Audio(Make("MainMenu"), "menu_music"));
        menu.play = Button("play", 0.5f, 0.5f);
        menu.more = Button("more", 0.5f, 0.3f);
        menu.music = Button("music", 0.1f, 0.1f);
        menu.sound = Button("sound", 0.9f, 0.1f);
        menu.playSelectors = Selectors("play");
        menu.moreSelectors = Selectors("more");
        menu.musicSelectors = Selectors("music");
        menu.soundSelectors = Selectors("sound");
        menu.button_click = Clip("button_click");
        menu.busSound = Audio(Make("busSound"), "bus_engine");
        Add<Sound>(menu.busSound);
        menu.BGMusic = Audio(Make("BGMusic"), "bg_music");
        Add<Music>(menu.BGMusic);
        // An empty object named Ads, with no components.
        Make("Ads");
    }

    static void LevelSelectionHill()
    {
        SelectLevel select = Add<SelectLevel>(Audio(Make("SelectLevel"), "button_click"));
        select.back = Button("back", 0.08f, 0.9f);
        // The field name laoding is kept as it stands.
        select.laoding = Button("loading", 0.5f, 0.45f);
        select.levels = new GUITexture[10];
        select.lockedImg = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Two rows of five. Levels 0 to 4 sit at y 0.7 and levels 5 to 9 at y 0.2, with x
            // running 0.1, 0.3 … 0.9; for example level 7 is at (0.5, 0.2).
            float x = 0.1f + 0.2f * (i % 5), y = i < 5 ? 0.7f : 0.2f;
            select.levels[i] = Button("level" + i, x, y);
            // Each level button starts inactive, with its locked image shown at the same spot on
            // top.
            select.levels[i].gameObject.SetActive(false);
            select.lockedImg[i] = Button("locked" + i, x, y).gameObject;
        }
        // Holds the very textures the buttons start with, while levelSecelctor holds new textures
        // named level{i}_1.
        select.normalTexutre = select.levels.Select(l => l.texture as Texture2D).ToArray();
        select.levelSecelctor = select.levels.Select(l => Texture(l.name + "_1")).ToArray();
        select.backSecelctor = Selectors("back");
        select.button_click = Clip("button_click");
        Make("Ads");
    }

    static void Hill()
    {
        // The "Bus" tag is what Host.Trigger and BoaderLine look for.
        GameObject bus = Make("Bus");
        bus.tag = "Bus";
        CarControl control = Add<CarControl>(bus);
        // This Collider is the one passed along with every trigger contact that the host sends.
        Add<Collider>(bus);
        GameObject camera = Make("Main Camera");
        Add<CamMouseOrbit>(camera);
        Add<CamFixTo>(camera);
        // Of the three camera scripts, only CamSmoothFollow starts disabled.
        Add<CamSmoothFollow>(camera).enabled = false;

        GameManager manager = Add<GameManager>(Make("GameManager"));
        manager.busObj = bus;
        manager.HUD = Make("HUD");
        manager.text = Make("text");
        manager.bg_Music = Audio(Make("bg_Music"), "bg_music");
        Add<Music>(manager.bg_Music);
        manager.bus_sound = Audio(Make("bus_sound"), "bus_engine");
        Add<Sound>(manager.bus_sound);
        manager.waitObj = Make("waitObj");
        GameObject mapCamera = Make("MapCamera");
        // Ten texts, inst0 to inst9, one per level.
        manager.Inst = Enumerable.Range(0, 10).Select(i => Text("inst" + i, "instruction for level " + i)).ToArray();
        manager.timer = Text("timer", "");
        manager.tap = Button("tap", 0.5f, 0.6f);
        // The tap button exists but starts hidden.
        manager.tap.gameObject.SetActive(false);
        // tapWait is top level and is not kept by the manager; every pickup stop shares it.
        GUITexture tapWait = Button("tapWait", 0.5f, 0.8f);

        // Each mission holds the pickup stops and checkpoints that GameManager counts for its level.
        int[] checkpoints = { 1, 1, 1, 1, 2, 8, 9, 10, 11, 12 }, pickups = { 1, 1, 1, 2, 2, 3, 3, 4, 4, 4 };
        // Level 5, for example, gets 3 pickup stops and 8 checkpoints.
        GameObject missions = Make("missions");
        manager.missions = new GameObject[10];
        for (int level = 0; level < 10; level++)
        {
            // Every mission is a child of "missions", so Pause and Win1 can reach all of them
            // through one object.
            GameObject mission = manager.missions[level] = Make("mission" + level, missions);
            for (int k = 1; k <= pickups[level]; k++)
            {
                // Stop k of level L is at x = 10k, z = 100L; pickup3_2 is at (20, 0, 300).
                float x = 10 * k, z = 100 * level;
                TriggerAndpick stop = Add<TriggerAndpick>(Make("pickup" + level + "_" + k, mission, x, 0, z));
                stop.busControl = control;
                stop.tapWait = tapWait;
                stop.child = Make(stop.name + "_sign", stop.gameObject);
                Add<Animation>(stop.child);
                // The officers stand at the stop's spot, but they are children of the mission, not
                // of the stop.
                stop.policeofficers = new[] { Make(stop.name + "_officer1", mission, x, 0, z), Make(stop.name + "_officer2", mission, x, 0, z) };
                stop.policeofficers[1].SetActive(false);
                // One Animator per officer, in the same order as policeofficers.
                stop.animator = stop.policeofficers.Select(Add<Animator>).ToArray();
                // The first officer walks toward the bus at speed 2 once something enables this
                // component.
                MoveTowardsBus walk = Add<MoveTowardsBus>(stop.policeofficers[0]);
                walk.target = bus.transform;
                walk.speed = 2;
                walk.enabled = false;
            }
            for (int k = 1; k <= checkpoints[level]; k++)
                Add<Trigger>(Make("checkpoint" + level + "_" + k, mission)).busControl = control;
        }

        // As a child of HUD, the handbrake button hides whenever HUD is made inactive; the same
        // holds for horn and siren.
        HandbrakeBtn handbrake = Add<HandbrakeBtn>(Button("handbrake", 0.1f, 0.1f, manager.HUD).gameObject);
        handbrake.handbrakeBtn = handbrake.GetComponent<GUITexture>();
        handbrake.Btn_type = "handbrake";
        handbrake.normalBtn = Texture("handbrake_0");
        handbrake.SelectBtn = Texture("handbrake_1");
        handbrake.carcontrol = control;
        HornBtn horn = Add<HornBtn>(Audio(Button("horn", 0.25f, 0.1f, manager.HUD).gameObject, "horn"));
        horn.bm = horn.GetComponent<GUITexture>();
        horn.Btn_type = "Horn";
        horn.Sound = Clip("horn");
        horn.normalBtn = Texture("horn_0");
        horn.SelBtn = Texture("horn_1");
        SirenBtn siren = Add<SirenBtn>(Audio(Button("siren", 0.4f, 0.1f, manager.HUD).gameObject, "siren"));
        siren.ca = siren.GetComponent<GUITexture>();
        siren.Btn_type = "Siren";
        siren.Sound = Clip("siren");
        siren.normalBtn = Texture("siren_0");
        siren.SelBtn = Texture("siren_1");

        // The pause window's buttons are its children, so moving it off screen moves them too.
        manager.pauseTexture = Button("pause", 0.95f, 0.9f);
        Pause pause = Add<Pause>(Audio(manager.pauseTexture.gameObject, "button_click"));
        // Both fields and manager.pauseTexture name one and the same GUITexture.
        pause.pause = pause.pauseTexture = manager.pauseTexture;
        // Inactive and at viewport y 1.5, above the screen, so the host refuses taps on its
        // buttons until scripts show and move it.
        pause.pasuseWindow = Make("pauseWindow", null, 0.5f, 1.5f);
        pause.pasuseWindow.SetActive(false);
        pause.resume = Button("resume", -0.2f, 0, pause.pasuseWindow);
        pause.rePlay = Button("pauseReplay", 0, 0, pause.pasuseWindow);
        pause.quit = Button("pauseQuit", 0.2f, 0, pause.pasuseWindow);
        pause.pauseSelectors = Selectors("pause");
        pause.resumeSelectors = Selectors("resume");
        pause.replaySelectors = Selectors("pauseReplay");
        pause.quitSelectors = Selectors("pauseQuit");
        pause.HUD = manager.HUD;
        pause.text = manager.text;
        pause.missions = missions;
        pause.MapCamra = mapCamera;
        pause.button_click = Clip("button_click");
        pause.bg_Music = manager.bg_Music;
        pause.waitObj = manager.waitObj;

        // The win panel starts inactive; Win1, Task and their five buttons sit under it.
        manager.taskComp = Audio(Make("taskComp"), "win");
        manager.taskComp.SetActive(false);
        Win1 win = Add<Win1>(manager.taskComp);
        win.rePlay = Button("winReplay", 0.3f, 0.3f, manager.taskComp);
        win.next = Button("winNext", 0.5f, 0.3f, manager.taskComp);
        win.home = Button("winHome", 0.7f, 0.3f, manager.taskComp);
        win.rePlaySelectors = Selectors("winReplay");
        win.nextSelectors = Selectors("winNext");
        win.homeSelectors = Selectors("winHome");
        win.HUD = manager.HUD;
        win.text = manager.text;
        win.missions = missions;
        win.pauseTexture = manager.pauseTexture;
        win.button_click = Clip("button_click");
        win.bg_Music = manager.bg_Music;
        win.MapCamra = mapCamera;
        win.Sound = manager.bus_sound;
        win.waitObj = manager.waitObj;
        // Task is a child of the win panel, so it only starts once that panel becomes active.
        Task task = Add<Task>(Make("Task", manager.taskComp));
        task.replay = Button("taskReplay", 0.3f, 0.7f, manager.taskComp);
        task.next = Button("taskNext", 0.7f, 0.7f, manager.taskComp);

        // The fail panel follows the same pattern as the win panel, with GameOver and three
        // buttons.
        manager.taskFail = Audio(Make("taskFail"), "fail");
        manager.taskFail.SetActive(false);
        GameOver over = Add<GameOver>(manager.taskFail);
        over.rePlay = Button("overReplay", 0.3f, 0.3f, manager.taskFail);
        over.quit = Button("overQuit", 0.5f, 0.3f, manager.taskFail);
        over.home = Button("overHome", 0.7f, 0.3f, manager.taskFail);
        over.rePlaySelectors = Selectors("overReplay");
        over.quitSelectors = Selectors("overQuit");
        over.homeSelectors = Selectors("overHome");
        over.button_click = Clip("button_click");
        over.bg_Music = manager.bg_Music;
        over.MapCamra = mapCamera;

        // It has no Collider of its own; its OnTriggerEnter only runs when the host sends a
        // contact to it.
        Add<BoaderLine>(Make("BoaderLine"));

        // myCar.myCar refers to its own object.
        MyCar myCar = Add<MyCar>(Make("myCar", null, 50, 0, 0));
        Add<Rigidbody>(myCar.gameObject);
        myCar.myCar = myCar.gameObject;
        myCar.GearRatio = new[] { 3f, 2f, 1f };
        WheelCollider[] wheels = Wheels(myCar.gameObject);
        myCar.FrontLeftWheel = wheels[0];
        myCar.FrontRightWheel = wheels[1];
        myCar.RareLeftWheel = wheels[2];
        myCar.RareRightWheel = wheels[3];
        PlayerCar playerCar = Add<PlayerCar>(Make("playerCar", null, 60, 0, 0));
        Add<Rigidbody>(playerCar.gameObject);
        playerCar.GearRatio = new[] { 3f, 2f, 1f };
        wheels = Wheels(playerCar.gameObject);
        playerCar.FrontWheel_left = wheels[0];
        playerCar.FrontWheel_right = wheels[1];
        playerCar.RearWheel_left = wheels[2];
        playerCar.RearWheel_right = wheels[3];

        // Traffic: a car that stops for the bus, a truck that waits, then drives off and back, and a
        // car that stops by itself.
        MoveTowards traffic = Add<MoveTowards>(Make("traffic", null, 100, 0, 0));
        // Heads 1900 units along x from its start, and StopCar on the same object watches the bus.
        traffic.target = new Vector3(2000, 0, 0);
        traffic.speed = 10;
        StopCar stopCar = Add<StopCar>(traffic.gameObject);
        stopCar.car = traffic.gameObject;
        stopCar.bus = bus;
        MoveTowards truck = Add<MoveTowards>(Make("truck", null, -100, 0, 0));
        // The target is 20 units along z from where the truck starts.
        truck.target = new Vector3(-100, 0, 20);
        truck.speed = 10;
        truck.TruckSoundController = true;
        truck.willMoveBack = true;
        MoveTowards controlCar = Add<MoveTowards>(Make("controlCar", null, 0, 0, -100));
        controlCar.target = new Vector3(0, 0, -300);
        controlCar.speed = 10;
        controlCar.isOnControl = true;
        controlCar.timeToStop = 2;
        MoveTowardsStop van = Add<MoveTowardsStop>(Make("van", null, 0, 0, 200));
        // The van's stop is a separate object 20 units ahead of it.
        van.target = Make("vanStop", null, 0, 0, 220).transform;
        van.speed = 5;

        TopLights police = Add<TopLights>(Make("police", null, 200, 0, 0));
        police.Redlight = Add<Light>(Make("redLight", police.gameObject));
        police.Bluelight = Add<Light>(Make("blueLight", police.gameObject));
        GameObject walker = Make("walker", null, -50, 0, 50);
        Add<NavMeshAgent>(walker);
        // Three targets at z 70, 90 and 110, level with the walker.
        Add<ai>(walker).targets = Enumerable.Range(1, 3).Select(i => Make("walkerTarget" + i, null, -50, 0, 50 + 20 * i).transform).ToArray();
        GameObject officer = Make("officer", null, 0, 0, 50);
        Add<NavMeshAgent>(officer);
        Add<Animation>(officer);
        // This NavMesh component is given the bus as its target.
        Add<NavMesh>(officer).target = bus;

        // A closed chain of waypoints, so that each has a next one.
        WayPoint[] waypoints = Enumerable.Range(1, 3).Select(i => Add<WayPoint>(Make("waypoint" + i, null, 0, 0, 30 * i))).ToArray();
        waypoints[0].isStart = true;
        // (i + 1) % 3 makes waypoint3 point back to waypoint1.
        for (int i = 0; i < 3; i++)
            waypoints[i].next = waypoints[(i + 1) % 3];
        Add<StartMove>(Make("startMove"));
        Make("Ads");
    }

    // Four wheel colliders under a car (front left, front right, rear left, rear right), each with a
    // wheel that follows it.
    static WheelCollider[] Wheels(GameObject car) => new[] { "FL", "FR", "RL", "RR" }.Select((side, i) =>
    {
        // Local positions: FL (-1, 0, 2), FR (1, 0, 2), RL (-1, 0, -2), RR (1, 0, -2).
        WheelCollider collider = Add<WheelCollider>(Make(car.name + "_collider" + side, car, i % 2 == 0 ? -1 : 1, 0, i < 2 ? 2 : -2));
        collider.radius = 0.5f;
        collider.suspensionDistance = 0.2f;
        // The wheel object hangs from the car, not from its collider, and is linked to the
        // collider only through CorrespondingCollider.
        Add<WheelAlignment_Script>(Make(car.name + "_wheel" + side, car)).CorrespondingCollider = collider;
        return collider;
    }).ToArray();
}
