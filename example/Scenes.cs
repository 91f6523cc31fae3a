/*
 * Builds every scene of the game in code and registers each builder with the host under its scene
 * name. Scene builders call part builders (audio manager, camera, the two canvases), and those
 * call small helpers that create a GameObject, parent it and set its local position. Level serves
 * the three level names and "DEMOscene", and Multiplayer calls it too, so all of them share one
 * layout. Child order is part of the contract: Program reads texts and parts by child index, so a
 * new child must go after the ones it reads. Objects that start inactive are invisible to
 * GameObject.Find, so they reach their scripts through fields.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, made in code: each holds the objects, names, tags, layers, child order and
/// inspector values that its scripts look up. Art is a blank placeholder.
/// Build order: the normal levels are last and consecutive (InGamePauseScript.GoToNextLevel).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names do three jobs: scene names (AddAll), map marker names and
    /// MapNewScript.allLevelName. Adding a level here therefore adds its scene, its marker and its
    /// panel entry together.
    /// </summary>
    static readonly string[] levelNames = { "Level1", "Level2", "Level3" };

    /// <summary>
    /// Together these give the AudioManager's fifteen entries. Every audio name assigned elsewhere
    /// in this file (startMusic, stopMusic, playThisAudio, descendMusic and the rest) is one of
    /// them, and a name not listed here has no Sound to match.
    /// </summary>
    static readonly string[] soundNames = { "Hook", "Bing", "Regen", "Flag", "woodTurning", "Cracking1", "Cracking2", "pukk1", "pukk2", "pukk3" };
    static readonly string[] musicNames = { "MenuSong", "Environment", "LevelMusic", "SpeedSound", "CubMusic" };
    /// <summary>
    /// This is the music list without "MenuSong". The menu's stopMusic and the pause canvas's
    /// stopAllMusic both use it.
    /// </summary>
    static readonly string[] levelMusic = { "Environment", "LevelMusic", "SpeedSound", "CubMusic" };

    /// <summary>
    /// The scenes are added in the order of these calls. Level is registered once for "DEMOscene"
    /// and once for each level name, so those scenes get identical objects.
    /// </summary>
    public static void AddAll()
    {
        Host.AddScene("Splash", Splash);
        Host.AddScene("Menu", Menu);
        Host.AddScene("Story", Story);
        Host.AddScene("Map", Map);
        Host.AddScene("DEMOscene", Level);
        Host.AddScene("Multiplayer", Multiplayer);
        for (int i = 0; i < levelNames.Length; i++)
        {
            Host.AddScene(levelNames[i], Level);
        }
    }

    // ************************************************** SCENES **************************************************

    static void Splash()
    {
        MakeAudioManager();
        GameObject splash = Make("SplashScreen");
        splash.AddComponent<Animator>();
        splash.AddComponent<SplashScreenAudioScript>().loadSceneName = "Menu";
    }

    static void Menu()
    {
        MakeAudioManager();
        GameObject cam = MainCamera();
        cam.AddComponent<CameraRandomColourScript>().randomColour = new Color[]
        {
            new Color(0.4f, 0.7f, 0.9f, 1), new Color(0.9f, 0.7f, 0.4f, 1), new Color(0.5f, 0.9f, 0.5f, 1)
        };

        StartStopMusicScript music = Make("Music").AddComponent<StartStopMusicScript>();
        music.startMusic = new string[] { "MenuSong" };
        music.stopMusic = levelMusic;

        GameObject deleteObj = Make("DeleteRecords");
        GameObject delSafeImage = Make("DeleteSafe", deleteObj);
        delSafeImage.AddComponent<Image>();
        // The confirmation image is hidden, and then its parent is. Because both start inactive,
        // GameObject.Find cannot reach them, so MenuStartGame receives them through deleteObj and
        // delSafeImage.
        delSafeImage.SetActive(false);
        deleteObj.SetActive(false);

        GameObject startMenu = Make("StartMenu");
        startMenu.AddComponent<Animator>();
        MenuStartGame menuScript = startMenu.AddComponent<MenuStartGame>();
        menuScript.deleteObj = deleteObj;
        menuScript.delSafeImage = delSafeImage;
        Make("OldMenu").AddComponent<Animator>();

        // Falls sits at (-6, -4). Its icon is child 0 and its text child 1, the child Program
        // reads for the falls count. GetDeathNumberScript is added only after both children exist.
        GameObject falls = Make("Falls", null, -6, -4);
        Make("FallsIcon", falls).AddComponent<Image>();
        MakeText("FallsText", falls, "");
        falls.AddComponent<GetDeathNumberScript>();

        // the menu's rope hangs from "HookEmpty" to the "Hook"
        MakeRect("HookEmpty", 0, 5);
        MakeRect("Hook", 0, 2).AddComponent<RandomisePositionInMenu>();
        Line("Rope", null, 2).AddComponent<MenuRopAnim>();

        // three ropes from one knot to the drifting menu items
        GameObject knot = Make("RopeConnect", null, 0, 5);
        RectTransform[] items = new RectTransform[3];
        string[] itemNames = { "StartItem", "StoryItem", "RateItem" };
        for (int i = 0; i < items.Length; i++)
        {
            Line("RopeLine" + (i + 1), knot, 2);
            // MakeRect, not Make, gives the item a RectTransform, so the cast below succeeds; with
            // a plain Transform the cast would throw InvalidCastException. Item i sits at x = -3 +
            // 3i, so at -3, 0 and 3, all at y 0.
            GameObject item = MakeRect(itemNames[i], -3 + 3 * i, 0);
            item.AddComponent<Image>();
            item.AddComponent<RandomisePositionInMenu>();
            items[i] = (RectTransform)item.transform;
        }
        // connectTo is assigned after the loop, when all three items exist. RopeLine1-3 are the
        // knot's children 0-2, in item order.
        knot.AddComponent<NewMenuRopeConnect>().connectTo = items;

        MakeSprite("Cursor").AddComponent<EmptyCursor>();
    }

    static void Story()
    {
        MakeAudioManager();
        MainCamera();
        GameObject story = Make("Story");
        story.AddComponent<Animator>();
        story.AddComponent<CameraPanning>();
        Make("Hand").AddComponent<Image>().sprite = new Sprite();
        Make("StoryStart").AddComponent<StoryStartMenuScript>();
    }

    static void Map()
    {
        MakeAudioManager();
        MainCamera();

        // the level markers, joined by the "MapLine"
        Line("MapLine", null, levelNames.Length);
        // MapLine, made just above, gets one point per level name (three here). It is a root
        // object, not a child of MapMarkers.
        GameObject markers = Make("MapMarkers");
        for (int i = 0; i < levelNames.Length; i++)
        {
            // Marker i sits at x = -4 + 4i and y = i % 2, so the markers zigzag: (-4, 0), (0, 1),
            // (4, 0). Each marker's only child is its "<level>Champion" text, made before
            // MapScript is added.
            GameObject marker = Make(levelNames[i], markers, -4 + 4 * i, i % 2);
            MakeText(levelNames[i] + "Champion", marker, "");
            marker.AddComponent<MapScript>();
        }
        // MapLineScript goes on the parent only after every marker exists.
        markers.AddComponent<MapLineScript>();

        // the level panel: arrows, level image and texts at children 0-6
        GameObject panel = Make("LevelPanel");
        Make("ArrowLeft", panel).AddComponent<Image>();
        Make("ArrowRight", panel).AddComponent<Image>();
        Make("LevelImage", panel).AddComponent<Image>();
        MakeText("LevelNumber", panel, "");
        MakeText("LevelChampion", panel, "");
        MakeText("LevelTime", panel, "");
        MakeText("TotalTime", panel, "");

        // LockedImage becomes the panel's child 7 and FinalButton child 8. The LockedTime text,
        // made by MakeText in the field assignments below, becomes child 9, after the seven
        // children Program indexes.
        GameObject lockedImage = Make("LockedImage", panel);
        lockedImage.AddComponent<Image>();
        GameObject finalButton = Make("FinalButton", panel);
        MakeText("FinalText", finalButton, "FINAL LEVEL");
        // FinalButton starts inactive, so the script reaches it through map.finalButton rather
        // than by name.
        finalButton.SetActive(false);

        MapNewScript map = panel.AddComponent<MapNewScript>();
        map.allLevelName = levelNames;
        // Each Sprites call builds new Sprite objects, so allLevelSprites and levelSprites share
        // no elements. Both have one sprite per level, and the entries of levelIcons (0, 1, 2) are
        // each valid indices into them.
        map.allLevelSprites = Sprites(levelNames.Length);
        map.levelSprites = Sprites(levelNames.Length);
        map.levelIcons = new int[] { 0, 1, 2 };
        map.lockedImage = lockedImage.GetComponent<Image>();
        map.lockedTimeText = MakeText("LockedTime", panel, "");
        map.finalButton = finalButton;
        // FinalLine is a root object with two points, outside the panel, so it does not shift the
        // panel's child indices.
        map.finalLine = Line("FinalLine", null, 2).GetComponent<LineRenderer>();
        map.rateIfInt = new int[] { 3, 10, 25 };

        // other buttons: back to the menu (with the menu's song), and the full game
        Make("BackButton").AddComponent<GeneralGotToMenuScript>().playThisAudio = "MenuSong";
        Make("FullGameButton").AddComponent<goToScene>();
    }

    static void Level()
    {
        MakeAudioManager();

        GameObject gameManager = Make("GameManager");
        gameManager.AddComponent<GameManagerMaster>();

        // MainCamera has already tagged this object "MainCamera" and placed it at z -10. This
        // scene sets its background colour and adds the follow and red-tint scripts to the same
        // object.
        GameObject cam = MainCamera();
        cam.GetComponent<Camera>().backgroundColor = new Color(0.5f, 0.8f, 1, 1);
        cam.AddComponent<CameraFollowPlayerScript>().allAudioPlay = new string[] { "LevelMusic" };
        cam.AddComponent<BackGroundTurnRed>().redColor = new Color(0.8f, 0.1f, 0.1f, 1);

        // prefab-like objects: copied by Instantiate
        GameObject deathSplash = Make("DeathSplash", null, 0, -50);
        // These three objects start active but at y -50, far below the rest of the level. They
        // reach their users only through fields: deathSplash goes to PlayerDead, ghostPoof to the
        // replay canvas's parObj and bee to HiveScript.beePrefab.
        GameObject ghostPoof = Make("GhostPoof", null, 0, -50);
        GameObject bee = Make("Bee", null, 0, -50);

        // the bear: child 0 -> 0 hook head, 1 body, 2 flag, 3 rope, 4 dust
        GameObject bear = Make("PlayerBear");
        // The bear's children must be created in the order hook, body, flag, rope, dust. dustObj
        // below takes child 4, and Program reads the head at child 0 -> 0 and the flag's collider
        // at child 2.
        bear.tag = "Player";
        bear.AddComponent<Rigidbody2D>();
        bear.AddComponent<Collider2D>();
        GameObject hook = Make("BearHook", bear);
        // HookHead is placed relative to BearHook, which sits at the bear's origin, and the bear
        // itself is at the origin, so the head starts at (0, 0.5).
        Make("HookHead", hook, 0, 0.5f).AddComponent<SnakeHeadScript>();
        GameObject body = Make("BearBody", bear);
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Animator>();
        // The flag is a child collider tagged "flag". Program passes this collider to the goal's
        // OnTriggerStay2D.
        MakeCollider("BearFlag", bear).tag = "flag";
        Line("BearRope", bear, 2);
        Make("Dust", bear, 0, -0.5f).AddComponent<ParticleSystem>();
        SnakeBodyScript snake = bear.AddComponent<SnakeBodyScript>();
        snake.allSprites = Sprites(2);
        // GetChild(4) is the Dust object made just above. Inserting another child before it would
        // hand SnakeBodyScript the wrong object.
        snake.dustObj = bear.transform.GetChild(4).gameObject;
        bear.AddComponent<PlayerDead>().deathSplash = deathSplash;

        Make("FollowMidPoint").AddComponent<FollowMidPointScript>();

        MusicManagerScript music = Make("MusicManager").AddComponent<MusicManagerScript>();
        music.speedIndicatorAudio = "SpeedSound";
        music.startPing = "Bing";
        music.allMusic = new string[] { "SpeedSound" };

        StartStopMusicScript musicSwitch = Make("MusicSwitch").AddComponent<StartStopMusicScript>();
        musicSwitch.startMusic = new string[] { "Environment" };
        musicSwitch.stopMusic = new string[] { "MenuSong" };

        Make("AnimSound").AddComponent<PlaySoundInAnimation>();

        ReplayCanvas(ghostPoof);
        PauseCanvas();

        // hook points, the moving hook and what stops it (layer 9)
        HookPoint("HookPoint1", 3, 4);
        HookPoint("HookPoint2", 8, 6);
        // The moving hook starts at (-6, 5) with no gravity and a velocity of 1 along x. HookStop,
        // on layer 9, waits 5 units to its right, at (-1, 5), on the same height.
        GameObject movingHook = MakeCollider("MovingHook", null, -6, 5);
        movingHook.AddComponent<SpriteRenderer>().sprite = new Sprite();
        Rigidbody2D hookBody = movingHook.AddComponent<Rigidbody2D>();
        hookBody.gravityScale = 0;
        hookBody.velocity = new Vector2(1, 0);
        movingHook.AddComponent<MovingHookable>();
        MakeCollider("HookStop", null, -1, 5).layer = 9;

        // the goal, and a trap
        MakeCollider("Goal", null, 2.5f, 2.75f).AddComponent<NextLevelScript>().reviewLevelName = "Level2";
        MakeCollider("Trap", null, 6, -1).tag = "trap";

        // ground and rail lines (layer 8), with their points as children
        GameObject ground = Make("Ground", null, 0, -1);
        // Points adds three children at (-5, 0), (0, -0.2) and (5, 0), relative to GroundLine.
        // GroundLine sits under Ground at (0, -1), so in the world the points lie at y -1, -1.2
        // and -1.
        GameObject groundLine = Points(Make("GroundLine", ground), -5, 0, 0, -0.2f, 5, 0);
        groundLine.layer = 8;
        groundLine.AddComponent<GroundLineScript>();
        // The rail has no parent, so its points (8, 0), (10, 1) and (12, 0) are also its world
        // positions.
        GameObject rail = Points(Make("Rail"), 8, 0, 10, 1, 12, 0);
        rail.layer = 8;
        rail.AddComponent<RailConnect>();
        GameObject river = Line("River", null, 2);
        // The river's line has two points, and only the second is set here, to (10, -3, 0).
        river.GetComponent<LineRenderer>().SetPosition(1, new Vector3(10, -3, 0));
        river.AddComponent<RiverTexFlow>();

        // a brick that breaks into its pieces
        GameObject brick = MakeSprite("Brick", null, -3, 2);
        // The brick's two pieces are inactive children at -0.25 and 0.25 along x.
        // BreakableWalkingBrick is added after both exist.
        brick.layer = 8;
        brick.AddComponent<Collider2D>();
        brick.AddComponent<Animator>();
        MakeSprite("BrickPiece1", brick, -0.25f, 0).SetActive(false);
        MakeSprite("BrickPiece2", brick, 0.25f, 0).SetActive(false);
        brick.AddComponent<BreakableWalkingBrick>();

        MakeCollider("Wind", null, 6, 2).AddComponent<WindBlowScript>().forceStrength = 5;

        HiveScript hiveScript = MakeCollider("Hive", null, -6, 3).AddComponent<HiveScript>();
        hiveScript.numberOfBees = 3;
        hiveScript.beePrefab = bee;

        MakeSprite("Cross", null, 10, 3).AddComponent<CrossTurning>().turningFloat = 30;
        MakeSprite("Cloud", null, 2, 8).AddComponent<RandomlyDisappear>();

        // the cub: 0 cub body (with its hand), 1 hook, 2 rope
        GameObject cub = MakeCollider("Cub", null, 14, 6);
        // The cub's children are built in the order body, hook, rope. The cub is at (14, 6), so
        // its body at (0, 4) and hook at (0, 8) land at (14, 10) and (14, 14), and the hand at
        // (14, 10.5).
        GameObject cubBody = MakeSprite("CubBody", cub, 0, 4);
        cubBody.AddComponent<Animator>();
        Make("CubHand", cubBody, 0, 0.5f);
        Make("CubHook", cub, 0, 8);
        Line("CubRope", cub, 2);
        CubControlScript cubScript = cub.AddComponent<CubControlScript>();
        cubScript.descendMusic = "CubMusic";
        cubScript.timeToGetDown = 5;

        // the flag rises to its pole's top when captured
        GameObject flagPole = Make("FlagPole", null, 16, 2);
        // The pole is at (16, 2), so the capture collider lands at (16, 1). The sparkle under it
        // starts inactive, and FlagCapturedScript is added after it.
        GameObject capture = MakeCollider("CaptureFlag", flagPole, 0, -1);
        GameObject sparkle = Make("FlagSparkle", capture);
        sparkle.AddComponent<ParticleSystem>();
        sparkle.SetActive(false);
        capture.AddComponent<FlagCapturedScript>();

        // a pulsing signal circle: 0 its line, 1 the aimer
        GameObject signal = MakeSprite("Signal", null, 3, 4);
        // The five-point line is made before the aimer so that it stays child 0 and the aimer
        // child 1. strongColor is opaque white and brightColor is white with zero alpha.
        Line("SignalLine", signal, 5);
        Make("SignalAimer", signal);
        CircularLine circle = signal.AddComponent<CircularLine>();
        circle.strongColor = new Color(1, 1, 1, 1);
        circle.brightColor = new Color(1, 1, 1, 0);

        // a flipbook with a sprite mask
        GameObject flower = Make("Flower", null, -2, -1);
        flower.AddComponent<SpriteRenderer>();
        Make("FlowerMask", flower).AddComponent<SpriteMask>();
        flower.AddComponent<AnimRandomStart>().allSprites = Sprites(3);
    }

    static void Multiplayer()
    {
        // The whole level is built first, so the multiplayer scene holds every level object, bear
        // and both canvases included, plus the objects below.
        Level();

        // the start panel for each player: 0 background, 1 button -> 0 text
        GameObject startNext = Make("StartNextPlayer");
        // NextPlayerBackground is child 0 and NextPlayerButton child 1, and the text is the
        // button's only child.
        Make("NextPlayerBackground", startNext).AddComponent<Image>();
        MakeText("NextPlayerText", Make("NextPlayerButton", startNext), "");
        startNext.AddComponent<MultiplayerStartLevel>();

        GameObject selectPlayers = Make("SelectNumberOfPlayers");
        selectPlayers.AddComponent<PickNumberOfPlayersScript>().StartLevelObj = startNext;
        // SelectNumberOfPlayers starts inactive, so MultiplayerScript receives it through
        // selectNumPlayers. StartNextPlayer stays active and is handed to
        // PickNumberOfPlayersScript through StartLevelObj.
        selectPlayers.SetActive(false);

        Make("ExtReplay").AddComponent<ExtReplayScript>();

        // four playback bears, each with its hook line at child 0
        GameObject allBears = Make("AllPlaybackBears");
        for (int i = 0; i < 4; i++)
        {
            // Each playback bear gets its hook line first, so the line is child 0. BearAnimation
            // adds only components, so it does not shift that index.
            GameObject playbackBear = Make("PlaybackBear" + (i + 1), allBears);
            Line("PlaybackHook" + (i + 1), playbackBear, 2);
            BearAnimation(playbackBear);
        }

        // the pole hands over to the next player; it stands on the way to the goal
        MakeCollider("Pole", null, 2, 2.2f).AddComponent<PoleMultiScript>();

        // last: its Awake may hide the bear, which the objects above look up first
        MultiplayerScript multi = Make("MultiplayerCharacters").AddComponent<MultiplayerScript>();
        // Each of the four bears gets its own set of two new sprites.
        multi.bear1Sprites = Sprites(2);
        multi.bear2Sprites = Sprites(2);
        multi.bear3Sprites = Sprites(2);
        multi.bear4Sprites = Sprites(2);
        multi.selectNumPlayers = selectPlayers;
    }

    // ************************************************** PARTS **************************************************

    /// <summary>
    /// The "AudioManager", first in every scene: its sounds play from other scripts' OnEnable.
    /// </summary>
    static void MakeAudioManager()
    {
        // The array has fifteen entries: indices 0-9 take the sound names and 10-14 the music
        // names. For example, i = 12 gives musicNames[2], "LevelMusic", looping at volume 0.5,
        // while i = 3 gives "Flag", not looping, at volume 1.
        Sound[] sounds = new Sound[soundNames.Length + musicNames.Length];
        for (int i = 0; i < sounds.Length; i++)
        {
            bool isMusic = i >= soundNames.Length;
            sounds[i] = new Sound();
            sounds[i].name = isMusic ? musicNames[i - soundNames.Length] : soundNames[i];
            sounds[i].clip = new AudioClip(isMusic ? 60 : 1);
            sounds[i].volume = isMusic ? 0.5f : 1;
            sounds[i].pitch = 1;
            sounds[i].loop = isMusic;
        }
        Make("AudioManager").AddComponent<AudioManager>().sounds = sounds;
    }

    static GameObject MainCamera()
    {
        // Make places the camera at the origin, and the next line then moves it to z -10.
        GameObject cam = Make("Main Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>
    /// The replay canvas: 0 -> 0 the ghost bear (name text at 0 -> 0 -> 0 -> 0), 0 -> 1 its hook line,
    /// 1 -> 0 the time text.
    /// </summary>
    static void ReplayCanvas(GameObject parObj)
    {
        GameObject canvas = Make("ReplayCanvas");
        GameObject ghost = Make("Ghost", canvas);
        GameObject ghostBear = Make("GhostBear", ghost);
        // GhostNameTag is GhostBear's first child, 1 above it. BearAnimation, called next, adds
        // only components, so the name text keeps its index path.
        MakeText("GhostName", Make("GhostNameTag", ghostBear, 0, 1), "");
        BearAnimation(ghostBear);
        // GhostHook is made after GhostBear, so it is Ghost's child 1.
        Line("GhostHook", ghost, 2);
        // TimeBox is the canvas's child 1. Its only child is the text Program reads for the run's
        // time.
        MakeText("TimeText", Make("TimeBox", canvas), "");
        canvas.AddComponent<PlayBackModeScript>().parObj = parObj;
    }

    /// <summary>
    /// The pause canvas: 0 pause button, 1 pause box, 2 end menu (0 win, 1 lose, 2-4 texts,
    /// 5-6 buttons, 7 name entry with three letters).
    /// </summary>
    static void PauseCanvas()
    {
        GameObject canvas = Make("PauseCanvas");
        Make("PauseButton", canvas).AddComponent<Image>();
        Make("PauseBox", canvas).AddComponent<Image>();
        GameObject endMenu = Make("EndMenu", canvas);
        Make("WinImage", endMenu).AddComponent<Image>();
        Make("LoseImage", endMenu).AddComponent<Image>();
        MakeText("GameTimeText", endMenu, "");
        MakeText("DifTimeText", endMenu, "");
        MakeText("HighScoreText", endMenu, "");
        Make("RestartButton", endMenu).AddComponent<Image>();
        Make("NextLevelButton", endMenu).AddComponent<Image>();
        GameObject nameEntry = Make("NameEntry", endMenu);
        for (int i = 0; i < 3; i++)
        {
            // The letters sit at x -1, 0 and 1 under NameEntry and each shows "A" at first.
            // Program finds them as NameLetter1-3 and reads their child 0 text.
            GameObject letter = Make("NameLetter" + (i + 1), nameEntry, -1 + i, 0);
            MakeText("LetterText" + (i + 1), letter, "A");
            letter.AddComponent<LetterSave>();
        }
        // Only the win and lose images and the name entry are hidden. The end menu itself stays
        // active, so GameObject.Find("EndMenu") still finds it, while the letters stay invisible
        // to Find until NameEntry is activated.
        endMenu.transform.GetChild(0).gameObject.SetActive(false);
        endMenu.transform.GetChild(1).gameObject.SetActive(false);
        nameEntry.SetActive(false);

        InGamePauseScript pause = canvas.AddComponent<InGamePauseScript>();
        pause.stopAllMusic = levelMusic;
        pause.menuString = "Menu";
    }

    static void HookPoint(string name, float x, float y)
    {
        // Each hook point is a sprite with a collider and a HookOntoScript set to numberOfLights
        // 3.
        GameObject point = MakeSprite(name, null, x, y);
        point.AddComponent<Collider2D>();
        point.AddComponent<HookOntoScript>().numberOfLights = 3;
    }

    /// <summary>
    /// A line with its points as children (x, y pairs), a LineRenderer and an EdgeCollider2D.
    /// </summary>
    static GameObject Points(GameObject line, params float[] xy)
    {
        // The loop makes one child per (x, y) pair, named after the line plus a 1-based number. An
        // odd count of values leaves the last one unused, because xy.Length / 2 rounds down.
        for (int i = 0; i < xy.Length / 2; i++)
        {
            Make(line.name + "Point" + (i + 1), line, xy[2 * i], xy[2 * i + 1]);
        }
        line.AddComponent<LineRenderer>();
        line.AddComponent<EdgeCollider2D>();
        return line;
    }

    static void BearAnimation(GameObject bear)
    {
        // BearAnimation adds no children. The bear's own transform becomes myTransform, and
        // sideAnim and standAnim get three new sprites each.
        bear.AddComponent<SpriteRenderer>().sprite = new Sprite();
        BearBodyAnimScript anim = bear.AddComponent<BearBodyAnimScript>();
        anim.sideAnim = Sprites(3);
        anim.standAnim = Sprites(3);
        anim.myTransform = bear.transform;
    }

    // ************************************************** HELPERS **************************************************

    /// <summary>
    /// An object under parent (when one is given) at local position (x, y).
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        return Place(new GameObject(name), parent, x, y);
    }

    static GameObject MakeRect(string name, float x, float y)
    {
        // Passing typeof(RectTransform) makes the GameObject constructor give the object a
        // RectTransform in place of a Transform. Objects made by MakeRect are always roots.
        return Place(new GameObject(name, typeof(RectTransform)), null, x, y);
    }

    static GameObject MakeSprite(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = Make(name, parent, x, y);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite();
        return go;
    }

    /// <summary>
    /// An object with a Collider2D: the host sends it the contact messages.
    /// </summary>
    static GameObject MakeCollider(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = Make(name, parent, x, y);
        go.AddComponent<Collider2D>();
        return go;
    }

    static GameObject Place(GameObject go, GameObject parent, float x, float y)
    {
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        // The local position is set after parenting, so (x, y) is relative to the parent even
        // though SetParent kept the new object's world position. z is always 0.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text MakeText(string name, GameObject parent, string text)
    {
        // The text lives on a new child with the given name. MakeText returns the Text component
        // rather than the GameObject, which lets LockedTime go straight into a Text field.
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Line(string name, GameObject parent, int points)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<LineRenderer>().positionCount = points;
        return go;
    }

    static Sprite[] Sprites(int count)
    {
        // Each call builds count new Sprite objects, so arrays never share sprites; a count of 0
        // gives an empty array.
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite();
        }
        return sprites;
    }
}
