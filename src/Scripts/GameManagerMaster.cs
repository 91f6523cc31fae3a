/*
 * Acts as a central event hub. Each gameplay signal has a delegate type, a public event that other
 * scripts subscribe to, and a Call method that raises the event only when at least one handler is
 * attached, so callers need no null checks. DoMyBearDead also schedules a reload of the current
 * level one second later and then raises the bear-dead event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerMaster : MonoBehaviour
{
    /// <summary>
    /// 
    /// WHEN THE PLAYER HOOKS THE HOOK ON TO ANYTHING THIS CALLS TO MOVE THE PLAYER HEAD POSITION.
    /// 
    /// </summary>
    public delegate void SnapHeadPos(bool isHooked, GameObject goPos);
    public event SnapHeadPos mySnapHeadPos;
    public delegate void SnapToMovingHook(bool isMovingHooked, GameObject goMovingPos);
    public event SnapToMovingHook mySnapToMovingHook;
    public delegate void BeeChase(bool isRed);
    public event BeeChase myBeeChase;
    public delegate void SaveBestRun();
    public event SaveBestRun mySaveBestRun;
    public delegate void AddScores(float gameTime, float difTime, bool doEndGame);
    public event AddScores myAddScores;
    public delegate void NextPlayer();
    public event NextPlayer myNextPlayer;
    public delegate void GetWinnerPlayer(GameObject winnePlayer);
    public event GetWinnerPlayer myWinnerPlayer;
    public delegate void MultiplayerGotFlag(bool gotFlag);
    public event MultiplayerGotFlag myGotFlag;
    public delegate void DoCamEffect(Vector3 pos);
    public event DoCamEffect myCamEffect;
    public delegate void BearDead();
    public event BearDead myBearDead;


    public void CallMySnapHead(bool isHooked, GameObject goPos)
    {
        // Invoking an event with no subscribers would throw a NullReferenceException, which this
        // check avoids. Each Call method here follows the same pattern.
        if (mySnapHeadPos != null)
        {
            mySnapHeadPos(isHooked, goPos);
        }
    }

    public void CallMySnapToMovingHook(bool isMovingHooked, GameObject goMovingPos)
    {
        if (mySnapToMovingHook != null)
        {
            mySnapToMovingHook(isMovingHooked, goMovingPos);
        }
    }

    public void CallMyBeeChase(bool isRed)
    {
        if (myBeeChase != null)
        {
            myBeeChase(isRed);
        }
    }

    public void CallMySaveBestRun()
    {
        if (mySaveBestRun != null)
        {
            mySaveBestRun();
        }
    }

    public void CallMyAddScores(float gameTime, float difTime, bool doEndGame)
    {
        if (myAddScores != null)
        {
            myAddScores(gameTime, difTime, doEndGame);
        }
    }

    public void CallMyNextPlayer()
    {
        if (myNextPlayer != null)
        {
            myNextPlayer();
        }
    }

    public void CallWinnerPlayer(GameObject winnePlayer)
    {
        if (myWinnerPlayer != null)
        {
            myWinnerPlayer(winnePlayer);
        }
    }
    public void CallMyGotFlag(bool gotFlag)
    {
        if (myGotFlag != null)
        {
            myGotFlag(gotFlag);
        }
    }

    public void CallMyCamEffect(Vector3 pos)
    {
        if (myCamEffect != null)
        {
            myCamEffect(pos);
        }
    }

    /// <summary>
    /// Waits the given number of seconds in scaled time, then reloads whichever level is loaded.
    /// The reload rebuilds every scene object not kept with DontDestroyOnLoad.
    /// </summary>
    IEnumerator StartNewLevel(float wiatSeconds)
    {
        yield return new WaitForSeconds(wiatSeconds);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void DoMyBearDead()
    {
        // The coroutine starts before the event fires, so subscribers run in this frame while the
        // reload waits a second. The coroutine belongs to this component, so deactivating or
        // destroying the manager before then cancels the reload.
        StartCoroutine(StartNewLevel(1));


        if (myBearDead != null)
        {
            myBearDead();
        }
    }
}
