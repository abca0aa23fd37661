using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: the build list, each scene's objects with the names, tags, layers,
/// children and fields that the scripts look up, frames of 1/30 s, taps and the screen as text.
/// Clips and textures are blank placeholders with names and lengths: the art is missing.
/// </summary>
public static class Host
{
    /// <summary>
    /// Seconds per frame. Run turns a wait into a count of these frames, so a wait of 1 s is 30
    /// frames.
    /// </summary>
    public const float Step = 1 / 30f;

    /// <summary>
    /// The order is the build index that Application.LoadLevel(int) maps through: Splash is 0,
    /// WolfSelection 1, L1 to L10 are 2 to 11, and LevelSelection is 12.
    /// </summary>
    public static readonly string[] BuildList =
        { "Splash", "WolfSelection", "L1", "L2", "L3", "L4", "L5", "L6", "L7", "L8", "L9", "L10", "LevelSelection" };

    // What a tap on each button of the scene reaches, as the scene wires it.
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Build sets this whenever it builds a scene, and Frame clears it before each frame, so after
    /// Engine.Frame it tells whether that frame loaded a scene.
    /// </summary>
    static bool built;

    /// <summary>Builds the scene, the main menu unless another is named, and runs its first frame.</summary>
    public static void Start(string scene = "Splash")
    {
        Engine.buildList = BuildList;
        Engine.sceneBuilder = Build;
        Engine.Load(scene);
        // Load only builds the objects; this frame runs their Start and their first Update.
        Engine.Frame(Step);
    }

    public static void Run(float seconds)
    {
        // The frame count is seconds / Step, rounded. A wait of 0.5 s runs 15 frames, while a wait
        // of 0.01 s rounds 0.3 to 0 and runs none. A frame that loads a scene adds an extra engine
        // frame, so more frames than this count can run.
        for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
    }

    /// <summary>Taps the active button of that name, then runs a frame; false when there is none.</summary>
    public static bool Tap(string name)
    {
        GameObject button = GameObject.Find(name);
        Action onTap;
        // A DialogButton is tapped by sending OnMouseDown, which raises its TouchDown_Click_Event.
        // Any other object counts as a button only if a layout registered its name through Button.
        if (button != null && button.GetComponent<DialogButton>() != null) button.SendMessage("OnMouseDown");
        else if (button != null && buttons.TryGetValue(name, out onTap)) onTap();
        else
        {
            // Nothing was tapped, so no frame runs.
            Console.WriteLine("No button named " + name + " on the screen");
            return false;
        }
        Frame();
        return true;
    }

    // A frame; when it loads a scene, the next one too, so that the new scene has started.
    static void Frame()
    {
        built = false;
        Engine.Frame(Step);
        // Only one extra frame is run. If that second frame loads yet another scene, that scene is
        // built but its Start waits for the next call.
        if (built) Engine.Frame(Step);
    }

    /// <summary>Places the object of that name, then runs a frame; false when there is none.</summary>
    public static bool Move(string name, Vector3 position)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("No object named " + name + " in the scene");
            return false;
        }
        // The object is placed before the frame runs, so that frame's Update calls and trigger
        // checks already see the new position.
        target.transform.position = position;
        Frame();
        return true;
    }

    /// <summary>The scene's name, each active object with what it shows, and the arrows of the last frame.</summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        // Each object gets one line: its name and position always, then any label, sprite,
        // texture, playing animation and music that it has.
        foreach (GameObject g in GameObject.FindObjectsOfType<GameObject>())
        {
            List<string> shows = new List<string> { g.name, "at " + g.transform.position };
            UILabel label = g.GetComponent<UILabel>();
            UIButton button = g.GetComponent<UIButton>();
            AudioSource music = g.audio;
            if (label != null) shows.Add("label \"" + label.text + "\"");
            if (button != null) shows.Add("sprite " + button.normalSprite);
            if (g.renderer != null && g.renderer.material.mainTexture != null) shows.Add("texture " + g.renderer.material.mainTexture.name);
            if (g.animation != null && g.animation.isPlaying) shows.Add("playing " + g.animation.playingClip);
            if (music != null && music.clip != null) shows.Add("music " + music.clip.name + (music.isPlaying ? " playing" : " paused"));
            screen.AppendLine("  " + string.Join(", ", shows));
        }
        // Engine clears GUI.drawn before each frame's OnGUI pass and on every scene load, so it
        // holds only what the last frame drew.
        foreach (var arrow in GUI.drawn)
            screen.AppendLine(string.Format("  drawn {0} at ({1:0}, {2:0}) turned {3:0}", arrow.image.name, arrow.position.x, arrow.position.y, arrow.angle));
        return screen.ToString();
    }

    static void Build(string scene)
    {
        // Clearing the table drops the previous scene's taps, whose targets the load has just
        // marked destroyed; the layout below fills it again.
        built = true;
        buttons.Clear();
        if (scene == "Splash") Menu();
        else if (scene == "WolfSelection") WolfSelection();
        else if (scene == "LevelSelection") LevelSelection();
        else Level();
    }

    // A new object, placed at the position from its parent's.
    static GameObject Make(string name, GameObject parent = null, Vector3 position = default(Vector3))
    {
        GameObject g = new GameObject(name);
        // The position is an offset from the parent's world position. A child made at
        // default(Vector3) sits exactly on its parent, as LeopardTrigger sits on Leopard.
        g.transform.position = position + (parent == null ? Vector3.zero : parent.transform.position);
        // The parent is set after the world position; with no parent, the object stays at the
        // root.
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static GameObject Hidden(string name)
    {
        GameObject g = Make(name);
        // The object starts inactive. The level layout makes its pop-up panels and loading screens
        // this way and gives them their buttons as children.
        g.SetActive(false);
        return g;
    }

    /// <summary>An NGUI button whose tap sends the method to the target, with the button as its argument.</summary>
    static UIButton Button(string name, GameObject parent, Component target, string method)
    {
        UIButton button = Make(name, parent).AddComponent<UIButton>();
        // The sprite takes the button's name, which is what Show prints for it.
        button.normalSprite = name;
        // The closure keeps the target, the method and this UIButton, and passes the UIButton as
        // the message argument. A second button with the same name in one scene replaces the first
        // one's entry.
        buttons[name] = () => target.SendMessage(method, button);
        return button;
    }

    static AudioClip Clip(string name, float length)
    {
        // A placeholder with only a name and a length in seconds; it holds no sound.
        return new AudioClip { name = name, length = length };
    }

    static AnimationClip AddClip(Animation animation, string name, float length)
    {
        // The clip is registered under its own name and also returned, so that callers such as
        // Animal can store it in script fields.
        AnimationClip clip = new AnimationClip { name = name, length = length };
        animation.AddClip(clip, name);
        return clip;
    }

    static MusicSoundState Music(string name, string music)
    {
        GameObject g = Make(name);
        // A null music name leaves the source with no clip, as the level layout asks; any other
        // name gives a 60 s clip of that name.
        g.AddComponent<AudioSource>().clip = music == null ? null : Clip(music, 60);
        MusicSoundState state = g.AddComponent<MusicSoundState>();
        // Every scene's MusicSoundState gets the same five effect clips, with lengths from 0.2 s
        // for the button to 3 s for the howl.
        state.buttonSound = Clip("button", 0.2f);
        state.howlSound = Clip("howl", 3);
        state.biting = Clip("biting", 1);
        state.cameraStarting = Clip("camera starting", 1);
        state.attackSound = Clip("attack", 2);
        return state;
    }

    static Camera MainCamera(Vector3 position)
    {
        GameObject g = Make("Main Camera", null, position);
        // MainCamera is the tag by which Unity's Camera.main finds the main camera.
        g.tag = "MainCamera";
        return g.AddComponent<Camera>();
    }

    static void Menu()
    {
        MusicSoundState music = Music("MusicObject", "menu music");
        levelManage menu = music.gameObject.AddComponent<levelManage>();
        menu.mainCamera = MainCamera(new Vector3(0, 2, -10)).gameObject;
        // The settings layer starts hidden, 0.15 above the origin, and the Music and Sound buttons
        // below are made as its children.
        menu.settingLayer = Make("SettingLayer", null, new Vector3(0, 0.15f, 0));
        menu.settingLayer.SetActive(false);
        menu.MusicButtton = Button("Music", menu.settingLayer, menu, "MusicButtonClick");
        menu.SoundButton = Button("Sound", menu.settingLayer, menu, "SoundButtonClick");
        menu.buttonTap = music.buttonSound;
        Button("Setting", null, menu, "SettingButtonClick");
        Button("Start", null, menu, "Level_Start");
        Button("MoreGames", null, menu, "moreGame");
        Button("RateUs", null, menu, "RateUS");
        // The privacy button's target is its own PrivacyPolicy object, not levelManage.
        Button("Privacy", null, Make("PrivacyPolicy").AddComponent<PrivacyPolicy>(), "PP__PrivacyPolicy");
    }

    static void WolfSelection()
    {
        MusicSoundState hud = Music("HUDCamera", "menu music");
        // In this scene, the HUD camera also carries the music and the effect clips.
        hud.gameObject.AddComponent<Camera>();
        WolfSelectionBehaviour selection = Make("WolfSelection").AddComponent<WolfSelectionBehaviour>();
        // Next, Prev and Play are DialogButtons, so Tap reaches them through OnMouseDown rather
        // than the tap table, which stays empty in this scene.
        selection.nextButton = Make("Next").AddComponent<DialogButton>().gameObject;
        selection.prevButton = Make("Prev").AddComponent<DialogButton>().gameObject;
        selection.playButton = Make("Play").AddComponent<DialogButton>().gameObject;
        GameObject wolf = Make("Wolf");
        AddClip(wolf.AddComponent<Animation>(), "howl", 3);
        selection.wolfText = Make("WolfText", wolf);
        // A Renderer on the wolf's text, so that Show can print the texture it displays.
        selection.wolfText.AddComponent<Renderer>();
        selection.loadingScreen = Hidden("Loading");
    }

    static void LevelSelection()
    {
        LevelSelectionBehaviour selection = Music("MusicObject", "menu music").gameObject.AddComponent<LevelSelectionBehaviour>();
        selection.levels = new GameObject[10];
        selection.UnlockButton = new UIButton[10];
        for (int i = 0; i < 10; i++)
        {
            // Card 1 sits at x 0 and cards 2 to 10 all sit at x 3. Each card has a number button
            // as a child, named "1" to "10", and each button sends LoadLevel with itself as the
            // argument.
            selection.levels[i] = Make("Card" + (i + 1), null, new Vector3(i == 0 ? 0 : 3, 0, 0));
            selection.UnlockButton[i] = Button((i + 1).ToString(), selection.levels[i], selection, "LoadLevel");
        }
        selection.nextbutton = Button("Next", null, selection, "nextBtnFunction").gameObject;
        selection.backbutton = Button("Prev", null, selection, "prevBtnFunction").gameObject;
        // The Prev button, stored in backbutton, starts hidden; Back is a separate button that
        // sends backBtnClick.
        selection.backbutton.SetActive(false);
        Button("Back", null, selection, "backBtnClick");
    }

    static void Level()
    {
        // A MusicObject whose source has no clip, kept for its effect clips; the level's music
        // plays from the camera instead.
        Music("MusicObject", null);
        Camera camera = MainCamera(new Vector3(0, 5, -10));
        AudioSource levelMusic = camera.gameObject.AddComponent<AudioSource>();
        levelMusic.clip = Clip("level music", 60);
        // The level music is started here, so it is already playing before any script's Start
        // runs.
        levelMusic.Play();
        GamePlayTapBehaviour play = camera.gameObject.AddComponent<GamePlayTapBehaviour>();
        LevelController level = camera.gameObject.AddComponent<LevelController>();

        GameObject leopard = Make("Leopard");
        Animation leopardAnimation = leopard.AddComponent<Animation>();
        AddClip(leopardAnimation, "roar", 2);
        AddClip(leopardAnimation, "idle", 1);
        // The leopard gets a solid 2-unit box. Its child LeopardTrigger gets an 8-unit trigger
        // box, and Engine reports a pair only when one side is a trigger, so contacts around the
        // leopard reach the scripts on that child.
        leopard.AddComponent<Collider>().size = new Vector3(2, 2, 2);
        GameObject reach = Make("LeopardTrigger", leopard);
        reach.AddComponent<AudioSource>();
        Collider trigger = reach.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(8, 8, 8);
        GameObject terrain = Make("Terrain", null, new Vector3(0, -0.5f, 0));
        terrain.tag = "Terrain";
        terrain.layer = 8;
        // Centred at y -0.5 with a height of 1, the terrain's top face lies at y 0; it is tagged
        // Terrain and placed on layer 8.
        terrain.AddComponent<Collider>().size = new Vector3(400, 1, 400);

        GameObject controls = Make("Controls");
        GameObject joyStick = Make("JoyStick", controls);
        joyStick.AddComponent<JoyStickAnimationState>().player = leopard;
        GameObject timePanel = Make("TimePanel");
        GameObject scoreTime = Make("ScoreTime");
        TimerScores timer = scoreTime.AddComponent<TimerScores>();
        // The clock starts at 120 s, and the score label starts at "0".
        timer.myTimer = 120;
        timer.myLabel = Make("TimeLabel", timePanel).AddComponent<UILabel>();
        timer.scoreLabel = Make("ScoreLabel", scoreTime).AddComponent<UILabel>();
        timer.scoreLabel.text = "0";
        GameObject howlPanel = Make("HowlPanel");
        Button("Howl", howlPanel, play, "HowlButtonFunction");
        Button("MusicToggle", howlPanel, play, "musicToggleFunction");
        GameObject homePause = Make("HomePause");
        Button("Home", homePause, play, "homeButtonClickFunction");
        Button("Pause", homePause, play, "pauseButtonClickFunction");
        GameObject homePanel = Hidden("HomePanel");
        Button("Yes", homePanel, play, "yesButton");
        Button("No", homePanel, play, "NoButton");
        GameObject pausePanel = Hidden("PausePanel");
        Button("Resume", pausePanel, play, "resumeButton");
        Button("Restart", pausePanel, play, "restartButton");
        Button("PauseHome", pausePanel, play, "HomeButton");
        GameObject gameOver = Hidden("GameOverPanel");
        Button("Retry", gameOver, play, "RetryButtonFunction");
        Button("Menu", gameOver, play, "playButtonFunction");
        GameObject complete = Hidden("LevelComplete");
        // Two buttons in LevelComplete send NextButton; only the one named Next is handed to
        // LevelController as nextbutton.
        GameObject next = Button("Next", complete, play, "NextButton").gameObject;
        Button("Next_CButton", complete, play, "NextButton");
        Button("Replay", complete, play, "restartButton");
        Button("CompleteHome", complete, play, "HomeButton");

        // TimerScores, GamePlayTapBehaviour and LevelController share the same panel objects, each
        // through its own field names.
        timer.gameOverPanel = gameOver;
        timer.timerPanel = timePanel;
        timer.howlPanel = howlPanel;
        timer.controls = controls;
        play.player = leopard;
        play.controls = controls;
        play.joyStick = joyStick;
        play.MainCamera = camera.gameObject;
        play.GameOverPanel = gameOver;
        play.HomePanel = homePanel;
        play.PausePanel = pausePanel;
        play.MissionCompletePanel = complete;
        play.PanelTime = timePanel;
        play.PanelScore = scoreTime;
        play.PanelHowl = howlPanel;
        play.loadingScreen = Hidden("Loading");
        level.Controls = controls;
        level.HowlButton = howlPanel;
        level.HomePause = homePause;
        level.LevelComplete = complete;
        level.nextbutton = next;
        level.scorePanel = scoreTime;
        // ScoreTime fills both scorePanel and scoreTime.
        level.scoreTime = scoreTime;

        AnimalHit hit = reach.AddComponent<AnimalHit>();
        GameObject prefabs = Hidden("Prefabs");
        // RedBlood sits under the hidden Prefabs object.
        hit.redBlood = Make("RedBlood", prefabs);
        // The leopard fills both TargetBlood and Player.
        hit.TargetBlood = leopard;
        hit.Player = leopard;
        hit.MainCam = camera;
        hit.scoreTime = scoreTime;
        hit.controls = controls;
        hit.attackSequence = Clip("attack sequence", 2);
        hit.leopardAnimator = leopard.AddComponent<Animator>();

        // One arrow texture is shared by every animal's AnimalPointer and by the running stag's
        // arrowTest, and Show prints its name for each arrow drawn.
        Texture arrow = new Texture { name = "arrow" };
        // Each animal starts at the first corner of its own square path: Zebra1's centre (0, 0,
        // 40) places it at (-10, 0, 30).
        Animal("Zebra1", "Zebra", new Vector3(0, 0, 40), "death", leopard, camera, arrow);
        Animal("Zebra2", "Zebra", new Vector3(45, 0, 0), "death", leopard, camera, arrow);
        Animal("Hippo", "Hippo", new Vector3(-45, 0, 0), "death", leopard, camera, arrow);
        Animal("Stag", "Stag", new Vector3(0, 0, -45), "Dead Stag", leopard, camera, arrow);
        Animal("Bear", "Bear", new Vector3(45, 0, 45), "Dead_Bear", leopard, camera, arrow);

        // RunningStag gets a tag and a running clip but no collider, and it follows a path centred
        // at (0, 0, 90).
        GameObject runner = Make("RunningStag");
        runner.tag = "Stag";
        AddClip(runner.AddComponent<Animation>(), "Running Stag", 1);
        AnimalRunning running = runner.AddComponent<AnimalRunning>();
        running.path = Path("Path RunningStag", new Vector3(0, 0, 90));
        running.AnimalAnim = runner.transform;
        arrowTest pointer = Make("ArrowTest").AddComponent<arrowTest>();
        pointer.goTarget = runner.transform;
        pointer.targetArrow = arrow;
    }

    /// <summary>A square loop of side 20 around the centre.</summary>
    static iTweenPath Path(string name, Vector3 centre)
    {
        iTweenPath path = Make(name).AddComponent<iTweenPath>();
        // There are five nodes, and the last repeats the first so the loop closes. With centre
        // (45, 0, 0) they run (35, 0, -10), (55, 0, -10), (55, 0, 10), (35, 0, 10), (35, 0, -10).
        path.nodes = new[] { new Vector3(-10, 0, -10), new Vector3(10, 0, -10), new Vector3(10, 0, 10), new Vector3(-10, 0, 10), new Vector3(-10, 0, -10) }
            .Select(n => centre + n).ToArray();
        return path;
    }

    static void Animal(string name, string tag, Vector3 centre, string death, GameObject leopard, Camera camera, Texture arrow)
    {
        iTweenPath path = Path("Path " + name, centre);
        GameObject animal = Make(name, null, path.nodes[0]);
        animal.tag = tag;
        // A 1.5-unit capsule, which can overlap the leopard's 8-unit trigger box once the animal
        // is close enough.
        animal.AddComponent<CapsuleCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
        Animation animation = animal.AddComponent<Animation>();
        AddClip(animation, death, 1.5f);
        AudioSource scare = animal.AddComponent<AudioSource>();
        // The scare sound source starts disabled.
        scare.enabled = false;
        VicinityCheck flee = animal.AddComponent<VicinityCheck>();
        flee.player = leopard;
        flee.pathGameObj = path.gameObject;
        flee.IdleAnimation = AddClip(animation, "idle", 1);
        // Stags use the Running Stag clip and every other animal uses one named run; both clips
        // are also stored in VicinityCheck's fields.
        flee.RunningAnimation = AddClip(animation, tag == "Stag" ? "Running Stag" : "run", 1);
        AnimalPointer pointer = animal.AddComponent<AnimalPointer>();
        pointer.targetArrow = arrow;
        pointer.cam = camera;
        pointer.camObject = camera.gameObject;
        animal.AddComponent<GravityScript>();
        animal.AddComponent<GroundAnimal>();
        // The blood child keeps the name khoon, starts at zero scale and is hidden.
        GameObject blood = Make("khoon", animal);
        blood.transform.localScale = Vector3.zero;
        blood.SetActive(false);
    }
}
