/*
 * Checks the level's smaller behaviours one by one in Menu and Level1. These cover the shared
 * AudioManager, which survives scene loads, and the wind, brick, hive, cross, cloud, cub and
 * capture flag. They also cover the line and edge points, the flowing river, the pulsing signal,
 * and the flipbook and ghost sprites. Expected values are worked out from frame steps and elapsed
 * time, and random choices are pinned by trying seeds with Random.InitState until the wanted
 * result appears.
 */
using UnityEngine;
using Xunit;

public class PiecesTests
{
    [Fact]
    public void OneAudioManagerPlaysStopsSetsAndSwitchesTheMusic()
    {
        Play.Load("Menu");
        AudioManager audio = AudioManager.instance;
        Assert.True(Play.Sound("MenuSong").isPlaying);

        Application.LoadLevel("Level1");
        Host.Frame();
        // The manager from the menu carries on into Level1, and the music switches from the menu
        // song to the environment.
        Assert.Same(audio, AudioManager.instance);
        Assert.False(Play.Sound("MenuSong").isPlaying);
        Assert.True(Play.Sound("Environment").isPlaying);

        // An unknown sound name must be ignored by every call, and its clip length must come back
        // as 0.
        audio.Play("Nope");
        audio.Stop("Nope");
        audio.SetSoundVolume("Nope", 1);
        audio.GetClipLength("Nope", out float none);
        Assert.Equal(0, none);
        audio.GetClipLength("MenuSong", out float length);
        Assert.Equal(60, length);
        audio.PlayDelayed("MenuSong", 0.25f, length);
        Assert.True(Play.Sound("MenuSong").isPlaying);
        // The fraction 0.25 of the 60 s clip means playback starts at 15 s.
        Assert.Equal(15, Play.Sound("MenuSong").time);
        audio.SetSoundVolume("MenuSong", 0.2f);
        Assert.Equal(0.2f, Play.Sound("MenuSong").volume);
        audio.Stop("MenuSong");
        Assert.False(Play.Sound("MenuSong").isPlaying);

        audio.Stop("Hook");
        GameObject.Find("AnimSound").SendMessage("PlayClickAudio");
        Assert.True(Play.Sound("Hook").isPlaying);

        // the speed sound is silent at first, then follows the bear's speed
        Assert.Equal(0, Play.Sound("SpeedSound").volume);
        Rigidbody2D body = Play.Find<Rigidbody2D>("PlayerBear");
        for (int i = 0; i < 120; i++)
        {
            body.velocity = new Vector2(4, 0);
            Host.Frame();
        }
        // Holding a speed of 4 for 120 frames should settle the volume at 2, checked to one
        // decimal place.
        Assert.Equal(2, Play.Sound("SpeedSound").volume, 1);

        // the scene's own AudioManager was the spare one, and is gone
        audio.gameObject.SetActive(false);
        // Finding nothing after the kept manager is hidden shows that the scene's own copy was
        // already removed.
        Assert.Null(GameObject.Find("AudioManager"));
    }

    [Fact]
    public void BrickWindHiveCrossCloudCubAndFlagDoTheirPart()
    {
        Play.Load("Level1");
        GameObject bear = GameObject.Find("PlayerBear");
        Collider2D bearCollider = bear.GetComponent<Collider2D>();
        Rigidbody2D body = bear.GetComponent<Rigidbody2D>();
        Camera cam = Camera.main;
        GameObject brick = GameObject.Find("Brick");
        GameObject cloud = GameObject.Find("Cloud");
        Transform cross = GameObject.Find("Cross").transform;
        GameObject flag = GameObject.Find("CaptureFlag");

        // the wind pushes up against gravity, however the bear is turned
        bear.transform.eulerAngles = new Vector3(0, 0, 180);
        float fall = body.velocity.y;
        GameObject.Find("Wind").SendMessage("OnTriggerStay2D", bearCollider);
        Host.Frame();
        // With a 0.02 s frame, a wind force of 5 against gravity of 9.81 changes the velocity by
        // (5 - 9.81) × 0.02 = -0.0962. The wind therefore pushes along world up, even though the
        // bear is turned upside down.
        Assert.Equal(fall + (5 - 9.81f) * 0.02f, body.velocity.y, 4);

        brick.SendMessage("OnCollisionStay2D", new Collision2D(bear));
        GameObject.Find("Hive").SendMessage("OnTriggerStay2D", bearCollider);
        flag.SendMessage("OnTriggerStay2D", bearCollider);
        float angle = cross.eulerAngles.z;
        Host.Run(0.9f);
        // The brick still stands at 0.9 s and has broken by 1.1 s. At that point its collider and
        // sprite are off and its broken-pieces child is shown.
        Assert.True(brick.GetComponent<Collider2D>().enabled);
        Host.Run(0.2f);
        Assert.False(brick.GetComponent<Collider2D>().enabled);
        Assert.False(brick.GetComponent<SpriteRenderer>().enabled);
        Assert.True(brick.transform.GetChild(1).gameObject.activeSelf);
        // The hive contact is expected to have tinted the camera background to red 0.8 and green
        // 0.1 by this time.
        Assert.Equal(0.8f, cam.backgroundColor.r, 3);
        Assert.Equal(0.1f, cam.backgroundColor.g, 3);
        // The cross turns at -30 degrees a second, so after 1.1 s it is expected at the starting
        // angle minus 33.
        Assert.Equal(angle - 30 * 1.1f, cross.eulerAngles.z, 1);

        Host.Run(1);
        Assert.False(cloud.activeSelf);
        Assert.True(flag.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Play.Sound("Flag").isPlaying);
        // After another second the cloud is gone, and the flag has risen above -0.5 with its child
        // shown and its sound playing.
        Assert.True(flag.transform.localPosition.y > -0.5f);

        // the cub takes the bear's place and is lowered on its rope; the camera follows it
        GameObject cub = GameObject.Find("Cub");
        Transform cubBody = cub.transform.GetChild(0);
        cub.SendMessage("OnTriggerStay2D", bearCollider);
        // The cub hides the bear at once. Its rope child appears by 2.5 s and is gone again by 6
        // s, with the cub's body back at its own origin.
        Assert.False(bear.activeSelf);
        Host.Run(2.5f);
        Assert.True(cub.transform.GetChild(2).gameObject.activeSelf);
        Host.Run(3.5f);
        Assert.Equal(Vector3.zero, cubBody.localPosition);
        Assert.False(cub.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(cubBody.position.x, cam.transform.position.x, 1);
        Assert.Equal(cubBody.position.y, cam.transform.position.y, 1);
    }

    [Fact]
    public void WindGivesAHookedBearWeightUntilItLeaves()
    {
        Play.Load("Level1");
        Rigidbody2D body = Play.Find<Rigidbody2D>("PlayerBear");
        Collider2D bearCollider = Play.Find<Collider2D>("PlayerBear");
        GameObject wind = GameObject.Find("Wind");
        GameObject.Find("HookPoint1").SendMessage("OnMouseDown");

        wind.SendMessage("OnTriggerStay2D", bearCollider);
        // Inside the wind a hooked bear gets gravity back. The scale returns to 0 one frame after
        // it leaves, because the hook is still held.
        Assert.Equal(1, body.gravityScale);
        wind.SendMessage("OnTriggerExit2D", bearCollider);
        Host.Frame();
        Assert.Equal(0, body.gravityScale);
    }

    [Fact]
    public void LinesFollowTheirPointsTheRiverFlowsAndTheSignalPulses()
    {
        Play.Load("Level1");
        LineRenderer ground = Play.Find<LineRenderer>("GroundLine");
        EdgeCollider2D groundEdge = Play.Find<EdgeCollider2D>("GroundLine");
        Transform groundPoint = GameObject.Find("GroundLinePoint2").transform;
        Assert.Equal(groundPoint.position, ground.GetPosition(1));
        // The edge collider takes the same points as the line, and its offset is (0, 1).
        Assert.Equal((Vector2)groundPoint.position, groundEdge.points[1]);
        Assert.Equal(new Vector2(0, 1), groundEdge.offset);

        LineRenderer rail = Play.Find<LineRenderer>("Rail");
        Transform railPoint = GameObject.Find("RailPoint3").transform;
        railPoint.position = new Vector3(13, 2, 0);
        Host.Frame();
        // Moving a rail point updates the line and the edge collider on the next frame, and the
        // line keeps its three points.
        Assert.Equal(3, rail.positionCount);
        Assert.Equal(railPoint.position, rail.GetPosition(2));
        Assert.Equal((Vector2)railPoint.position, Play.Find<EdgeCollider2D>("Rail").points[2]);

        Material river = Play.Find<LineRenderer>("River").material;
        Transform signal = GameObject.Find("Signal").transform;
        LineRenderer circle = signal.GetChild(0).GetComponent<LineRenderer>();
        float flow = river.GetTextureOffset("_MainTex").x;
        float size = (circle.GetPosition(0) - signal.position).magnitude;
        Host.Run(1);
        // The river's texture offset flows 0.2 a second along x.
        Assert.Equal(flow + 0.2f, river.GetTextureOffset("_MainTex").x, 3);
        float grown = (circle.GetPosition(0) - signal.position).magnitude;
        Assert.Equal(size + 0.5f, grown, 2);
        // The signal circle grows 0.5 a second, and its end alpha is half its radius. For example,
        // a radius of 0.8 gives an alpha of 0.4.
        Assert.Equal(grown / 2, circle.endColor.a, 2);
        Host.Run(3);
        // Within the next three seconds the circle has restarted from smaller than its one-second
        // size.
        Assert.True((circle.GetPosition(0) - signal.position).magnitude < grown);
    }

    [Fact]
    public void FlipbookStartsAnywhereWithItsMaskAndTheGhostBodyWalksAndFlips()
    {
        Play.Load("Level1");
        // a kept record of 15 steps left, then 15 down, replays as the ghost
        PlayerPrefs.SetFloat("SaveTimeLevel1", 9);
        // At about 50 points a second, these 30 points cover 0.6 s. Points 0 to 15 walk left to x
        // = -7.5, then points 16 to 29 drop to y = -7.
        PlayerPrefs.SetInt("Level1saves", 30);
        for (int i = 0; i < 30; i++)
        {
            PlayerPrefs.SetFloat("bearPos" + i + "Level1X", -0.5f * System.Math.Min(i, 15));
            PlayerPrefs.SetFloat("bearPos" + i + "Level1Y", -0.5f * System.Math.Max(i - 15, 0));
        }

        // some seed starts the flipbook on its last sprite
        AnimRandomStart flower = null;
        // Each seed reloads the level. If no seed from 0 to 9 gives the last sprite, the assertion
        // after the loop fails.
        for (int seed = 0; seed < 10; seed++)
        {
            Random.InitState(seed);
            Application.LoadLevel("Level1");
            Host.Frame();
            flower = Play.Find<AnimRandomStart>("Flower");
            if (flower.GetComponent<SpriteRenderer>().sprite == flower.allSprites[2]) break;
        }
        Assert.Equal(flower.allSprites[2], flower.GetComponent<SpriteRenderer>().sprite);

        BearBodyAnimScript ghost = Play.Find<BearBodyAnimScript>("GhostBear");
        SpriteRenderer ghostBody = ghost.GetComponent<SpriteRenderer>();
        Host.Run(0.26f);
        // At 0.26 s (about point 13) the ghost is still walking left, so it is flipped sideways
        // with a side sprite.
        Assert.True(ghostBody.flipX);
        Assert.Contains(ghostBody.sprite, ghost.sideAnim);
        Host.Run(0.3f);
        // At 0.56 s (about point 28) it is moving down, so it is flipped vertically with a
        // standing sprite.
        Assert.True(ghostBody.flipY);
        Assert.Contains(ghostBody.sprite, ghost.standAnim);

        Host.Run(flower.speed);
        // One frame time after starting on the last of three sprites, the flipbook wraps to the
        // first, and its mask follows.
        Assert.Equal(flower.allSprites[0], flower.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(flower.allSprites[0], Play.Find<SpriteMask>("FlowerMask").sprite);
    }

    [Fact]
    public void MenuBackgroundCanBeTheLastColour()
    {
        Play.Load("Menu");
        Color[] colours = Play.Find<CameraRandomColourScript>("Main Camera").randomColour;
        for (int seed = 0; seed < 10; seed++)
        {
            Random.InitState(seed);
            Application.LoadLevel("Menu");
            Host.Frame();
            // Equals compares the colour components exactly, so the background must be the stored
            // colour itself.
            if (Camera.main.backgroundColor.Equals(colours[2])) break;
        }
        Assert.Equal(colours[2], Camera.main.backgroundColor);
    }
}
