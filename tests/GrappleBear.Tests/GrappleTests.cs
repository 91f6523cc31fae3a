/*
 * Checks grappling in Level1 by sending the bear and hook point the messages the engine would send
 * and moving time with Host.Run and Host.Frame. Pressing the hook point should snap the bear's
 * head onto it, switch gravity off and pull the bear in, even when the bear is upside down.
 * Letting go should put the head back and restore gravity. Landing on the ground and leaving it
 * should switch the dust on and off.
 */
using UnityEngine;
using Xunit;

public class GrappleTests
{
    [Fact]
    public void HookPointPullsTheBearUpAndLettingGoDropsIt()
    {
        Play.Load("Level1");
        GameObject bear = GameObject.Find("PlayerBear");
        Transform head = bear.transform.GetChild(0).GetChild(0);
        Vector3 headStart = head.localPosition;
        GameObject point = GameObject.Find("HookPoint1");
        float before = (point.transform.position - bear.transform.position).magnitude;
        bear.transform.eulerAngles = new Vector3(0, 0, 180); // a turned bear is still pulled toward the hook point

        point.SendMessage("OnMouseDown");
        // The head and the gravity change are checked before any frame runs, so both must happen
        // inside the OnMouseDown handler itself.
        Assert.Equal(point.transform.position, head.position);
        Assert.Equal(0, bear.GetComponent<Rigidbody2D>().gravityScale);
        Host.Run(1);
        // After one second the bear must be more than one unit nearer the hook point than it
        // started.
        Assert.True((point.transform.position - bear.transform.position).magnitude < before - 1);

        point.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.Equal(headStart, head.localPosition);
        Assert.Equal(1, bear.GetComponent<Rigidbody2D>().gravityScale);

        // landing on the ground (layer 8): a sound, dust and the landing animation; leaving it stops the dust
        bear.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("GroundLine")));
        ParticleSystem dust = bear.transform.GetChild(4).GetComponent<ParticleSystem>();
        Assert.True(dust.enableEmission);
        Assert.Equal("BearLandAnimation01", bear.transform.GetChild(1).GetComponent<Animator>().playedState);
        // Any playing sound whose name begins with "pukk" passes, so the landing sound may be one
        // of several.
        Assert.Contains(AudioManager.instance.sounds, s => s.name.StartsWith("pukk") && s.source.isPlaying);
        bear.SendMessage("OnCollisionExit2D", new Collision2D(GameObject.Find("GroundLine")));
        Assert.False(dust.enableEmission);
    }
}
