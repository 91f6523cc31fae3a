/*
 * Starts every listed music track, mutes the speed-indicator track, then samples the player's body
 * speed every timeOffset seconds into a ring of averageNumber readings. Once the ring is full,
 * each new sample overwrites the oldest slot. The average of the ring then sets the indicator
 * track's volume to half the average speed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManagerScript : MonoBehaviour
{
    public string speedIndicatorAudio;
    private float countTime;
    public float timeOffset = 0.2f;
    private List<float> mesuredSpeeds = new List<float>();
    public int averageNumber = 10;
    private int loopMesureInt;
    public float averageSpeed;
    private float mesureTime;
    private AudioManager audioScript;
    public string startPing;
    public string[] allMusic;
    private Rigidbody2D playerBody;

    

    void OnEnable()
    {
        SetInitialreferences();
    }





    void Update()
    {
        DoMesuring();
    }

    void SetInitialreferences()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();

        for (int i = 0; i < allMusic.Length; i++)
        {
            audioScript.Play(allMusic[i]);
        }

        audioScript.SetSoundVolume(speedIndicatorAudio, 0);
        if (playerBody == null)
        {
            GameObject playerObj = GameObject.Find("PlayerBear");
            if (playerObj != null)
            {
                playerBody = playerObj.GetComponent<Rigidbody2D>();
            }
        }
    }

    void DoMesuring()
    {
        if (playerBody != null)
        {

            countTime += Time.deltaTime;
            // The list first grows to averageNumber readings without changing the volume. With the
            // defaults, the indicator therefore stays silent for about the first two seconds of
            // measuring.
            if (countTime >= timeOffset && mesuredSpeeds.Count < averageNumber)
            {
                mesuredSpeeds.Add(playerBody.velocity.magnitude);
                countTime = 0;
            }
            else if (countTime >= timeOffset)
            {
                mesuredSpeeds[loopMesureInt] = playerBody.velocity.magnitude;
                loopMesureInt++;
                if (loopMesureInt >= averageNumber)
                {
                    loopMesureInt = 0;
                }

                float speedSum = 0;
                for (int i = 0; i < mesuredSpeeds.Count; i++)
                {
                    speedSum += mesuredSpeeds[i];
                }
                // The list is full here, so dividing by averageNumber gives the true mean. For
                // example, ten readings summing to 30 give an average of 3 and a volume setting of
                // 1.5.
                averageSpeed = speedSum / averageNumber;
                if (speedIndicatorAudio != null)
                {
                    audioScript.SetSoundVolume(speedIndicatorAudio, averageSpeed / 2);
                }
                countTime = 0;
            }
        }
    }
}
