/*
 * Covers the screens outside the levels: the splash, the menu, the map, the story, the other
 * buttons and the store and review calls. Each test loads a scene through Play.Load, sets
 * PlayerPrefs, and then calls Reload, because the screens read their stored values when the scene
 * loads. Host records the opened page, the platform and the store review count, and supplies mouse
 * and touch input. Pages presses a button once per platform and collects what each press opened.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The expected Android store address, together with an ordinary web page and the iPhone store
    /// page.
    /// </summary>
    const string Android = "market://details?id=com.JalneLor.GrappleBear";
    const string Page = "https://jalnelor.se";
    const string AppStore = "https://itunes.apple.com/us/app/grapple-bear/id1435280131?mt=8";

    [Fact]
    public void SplashCountsLaunchesAndShowsTheMenuAfter5sOrOnItsButton()
    {
        Play.Load("Splash");
        // Each splash load adds one to launchedGame, so the second load below expects 2.
        Assert.Equal(1, PlayerPrefs.GetInt("launchedGame"));
        // The menu must not appear at 4.9 s but must appear by 5.1 s.
        Host.Run(4.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);

        Reload("Splash");
        Assert.Equal(2, PlayerPrefs.GetInt("launchedGame"));
        Play.Find<SplashScreenAudioScript>("SplashScreen").StartSeceneButton();
        Host.Run(0.5f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuShowsFallsSkipsIntroOpensAPageAndStartsTheGame()
    {
        Play.Load("Menu");
        PlayerPrefs.SetInt("DeathCount", 4);
        // The falls text is only read on load, so the scene is reloaded after DeathCount is set.
        Reload("Menu");
        Assert.Equal("FALLS: 4", Text("Falls", 1));

        MenuStartGame menu = Play.Find<MenuStartGame>("StartMenu");
        menu.SkipIntro();
        // SkipIntro sets isSkip on two separate animators, and both are checked.
        Assert.True(Play.Find<Animator>("StartMenu").GetBool("isSkip"));
        Assert.True(Play.Find<Animator>("OldMenu").GetBool("isSkip"));
        menu.OpenUrlPage(Page);
        Assert.Equal(Page, Host.openedUrl);
        menu.StartFirstLevel("Map");
        Host.Frame();
        Assert.Equal("Map", Application.loadedLevelName);
    }

    [Fact]
    public void MenuRopesFollowTheirEndsItemsDriftCursorFollowsMouse()
    {
        Play.Load("Menu");
        Assert.Contains(Play.Find<Camera>("Main Camera").backgroundColor, Play.Find<CameraRandomColourScript>("Main Camera").randomColour);
        LineRenderer line = Play.Find<LineRenderer>("RopeLine1");
        Assert.Equal(new[] { new Vector3(0, 5, 0), new Vector3(-3, 0, 0) }, new[] { line.GetPosition(0), line.GetPosition(1) });

        // This screen point is expected to map to the world point (5, 2.5, 0), where the hidden
        // cursor is placed.
        Host.mousePosition = new Vector3(750, 375, 0);
        Host.Run(1);
        Assert.False(Cursor.visible);
        Assert.Equal(new Vector3(5, 2.5f, 0), GameObject.Find("Cursor").transform.position);
        Vector3 hook = GameObject.Find("Hook").transform.position;
        // The hook must have drifted away from (0, 2, 0) but by no more than 0.71, and the rope's
        // far end must follow it.
        Assert.InRange((hook - new Vector3(0, 2, 0)).magnitude, 0.001f, 0.71f);
        Assert.Equal(hook, Play.Find<LineRenderer>("Rope").GetPosition(1));
    }

    [Fact]
    public void MapShowsRecordsCyclesAndStartsItsLevelOrAMarkers()
    {
        Play.Load("Map");
        PlayerPrefs.SetString("levelNow", "Level3");
        PlayerPrefs.SetString("Level3name", "BEN");
        PlayerPrefs.SetFloat("SaveTimeLevel3", 12.34f);
        Reload("Map");
        // Levels without a record count as 100 s each, so the total is 12.34 + 100 + 100 = 212.34,
        // shown as 212.3.
        Assert.Equal(new[] { "LEVEL 3", "Grapple Champ:\nBEN", "BEST: 12.3 SEC", "TOTAL TIME: 212.3 SEC" }, PanelTexts());
        Assert.Equal("BEN", Text("Level3", 0));
        Assert.Equal(GameObject.Find("Level2").transform.position, Play.Find<LineRenderer>("MapLine").GetPosition(1));

        MapNewScript map = Play.Find<MapNewScript>("LevelPanel");
        // From level 3, stepping +1 wraps to level 1, and stepping -1 from level 1 wraps back to
        // level 3.
        map.ChangeLevelInt(1);
        Assert.Equal(new[] { "LEVEL 1", "NO CHAMPION\nYET.", "TIME: 100 SEC" }, PanelTexts().Take(3));
        Assert.Same(map.levelSprites[0], Play.Find<Image>("LevelImage").sprite);
        map.ChangeLevelInt(-1);
        // After stepping, the panel text differs from the one shown on load: "GRAPPLE CHAMPION:"
        // in capitals and "sec" in lower case. The test pins both forms.
        Assert.Equal(new[] { "LEVEL 3", "GRAPPLE CHAMPION:\nBEN", "BEST: 12.3 sec" }, PanelTexts().Take(3));
        map.StartScene();
        Host.Frame();
        Assert.Equal("Level3", Application.loadedLevelName);

        Reload("Map");
        Play.Find<MapScript>("Level1").LoadLevelFromMap();
        Host.Frame();
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void StoryDragScrubsByMouseAndTouchHandFadesInStartLeaves()
    {
        Play.Load("Story");
        Animator story = Play.Find<Animator>("Story");
        Image hand = Play.Find<Image>("Hand");
        Assert.True(Play.Sound("Environment").isPlaying);

        Host.mousePosition = new Vector3(500, 250, 0);
        Host.mouseHeld = true;
        Host.Frame();
        Host.mousePosition = new Vector3(200, 250, 0);
        Host.Frame();
        // Dragging 300 pixels left scrubs the story to 0.1. Each pixel moved left is worth 1/3000
        // of the animation.
        Assert.Equal(0.1, story.playedTime, 3);
        Host.mouseHeld = false;
        Host.Run(1.5f);
        // About 1.5 s after release the hand is half faded in, and it is fully white after another
        // second.
        Assert.InRange(hand.color.a, 0.01f, 0.99f);
        Host.Run(1);
        Assert.Equal(Color.white, hand.color);

        Touch(TouchPhase.Began, 500);
        Touch(TouchPhase.Moved, 50);
        // The touch drag adds to the mouse one: 450 pixels is 0.15, on top of 0.1, which gives
        // 0.25.
        Assert.Equal(0.25, story.playedTime, 3);

        Play.Find<StoryStartMenuScript>("StoryStart").StartAScene("Map");
        // The environment sound stops as soon as StartAScene is called, before the frame that
        // changes the scene.
        Assert.False(Play.Sound("Environment").isPlaying);
        Host.Frame();
        Assert.Equal("Map", Application.loadedLevelName);
    }

    [Fact]
    public void OtherScreensPlaySoundOpenPagesAndGoToScenes()
    {
        Play.Load("Map");
        Assert.True(Play.Sound("MenuSong").isPlaying);
        GeneralGotToMenuScript back = Play.Find<GeneralGotToMenuScript>("BackButton");
        back.OpenUrlPage(Page);
        Assert.Equal(Page, Host.openedUrl);
        Play.Find<goToScene>("FullGameButton").GoToUrl("page");
        Assert.Equal("page", Host.openedUrl);
        back.StartThisLevel("Level1");
        Assert.False(Play.Sound("MenuSong").isPlaying);
        Host.Frame();
        Assert.Equal("Level1", Application.loadedLevelName);

        Reload("Map");
        Play.Find<goToScene>("FullGameButton").GoToAnyScene("Story");
        Host.Frame();
        Assert.Equal("Story", Application.loadedLevelName);
    }

    [Fact]
    public void DeletingRecordsAsksAndDeletesOnlyOnConfirm()
    {
        Play.Load("Menu");
        PlayerPrefs.SetInt("DeathCount", 4);
        MenuStartGame menu = Play.Find<MenuStartGame>("StartMenu");
        menu.DelRecords();
        Assert.True(menu.deleteObj.activeSelf);
        menu.RatherNotDelRecords();
        Assert.False(menu.deleteObj.activeSelf);
        // Declining the deletion must leave every record, DeathCount included, in place.
        Assert.Equal(4, PlayerPrefs.GetInt("DeathCount"));

        menu.DelRecords();
        menu.ActuallyDelRecords();
        Assert.False(menu.deleteObj.activeSelf);
        Assert.False(PlayerPrefs.HasKey("DeathCount"));
    }

    [Fact]
    public void StoreButtonsOpenThePlatformsPageAndNothingElsewhere()
    {
        Play.Load("Menu");
        MenuStartGame menu = Play.Find<MenuStartGame>("StartMenu");
        // The results are in the order iPhone, Android, Linux, and null means nothing was opened.
        // The menu's iPhone page comes from its own field, while the map's buttons open the fixed
        // store page.
        Assert.Equal(new[] { menu.apppleUrl, Android, null }, Pages(menu.RateMe));
        Reload("Map");
        Assert.Equal(new[] { AppStore, Android, null }, Pages(Play.Find<goToScene>("FullGameButton").GetFullGame));
        Assert.Equal(new[] { AppStore, Android, null }, Pages(Play.Find<GeneralGotToMenuScript>("BackButton").RateTheGame));
    }

    [Fact]
    public void FinalLevelUnlocksOnlyAtOrUnderTheTimeLimit()
    {
        Play.Load("Map");
        for (int i = 1; i <= 3; i++)
        {
            PlayerPrefs.SetFloat("SaveTimeLevel" + i, 20);
        }
        Reload("Map");
        MapNewScript map = Play.Find<MapNewScript>("LevelPanel");
        // Three records of 20 s give a total of 60, which is still enough to unlock the final
        // level.
        Assert.True(map.finalButton.activeSelf);
        Assert.False(map.lockedImage.enabled || map.lockedTimeText.enabled);

        PlayerPrefs.SetFloat("SaveTimeLevel3", 20.5f);
        Reload("Map");
        map = Play.Find<MapNewScript>("LevelPanel");
        Assert.False(map.finalButton.activeSelf);
        Assert.True(map.lockedImage.enabled);
        // Raising one record to 20.5 gives a total of 60.5, which is 0.5 s over the limit of 60,
        // and the lock text shows that gap.
        Assert.Equal("0.5 SECONDS LESS TO UNLOCK", map.lockedTimeText.text);
        Assert.False(map.finalLine.enabled);
    }

    [Fact]
    public void MapAsksAReviewOnlyAtAListedLaunchOnIPhone()
    {
        Play.Load("Map");
        Host.platform = RuntimePlatform.IPhonePlayer;
        PlayerPrefs.SetInt("launchedGame", 10);
        Reload("Map");
        // Only launch 10 asks for a review here. Launch 11, and launch 10 on Android, leave the
        // count at 1.
        Assert.Equal(1, Host.storeReviews);
        PlayerPrefs.SetInt("launchedGame", 11);
        Reload("Map");
        Host.platform = RuntimePlatform.Android;
        PlayerPrefs.SetInt("launchedGame", 10);
        Reload("Map");
        Assert.Equal(1, Host.storeReviews);
    }

    static void Reload(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
    }

    static void Touch(TouchPhase phase, float x)
    {
        // Each call sets a single touch for one frame at a fixed height of 250 pixels.
        Host.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 250) } };
        Host.Frame();
    }

    static string Text(string name, int child)
    {
        return GameObject.Find(name).transform.GetChild(child).GetComponent<Text>().text;
    }

    static string[] PanelTexts()
    {
        return new[] { 3, 4, 5, 6 }.Select(i => Text("LevelPanel", i)).ToArray();
    }

    static string[] Pages(Action press)
    {
        return new[] { RuntimePlatform.IPhonePlayer, RuntimePlatform.Android, RuntimePlatform.LinuxPlayer }.Select(p => { Host.platform = p; Host.openedUrl = null; press(); return Host.openedUrl; }).ToArray();
    }
}
