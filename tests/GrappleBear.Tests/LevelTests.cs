/*
 * Exercises the in-level rules through scene messages and button methods. The rules covered are
 * the moving hook, the camera midpoint, traps and reloads, the goal and its saved record, the
 * ghost replay, the pause menu and moving on to the next level. Finish stands in for the bear's
 * flag touching the goal, and most tests compare the kept PlayerPrefs keys (SaveTimeLevelN,
 * LevelNsaves, LevelNname) across restarts of the same scene. Timings are checked inside windows
 * around the expected moment, because time only moves in frame steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void MovingHookCarriesTheBearAndLetsGoOnLayer9Only()
    {
        Play.Load("Level1");
        GameObject bear = GameObject.Find("PlayerBear");
        Transform head = bear.transform.GetChild(0).GetChild(0);
        Vector3 headStart = head.localPosition;
        GameObject hook = GameObject.Find("MovingHook");

        hook.SendMessage("OnMouseDown");
        Host.Run(5);
        // A held moving hook should have travelled right past x = -1.1 within five seconds while
        // the head stays on it.
        Assert.True(hook.transform.position.x > -1.1f);
        Assert.Equal(hook.transform.position, head.position);
        Assert.True((hook.transform.position - bear.transform.position).magnitude < 3);

        // A contact with the goal is expected not to release the hook; only the HookStop contact
        // two steps below lets go.
        hook.SendMessage("OnCollisionStay2D", new Collision2D(GameObject.Find("Goal")));
        Host.Frame();
        Assert.True(hook.activeSelf);
        Assert.Equal(0, bear.GetComponent<Rigidbody2D>().gravityScale);

        hook.SendMessage("OnCollisionStay2D", new Collision2D(GameObject.Find("HookStop")));
        Host.Frame();
        Assert.False(hook.activeSelf);
        Assert.Equal(headStart, head.localPosition);
        Assert.Equal(1, bear.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void CameraFollowsTheMidpointOfBearAndHookAndPlaysTheLevelMusic()
    {
        Play.Load("Level1");
        Assert.True(Play.Sound("LevelMusic").isPlaying);
        Transform bear = GameObject.Find("PlayerBear").transform;
        Transform cam = GameObject.Find("Main Camera").transform;

        GameObject.Find("HookPoint1").SendMessage("OnMouseDown");
        Host.Run(2);
        Vector3 mid = (bear.position + bear.GetChild(0).GetChild(0).position) / 2;
        Assert.True((GameObject.Find("FollowMidPoint").transform.position - mid).magnitude < 0.01f);
        // The camera is checked against the midpoint at z = -10 with a 0.6 margin, so it may trail
        // the midpoint rather than sit on it.
        Assert.True((new Vector3(mid.x, mid.y, -10) - cam.position).magnitude < 0.6f);
    }

    [Fact]
    public void TrapCountsOneFallSplashesAndReloadsTheLevelAfter1s()
    {
        Play.Load("Level1");
        GameObject bear = GameObject.Find("PlayerBear");
        // Touching the goal must not count as a fall.
        bear.SendMessage("OnCollisionStay2D", new Collision2D(GameObject.Find("Goal")));
        Assert.True(bear.activeSelf);

        // Two trap contacts in a row must still count only one fall, as the DeathCount check of 1
        // shows.
        bear.SendMessage("OnCollisionStay2D", new Collision2D(GameObject.Find("Trap")));
        bear.SendMessage("OnCollisionStay2D", new Collision2D(GameObject.Find("Trap")));
        Assert.False(bear.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DeathCount"));
        Assert.Equal(bear.transform.position.x, GameObject.Find("DeathSplash(Clone)").transform.position.x);

        // The reload falls between 0.9 s and 1.1 s, and the bear object read before it is gone
        // afterwards. The new scene's bear is a different, active object.
        Host.Run(0.9f);
        Assert.False(bear == null);
        Host.Run(0.2f);
        Assert.True(bear == null);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(GameObject.Find("PlayerBear").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DeathCount"));
    }

    [Fact]
    public void GoalKeepsTheRecordAsksTheReviewAndTheChampionWritesTheirName()
    {
        Play.Load("Level2");
        // The platform is set after loading, so the goal's review request is decided when the
        // level ends, not when it loads.
        Host.platform = RuntimePlatform.IPhonePlayer;
        Host.Run(1);
        Finish();
        Assert.Equal(1, Host.storeReviews);
        float time = PlayerPrefs.GetFloat("SaveTimeLevel2");
        Assert.InRange(time, 0.9f, 1.1f);
        // About 50 path points are kept for one second of play, which is roughly one per 0.02 s
        // frame.
        Assert.InRange(PlayerPrefs.GetInt("Level2saves"), 45, 55);
        Assert.Equal(0, Time.timeScale);
        // The shown time is rounded to two decimals; for example, 1.004 gives "TIME 1 SEC".
        Assert.Equal("TIME " + Mathf.Round(time * 100) / 100 + " SEC", EndText(2));
        Assert.Equal("You are the Grapple Champion:", EndText(4));
        Assert.NotNull(GameObject.Find("WinImage"));
        Assert.Null(GameObject.Find("LoseImage"));

        Assert.Equal("AAA", PlayerPrefs.GetString("Level2name"));
        // MinNumber steps a letter forward (A to B), and AddNumber steps it back. Going back from
        // A wraps round to 9, so the name becomes "BA9", and MinNumber on 9 returns to A.
        Play.Find<LetterSave>("NameLetter1").MinNumber();
        Play.Find<LetterSave>("NameLetter3").AddNumber();
        Assert.Equal("BA9", PlayerPrefs.GetString("Level2name"));
        Assert.Equal("9", GameObject.Find("LetterText3").GetComponent<Text>().text);
        Play.Find<LetterSave>("NameLetter3").MinNumber();
        Assert.Equal("BAA", PlayerPrefs.GetString("Level2name"));

        Pause().RestartScene();
        Host.Run(2);
        Finish();
        // The count stays at 1 after a second, slower finish, so that finish makes no new request.
        Assert.Equal(1, Host.storeReviews);
    }

    [Fact]
    public void RecordAndPathAreKeptOnlyWhenFaster()
    {
        Play.Load("Level1");
        Host.Run(1);
        Finish();
        float best = PlayerPrefs.GetFloat("SaveTimeLevel1");
        int saves = PlayerPrefs.GetInt("Level1saves");

        Pause().RestartScene();
        Host.Run(2);
        Finish();
        Assert.Equal(best, PlayerPrefs.GetFloat("SaveTimeLevel1"));
        Assert.Equal(saves, PlayerPrefs.GetInt("Level1saves"));
        Assert.Equal("Grapple Faster!", EndText(4));
        // A run about one second slower than the record shows the gap with a leading plus, such as
        // "+1", and leaves both the time and the path untouched.
        Assert.StartsWith("+", EndText(3));
        Assert.InRange(float.Parse(EndText(3).Substring(1)), 0.9f, 1.1f);
        Assert.NotNull(GameObject.Find("LoseImage"));
        Assert.Null(GameObject.Find("NameEntry"));

        Pause().RestartScene();
        Host.Run(0.5f);
        Finish();
        float fast = PlayerPrefs.GetFloat("SaveTimeLevel1");
        Assert.InRange(fast, 0.4f, 0.6f);
        Assert.InRange(PlayerPrefs.GetInt("Level1saves"), 20, 30);
        // The record run kept about 50 points and the 0.5 s run keeps about 25. The point at half
        // the old count is expected to be absent, so stale points past the new count are not left
        // behind.
        Assert.False(PlayerPrefs.HasKey("bearPos" + saves / 2 + "Level1X"));
        Assert.Equal("You are the Grapple Champion:", EndText(4));
        // The label has no space before the difference, and the difference is negative for a
        // faster run. For example, 0.5 - 1.0 gives "TOTAL TIME-0.5 SEC".
        Assert.Equal("TOTAL TIME" + Mathf.Round((fast - best) * 100) / 100 + " SEC", EndText(3));
    }

    [Fact]
    public void KeptRecordReplaysAsTheGhostWhichGoesWhenItsPathEnds()
    {
        Play.Load("Level1");
        Assert.Null(GameObject.Find("GhostBear"));
        Host.Run(1);
        Finish();

        Pause().RestartScene();
        // The ghost appears only once a record exists, which is why the first load above finds
        // none.
        Host.Frame();
        Transform ghost = GameObject.Find("GhostBear").transform;
        Assert.Equal("AAA", GameObject.Find("GhostName").GetComponent<Text>().text);
        Host.Run(0.5f);
        Transform bear = GameObject.Find("PlayerBear").transform;
        // By 0.5 s the bear has fallen below y = -1, and the ghost replaying the 1 s record has
        // kept within 0.3 of it.
        Assert.True(bear.position.y < -1);
        Assert.True((ghost.position - bear.position).magnitude < 0.3f);

        Host.Run(0.6f);
        // After 1.1 s the 1 s record has run out, so the ghost is removed and its puff effect is
        // spawned.
        Assert.Null(GameObject.Find("Ghost"));
        Assert.NotNull(GameObject.Find("GhostPoof(Clone)"));
    }

    [Fact]
    public void EscapeAndThePauseButtonPauseAndResumeRestartAndGoToAScene()
    {
        Play.Load("Level1");
        GameObject box = GameObject.Find("PauseCanvas").transform.GetChild(1).gameObject;
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(box.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(box.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Pause().PopUpPauseMenu();
        Assert.True(box.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Pause().PopUpPauseMenu();
        Assert.False(box.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Pause().PopUpPauseMenu();
        GameObject bear = GameObject.Find("PlayerBear");
        Pause().RestartScene();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(bear == null);
        Assert.Equal("Level1", Application.loadedLevelName);

        Pause().GoToScene("Map");
        Host.Frame();
        Assert.Equal("Map", Application.loadedLevelName);
    }

    [Fact]
    public void NextLevelGoesOnByBuildIndexAndToTheMenuAfterTheLastOrTheDemo()
    {
        // The steps are read in pairs (from, expected next): Level1 leads to Level2, Level3 to
        // Menu and DEMOscene to Menu. The loop therefore moves on by two each time.
        string[] steps = { "Level1", "Level2", "Level3", "Menu", "DEMOscene", "Menu" };
        for (int i = 0; i < steps.Length; i += 2)
        {
            Play.Load(steps[i]);
            // The game is paused first, so the time scale check of 1 shows that going on resumes
            // time.
            Pause().PopUpPauseMenu();
            Pause().GoToNextLevel();
            Host.Frame();
            Assert.Equal(steps[i + 1], Application.loadedLevelName);
            Assert.Equal(1, Time.timeScale);
        }

        Play.Load("Level1");
        // SkipLevel works without pausing and also goes to the next build index.
        Pause().SkipLevel();
        Host.Frame();
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    // the bear's flag reaches the goal
    static void Finish()
    {
        Collider2D flag = GameObject.Find("PlayerBear").transform.GetChild(2).GetComponent<Collider2D>();
        GameObject.Find("Goal").SendMessage("OnTriggerStay2D", flag);
        Host.Frame();
    }

    static InGamePauseScript Pause()
    {
        return Play.Find<InGamePauseScript>("PauseCanvas");
    }

    static string EndText(int child)
    {
        return GameObject.Find("EndMenu").transform.GetChild(child).GetComponent<Text>().text;
    }
}
