// The host's part: the build list and one builder a scene, each a hierarchy under one root holding
// the game's scripts with their inspector values set in code. No game logic lives here.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
    public const int Tracks = 14, ReversedTrack = 6, GateCrasherTrack = 12;
    public static readonly int[] TimedTracks = { 3, 7 };
    public static readonly string[] CarModels = { "205", "marv", "bimer", "fairlady", "fowR", "stiX" };
    public static readonly string[] PlayerCars =
    {
        "stock_coyote_player", "stock_falcon_player", "tuned_coyote_player", "tuned_falcon_player", "fowR_player", "stiX_player"
    };

    /// <summary>0 name entry, 1 main menu, 2 to 15 the tracks for map ids 0 to 13, 16 playground, 17 loading.</summary>
    public static void Register()
    {
        Host.AddLevel("enterName", EnterName);
        Host.AddLevel("mainMenu", MainMenu);
        for (int id = 0; id < Tracks; id++)
        {
            // A fresh copy is made each pass. Otherwise every lambda would share the one loop
            // variable, and each track builder would see 14 when it runs later.
            int map = id;
            Host.AddLevel("track" + map, () => Track(map));
        }
        // The playground reuses the track builder with map -1, which is neither reversed, timed
        // nor the gate crasher track.
        Host.AddLevel("playground", () => Track(-1));
        Host.AddLevel("loadingLevel", Loading);
    }

    /// <summary>
    /// Root sets this to the camera of the scene being built. MainMenu and Track read it only after
    /// calling Root.
    /// </summary>
    static GameObject camera;

    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // A new object starts at its parent's position. At sets a world position afterwards where
        // the place matters.
        go.transform.localPosition = Vector3.zero;
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The extra components go on first and T last, so they already exist when the caller reaches
    /// them: Trigger reads script.collider to find the BoxCollider added here.
    /// </summary>
    static T Add<T>(GameObject parent, string name, params Type[] more) where T : Component
    {
        GameObject go = Make(name, parent, more);
        return (T)go.AddComponent(typeof(T));
    }

    static GameObject At(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>A script on a trigger box at a place.</summary>
    static T Trigger<T>(GameObject parent, string name, float x, float z) where T : Component
    {
        T script = Add<T>(parent, name, typeof(BoxCollider));
        script.collider.isTrigger = true;
        At(script.gameObject, x, z);
        return script;
    }

    /// <summary>
    /// A 1-by-1 texture that carries only a name, which is what Program's show command prints.
    /// </summary>
    static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }

    /// <summary>Something to click: a renderer and a collider.</summary>
    static GameObject Button(string name, GameObject parent) { return Make(name, parent, typeof(Renderer), typeof(BoxCollider)); }

    static TextMesh Text(string name, GameObject parent, string text = "", bool clickable = false)
    {
        TextMesh mesh = Add<TextMesh>(parent, name, typeof(Renderer));
        mesh.text = text;
        // Clickable text gets a plain BoxCollider, not a trigger, so Host.Click can hit it and
        // show lists it as clickable.
        if (clickable) mesh.gameObject.AddComponent(typeof(BoxCollider));
        return mesh;
    }

    /// <summary>
    /// The label displays its own name and is clickable, so "click Play" hits the object that shows
    /// Play.
    /// </summary>
    static GameObject Label(string name, GameObject parent) { return Text(name, parent, name, true).gameObject; }

    static GameObject Root(string name)
    {
        GameObject root = Make(name, null);
        camera = Make("Main Camera", root, typeof(Camera), typeof(AudioListener));
        // The tag lets Camera.main, which looks for an active object tagged MainCamera, return
        // this camera.
        camera.tag = "MainCamera";
        return root;
    }

    static void EnterName()
    {
        GameObject root = Root("enterName");
        enterName entry = Add<enterName>(root, "nameEntry");
        entry.textName = Text("textName", root, "Your name:");
        entry.yourName = Text("yourName", root, "", true);
        entry.buttonMesh = Make("buttonMesh", root, typeof(Renderer));
        entry.spleshScreen = Make("spleshScreen", root, typeof(Renderer));
        Label("PlayerName", root);
        Label("done", root);
    }

    static void Loading()
    {
        GameObject root = Root("loadingLevel");
        Add<loadingLevel>(root, "loading").loadingText = Text("loadingText", root);
    }

    /// <summary>Makes the object a car model whose parts take the skin.</summary>
    static GameObject Model(GameObject model, Type skins)
    {
        model.AddComponent(skins);
        // The five skin parts come in a fixed order. The two skin scripts name the last field
        // differently (kridloRenderer and kridlo), so two branches fill the same objects.
        GameObject[] p = new GameObject[5];
        string[] names = { "kastl", "kapota", "naraznikPredni", "naraznikZadni", "kridlo" };
        for (int i = 0; i < 5; i++) p[i] = Make(names[i], model, typeof(Renderer));
        if (skins == typeof(playerManagerTextures))
        {
            var s = model.GetComponent<playerManagerTextures>();
            s.kastlRenderer = p[0]; s.kapotaRendrer = p[1]; s.naraznikPredni = p[2]; s.naraznikZadni = p[3]; s.kridloRenderer = p[4];
        }
        else
        {
            var s = model.GetComponent<AICarManagerTextures>();
            s.kastlRenderer = p[0]; s.kapotaRendrer = p[1]; s.naraznikPredni = p[2]; s.naraznikZadni = p[3]; s.kridlo = p[4];
        }
        return model;
    }

    static void MainMenu()
    {
        GameObject root = Root("mainMenu");
        mainMenu menu = (mainMenu)root.AddComponent(typeof(mainMenu));
        var parts = new GameObject[19];
        // Nineteen page objects are made. Only some get content below, but each keeps its own
        // index in menuParts.
        for (int i = 0; i < parts.Length; i++) parts[i] = Make("part" + i, root);
        menu.menuParts = parts;

        // 0: the title page.
        Text("title", parts[0], "RALLY");
        Label("Play", parts[0]);
        Label("Options", parts[0]);
        Label("Credits", parts[0]);
        GameObject exit = Label("Exit", parts[0]);
        ((exitButton)exit.AddComponent(typeof(exitButton))).renderPart = exit;
        pinControll pins = Add<pinControll>(parts[0], "pins");
        pins.redTexturePin = Tex("pinRed");
        pins.greenTexturePin = Tex("pinGreen");
        pins.pinsModels = new[] { Make("pin1", pins.gameObject, typeof(Renderer)), Make("pin2", pins.gameObject, typeof(Renderer)), Make("pin3", pins.gameObject, typeof(Renderer)) };

        // 1: the track groups; 2: back and title.
        for (int i = 1; i <= 4; i++) Label("mapPoint" + i, parts[1]);
        Label("Back", parts[2]);

        // 4: the cars, whose saved one the title page shows too; 5: the car arrows.
        menu.ifCarLockedText = Text("carLockText", parts[4]);
        TextMesh carInfo = Text("carInfo", parts[4]);
        for (int g = 1; g <= 3; g++) Label("carGroup" + g + "Select", parts[4]);
        Label("PlayFromCarSelect", parts[4]);
        Make("playMarker", parts[4], typeof(Renderer), typeof(playRendererOff));
        GameObject skins = Make("skins", parts[4], typeof(menuCarsSkins));
        for (int i = 1; i <= 5; i++) Label("carSkin" + i, skins);
        GameObject[] groups = { Make("carGroup1", parts[4]), Make("carGroup2", parts[4]), Make("carGroup3", parts[4]) };
        // Maps car id to group: ids 0 and 1 go to group 1, ids 2 to 4 to group 2, and id 5 to
        // group 3. This is the same split as carGroup1 to carGroup3 below.
        int[] groupOf = { 0, 0, 1, 1, 1, 2 };
        var cars = new GameObject[6];
        for (int id = 0; id < 6; id++)
        {
            carID car = Add<carID>(groups[groupOf[id]], "car" + id);
            // fj holds the car id, 0 to 5, the same index used for PlayerCars and CarModels.
            car.fj = id;
            car.desctription = CarModels[id];
            car.carInfoText = carInfo;
            // Each menu car gets its own five-part model under it, flagged as being in the menu.
            Model(Make(CarModels[id], car.gameObject), typeof(playerManagerTextures)).GetComponent<playerManagerTextures>().ifInMenu = true;
            cars[id] = car.gameObject;
        }
        menu.carGroup1 = new[] { cars[0], cars[1] };
        menu.carGroup2 = new[] { cars[2], cars[3], cars[4] };
        menu.carGroup3 = new[] { cars[5] };
        Add<carsInMenuFirts>(parts[0], "carsFirst").cars = cars;
        Label("carArrowLeft", parts[5]);
        Label("carArrowRight", parts[5]);

        // 9: the shown track.
        menu.ifLockedMapText = Text("mapLockText", parts[9]);
        TextMesh mapInfo = Text("mapInfo", parts[9]);
        Label("selectMap", parts[9]);
        Label("NextToCars", parts[9]);
        Make("doneMarker", parts[9], typeof(Renderer), typeof(doneRendererOff));

        // 10: options.
        GameObject mute = Text("muteOnOf", parts[10], "", true).gameObject;
        ((muteButton)mute.AddComponent(typeof(muteButton))).cameraObject = camera;
        Text("arcadeModeOnOf", parts[10], "", true).gameObject.AddComponent(typeof(arcadeModeButton));
        Text("setupOnOf", parts[10], "", true).gameObject.AddComponent(typeof(setupButton));
        carControllTypeMenu controls = Add<carControllTypeMenu>(parts[10], "controllType");
        controls.typeString = new[] { "keyboard", "touch buttons", "tilt" };
        controls.controllTypeText = Text("controllTypeText", controls.gameObject);
        Label("carControllArrowLeft", controls.gameObject);
        Label("carControllArrowRight", controls.gameObject);
        optionsEnterName name = Add<optionsEnterName>(parts[10], "optionsName");
        name.yourName = Text("yourName", name.gameObject, "", true);
        Label("yourNameEntered", name.gameObject);

        // 12: credits.
        Label("wwwWeb", Add<openWWW>(parts[12], "credits").gameObject);

        // 13: the three track groups, as unlockRightCars ranges them; 17: track arrows; 18: playground.
        int[][] ranges = { new[] { 0, 1, 2, 3, 4 }, new[] { 5, 6, 7, 8, 9 }, new[] { 10, 11, 12, 13 } };
        var mapGroups = new GameObject[3][];
        for (int g = 0; g < 3; g++)
        {
            GameObject group = Make("mapGroup" + (g + 1), parts[13]);
            mapGroups[g] = new GameObject[ranges[g].Length];
            for (int i = 0; i < ranges[g].Length; i++)
            {
                int id = ranges[g][i];
                mapID map = Add<mapID>(group, "map" + id);
                map.fo = id;
                // For example, id 3 gives "track3 (timed)", id 12 gives "track12 (gate crasher)",
                // and id 0 gives plain "track0".
                map.desctription = "track" + id + (Array.IndexOf(TimedTracks, id) >= 0 ? " (timed)" : id == GateCrasherTrack ? " (gate crasher)" : "");
                map.mapInfoText = mapInfo;
                mapGroups[g][i] = map.gameObject;
            }
        }
        menu.mapGroup1 = mapGroups[0];
        menu.mapGroup2 = mapGroups[1];
        menu.mapGroup3 = mapGroups[2];
        Label("mapArrowLeft", parts[17]);
        Label("mapArrowRight", parts[17]);
        Text("playgroundInfo", parts[18], "playground");
        Label("selectMap", parts[18]);
        Label("NextToCars", parts[18]);

        // Pages start hidden, as mainMenu.Start shows the title page.
        foreach (GameObject part in parts) part.SetActiveRecursively(false);
        // One flag per map id, 0 to 13, and one per car id, 0 to 5, in the same order as the ids
        // above.
        menu.races = new[] { 1, 1, 1, 1, 0, 1, 1, 1, 0, 0, 1, 1, 1, 0 };
        menu.carList = new[] { 1, 1, 0, 0, 0, 0 };
        menu.carGroupType1Active = menu.carGroupType2Active = menu.carGroupType3Active = 1;
    }

    static GameObject PlayerCar(string name, string model)
    {
        // The car's tree is a root holding the Rigidbody, a body child, and under the body a
        // collider tagged Player. Program walks two parents up from that collider to reach the
        // root.
        GameObject car = Make(name, null, typeof(Rigidbody));
        Make("collider", Make("body", car), typeof(BoxCollider)).tag = "Player";
        Model(Make(model, car), typeof(playerManagerTextures));
        // The whole tree is taken out of the scene, so this car takes part only once it is
        // instantiated.
        Host.Prefab(car);
        return car;
    }

    static void AICar(string name, GameObject root, GameObject waypoints, bool reversed, float x, float z)
    {
        // The AI car is built with no parent and made a prefab, then cloned into the scene under
        // the root. Only the clone takes part.
        AICar_Script ai = Add<AICar_Script>(null, name, typeof(Rigidbody), typeof(AudioSource));
        ai.FrontLeftWheel = Add<WheelCollider>(ai.gameObject, "wheelFL");
        ai.FrontRightWheel = Add<WheelCollider>(ai.gameObject, "wheelFR");
        ai.GearRatio = new[] { 4.3f, 2.7f, 1.9f, 1.4f, 1.1f };
        ai.waypointContainer = waypoints;
        ai.reverseAiPoint = reversed;
        Model(ai.gameObject, typeof(AICarManagerTextures));
        Host.Prefab(ai.gameObject);
        // Instantiate maps references inside the tree to the copies, so the clone's wheel fields
        // point to its own wheels. waypointContainer lies outside the tree, so it stays the shared
        // waypoints object.
        var clone = (GameObject)Object.Instantiate(ai.gameObject, new Vector3(x, 0, z), Quaternion.identity);
        clone.transform.parent = root.transform;
    }

    /// <summary>A square circuit of 200 by 200 starting at the origin; map -1 is the playground.</summary>
    static void Track(int map)
    {
        // Only map 6 runs reversed. The flag goes to the scripts and swaps the two lap triggers,
        // while the corner list stays the same.
        bool reversed = map == ReversedTrack;
        GameObject root = Root(map < 0 ? "playground" : "track" + map);

        // The fade and quality scripts go on the camera that Root has just made.
        fadeCamera fade = (fadeCamera)camera.AddComponent(typeof(fadeCamera));
        fade.cookShadersCover = new Material(Shader.Find("Particles/Additive")) { mainTexture = Tex("cover") };
        qualitySettings quality = (qualitySettings)camera.AddComponent(typeof(qualitySettings));
        quality.mainCameraObject = camera.GetComponent<Camera>();
        quality.bloom = (BloomAndLensFlares)camera.AddComponent(typeof(BloomAndLensFlares));
        quality.ssaoe = (SSAOEffect)camera.AddComponent(typeof(SSAOEffect));
        quality.aaEffect = (AntialiasingAsPostEffect)camera.AddComponent(typeof(AntialiasingAsPostEffect));
        quality.sceneLight = Add<Light>(root, "Light");
        quality.sceneMaterials = new[] { new Material((Shader)null) { name = "road" } };

        // The corners of the square in list order, shared by the control points and the waypoints:
        // (0,0), (0,200), (200,200), (200,0).
        float[,] corners = { { 0, 0 }, { 0, 200 }, { 200, 200 }, { 200, 0 } };
        detectLeavRaceArea area = Add<detectLeavRaceArea>(root, "controlPoints");
        area.zpet = reversed;
        waypointManager waypointSet = Add<waypointManager>(root, "waypoints");
        waypointSet.rotate = reversed;
        GameObject waypoints = waypointSet.gameObject;
        for (int i = 0; i < 4; i++)
        {
            At(Make("cp" + i, area.gameObject), corners[i, 0], corners[i, 1]);
            At(Make("wp" + i, waypoints, typeof(Renderer)), corners[i, 0], corners[i, 1]);
        }

        // Laps: 1 and 2 on the far sides, 3 on the start line; the car starts just before it.
        Trigger<roundCountTrigger>(root, "lapTrigger1", reversed ? 200 : 0, 100).idTCountTrigger = 1;
        Trigger<roundCountTrigger>(root, "lapTrigger2", reversed ? 0 : 200, 100).idTCountTrigger = 2;
        roundCountMain finish = Trigger<roundCountMain>(root, "lapTrigger3", 0, 0);
        finish.firstTrigger = finish.secondTrigger = true;
        // lastID equals the highest lap trigger id set above, 2.
        finish.lastID = 2;

        levelControll race = Add<levelControll>(root, "levelControll");
        race.cars = new GameObject[6];
        // Six player car prefabs are made; index i pairs PlayerCars[i] with CarModels[i], the same
        // index the menu gives car i.
        for (int i = 0; i < 6; i++) race.cars[i] = PlayerCar(PlayerCars[i], CarModels[i]);
        // The start is five units before lap trigger 3 at the origin, on the x = 0 side.
        race.playerStartPosition = At(Make("start", root), 0, -5).transform;
        race.pauseButtonTexture = Tex("pauseButton");
        race.wrongWayTexture = Tex("wrongWay");
        race.startCountTextures = new[] { Tex("count3"), Tex("count2"), Tex("count1"), Tex("countGo") };
        race.endRaceTextures = new[] { Tex("result1st"), Tex("result2nd"), Tex("result3rd"), Tex("result4th"), Tex("resultInTime"), Tex("resultTimeOver") };
        race.endMenuPlanes = new[] { Button("mainMenuEnd", race.gameObject), Button("nextRaceEnd", race.gameObject), Button("restartEnd", race.gameObject), Make("resultPlane", race.gameObject, typeof(Renderer)) };
        race.maxNumberLoops = 3;
        race.timeToStart = 4;
        // Only maps 3 and 7 are timed; the playground's -1 is not in TimedTracks.
        race.timeRace = Array.IndexOf(TimedTracks, map) >= 0;

        ingameMenu pause = Add<ingameMenu>(root, "ingameMenu");
        pause.endRace = false;
        pause.menuParts = new[] { Button("continue", pause.gameObject), Button("restart", pause.gameObject), Button("mainMenu", pause.gameObject) };
        GUITexture pauseImage = Add<GUITexture>(root, "pauseButton");
        pauseImage.gameObject.AddComponent(typeof(pauseButton));
        pauseImage.texture = Tex("pauseButton");
        pauseImage.transform.position = new Vector3(0, 1, 0);
        // Position (0, 1) puts the image at the top left of the viewport, and the inset hangs a
        // 60-pixel square down from there. On a 1024 by 768 screen, HitTest accepts x from 0 to 60
        // and y from 708 to 768, so "tap 30 740" hits it.
        pauseImage.pixelInset = new Rect(0, -60, 60, 60);

        Add<startSemafor>(root, "semafor", typeof(Renderer)).textures = new Texture[] { Tex("lights0"), Tex("lights1"), Tex("lights2"), Tex("lights3"), Tex("lights4") };
        Add<ingamePlayerPosGUI>(root, "playerPos", typeof(GUIText));
        touchGUI touch = Add<touchGUI>(root, "touchGUI");
        touch.brake = Make("brake", touch.gameObject, typeof(GUITexture)).transform;
        touch.handBrake = Make("handBrake", touch.gameObject, typeof(GUITexture)).transform;
        // guiTexture reaches the GUITexture that Make added to the same object.
        touch.brake.guiTexture.texture = Tex("brake");
        touch.handBrake.guiTexture.texture = Tex("handBrake");
        Add<shadowCar>(root, "carShadow", typeof(Renderer));
        Add<rendererDisable>(root, "hiddenMesh", typeof(Renderer));

        string[] ai = { "205AI", "TruckAI", "AI_stix" };
        // x = 4i - 4 places the three AI cars at -4, 0 and 4, all at z = -10, behind the player
        // start at z = -5.
        for (int i = 0; i < ai.Length; i++) AICar(ai[i], root, waypoints, reversed, 4 * i - 4, -10);

        if (map == GateCrasherTrack) GateCrasher(root);
    }

    static void GateCrasher(GameObject root)
    {
        gateCrasherControll control = Add<gateCrasherControll>(root, "gateCrasher", typeof(GUIText));
        // text is the GUIText added together with the script on the same object.
        control.text = control.guiText;
        control.pointsStandalone = 30;
        control.minPoints = 10;
        for (int i = 1; i <= 3; i++)
        {
            // The gates stand at z 60, 120 and 180 along the x = 0 side. The third is named
            // gateEnd and is the only one with endPoint set.
            gateCrasherBox gate = Trigger<gateCrasherBox>(control.gameObject, i < 3 ? "gate" + i : "gateEnd", 0, 60 * i);
            gate.gameObject.AddComponent(typeof(AudioSource));
            gate.endPoint = i == 3;
        }
        // The crash gate stands at z 30, before the first gate, with two rendered parts.
        gateCrasherTriggerBox crash = Trigger<gateCrasherTriggerBox>(root, "crashGate", 0, 30);
        crash.gateCrasherParts = new[] { Make("crashPart1", crash.gameObject, typeof(Renderer)), Make("crashPart2", crash.gameObject, typeof(Renderer)) };
    }
}
