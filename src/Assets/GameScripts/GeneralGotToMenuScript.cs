/*
 * Menu button handler that finds the scene's AudioManager at start and plays the configured track.
 * Each public method then plays the Hook sound before opening a page or loading a scene. Start
 * must run before any button method, because they all use the audio reference it sets.
 */
using UnityEngine;

public class GeneralGotToMenuScript : MonoBehaviour {

    AudioManager audioScript;
    public string playThisAudio;
    public string androidUrl = "market://details?id=com.JalneLor.GrappleBear";
    public string apppleUrl = "https://itunes.apple.com/us/app/grapple-bear/id1435280131?mt=8";


    void Start() {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        if(playThisAudio != null)
        {
            audioScript.Play(playThisAudio);
        }


    }

    // Update is called once per frame
    void Update() {

    }

    public void OpenUrlPage(string shopUrl)
    {
        audioScript.Play("Hook");
        Application.OpenURL(shopUrl);
    }

    public void RateTheGame()
    {
        audioScript.Play("Hook");
        // Only iPhone and Android players open a page. On other platforms only the click sound
        // plays.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(apppleUrl);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(androidUrl);
        }
    }

    public void StartThisLevel(string startLevel)
    {
        audioScript.Play("Hook");
        // Stops the track Start began before the scene changes.
        if (playThisAudio != null)
        {
            audioScript.Stop(playThisAudio);
        }
        Application.LoadLevel(startLevel);
    }

}
