/*
 * Plays a two-player round of the Multiplayer scene: choose two players, let each player take one
 * turn, then watch the replay and leave. Turn records the bear's position every frame, so the
 * replay can be compared with both paths. Player 2 idles 30 frames before hooking and is therefore
 * the slower one. Leaving is expected to clear MultiplayerScript.instance, so that a new game asks
 * for the number of players again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiplayerTests
{
    [Fact]
    public void TwoPlayersTakeTurnsThenTheReplayCrownsTheFaster()
    {
        Play.Load("Multiplayer");
        MultiplayerScript multi = MultiplayerScript.instance;
        Assert.True(GameObject.Find("SelectNumberOfPlayers") != null);
        Play.Find<PickNumberOfPlayersScript>("SelectNumberOfPlayers").StartStartButton();
        multi.selectNumberOfPlayers(2);

        List<Vector3> path1 = Turn(1, multi.bear1Sprites, 0);
        // The player picker is expected to be gone once the first turn has started.
        Assert.True(GameObject.Find("SelectNumberOfPlayers") == null);
        List<Vector3> path2 = Turn(2, multi.bear2Sprites, 30);

        // the replay: both runs play back, player 1 (faster) wins and the camera follows its bear
        Assert.Equal("Player 1 WINS", Text());
        // During the replay there is no live bear, only the playback bears.
        Assert.True(GameObject.Find("PlayerBear") == null);
        Transform bears = GameObject.Find("AllPlaybackBears").transform;
        Vector3 camStart = Camera.main.transform.position;
        Play.Find<MultiplayerStartLevel>("StartNextPlayer").StartMultiPlayerLevel();
        Host.Run(0.4f);
        // Index 19 is the 20th recorded frame, which at 0.02 s a frame is 0.4 s. Each playback
        // bear must be within 0.1 of where its player was at that point.
        Assert.True((bears.GetChild(0).position - path1[19]).magnitude < 0.1f);
        Assert.True((bears.GetChild(1).position - path2[19]).magnitude < 0.1f);
        // Only two players were chosen, so the third and fourth playback bears stay inactive.
        Assert.False(bears.GetChild(2).gameObject.activeSelf || bears.GetChild(3).gameObject.activeSelf);
        Vector3 cam = Camera.main.transform.position;
        // The camera must have moved up and to the right, following player 1's bear as the winner.
        Assert.True(cam.x > camStart.x + 0.05f && cam.y > camStart.y + 0.05f);
        Assert.Same(bears.GetChild(0).gameObject, Camera.main.GetComponent<CameraFollowPlayerScript>().playerTransform);

        // leaving ends the game: the next one asks for the players again
        Play.Find<ExtReplayScript>("ExtReplay").ExtReplayMode();
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(MultiplayerScript.instance == null);
        Application.LoadLevel("Multiplayer");
        Host.Frame();
        Assert.True(GameObject.Find("SelectNumberOfPlayers") != null);
    }

    static string Text()
    {
        return GameObject.Find("StartNextPlayer").transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
    }

    // a turn: start, wait, grapple for 30 frames, reach the pole; returns the bear's path
    static List<Vector3> Turn(int player, Sprite[] sprites, int idleFrames)
    {
        Assert.Equal("Player " + player + " START", Text());
        Play.Find<MultiplayerStartLevel>("StartNextPlayer").StartMultiPlayerLevel();
        GameObject bear = GameObject.Find("PlayerBear");
        List<Vector3> path = new List<Vector3>();
        // The hook is pressed on frame idleFrames, so player 1 grapples from the first frame and
        // player 2 only after 30 idle frames.
        for (int i = 0; i < idleFrames + 30; i++)
        {
            if (i == idleFrames)
            {
                GameObject.Find("HookPoint1").SendMessage("OnMouseDown");
            }
            Host.Frame();
            path.Add(bear.transform.position);
        }
        // The bear must wear a sprite from this player's own set.
        Assert.Contains(bear.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite, sprites);
        // The pole trigger ends the turn, and after the frame the next player's prompt or the
        // replay result is shown.
        GameObject.Find("Pole").SendMessage("OnTriggerStay2D", bear.transform.GetChild(2).GetComponent<Collider2D>());
        Host.Frame();
        return path;
    }
}
