/*
 * Plays the hook sound through the shared audio manager each time this object is enabled, and
 * again whenever PlayClickAudio is called.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlaySoundInAnimation : MonoBehaviour
{
    private AudioManager audioScript;
    private string audioName = "Hook";

    void OnEnable()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        audioScript.Play(audioName);
    }

    void Update()
    {

    }

    public void PlayClickAudio()
    {
        audioScript.Play(audioName);
    }

}
