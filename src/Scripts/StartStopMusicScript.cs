/*
 * Each time this object is enabled, it fetches the shared audio manager, plays every name in
 * startMusic, then stops every name in stopMusic. Because stopping comes second, a name listed in
 * both arrays ends up stopped. Names the manager does not know are ignored.
 */
using UnityEngine;

public class StartStopMusicScript : MonoBehaviour
{
    private AudioManager audioScript;
    public string[] startMusic;
    public string[] stopMusic;

    void Start ()
    {
	}

    void OnEnable()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        DoMusicChange();
    }
    

    void DoMusicChange()
    {
        if (startMusic.Length > 0)
        {
            for (int i = 0; i < startMusic.Length; i++)
            {
                audioScript.Play(startMusic[i]);
            }
        }

        if (stopMusic.Length > 0)
        {
            for (int i = 0; i < stopMusic.Length; i++)
            {
                audioScript.Stop(stopMusic[i]);
            }
        }
    }
}
