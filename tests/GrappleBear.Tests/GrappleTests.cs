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

        point.SendMessage("OnMouseDown");
        Assert.Equal(point.transform.position, head.position);
        Assert.Equal(0, bear.GetComponent<Rigidbody2D>().gravityScale);
        Host.Run(1);
        Assert.True((point.transform.position - bear.transform.position).magnitude < before - 1);

        point.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.Equal(headStart, head.localPosition);
        Assert.Equal(1, bear.GetComponent<Rigidbody2D>().gravityScale);
    }
}
