/*
 * Keeps one sound bank that persists across scenes and is reached by name. The first enabled
 * instance becomes the static instance and builds an AudioSource for each Sound entry from that
 * entry's settings. Later calls find the entry by name and drive its source. A name that matches
 * no entry is ignored silently, and when two entries share a name the first one is used.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{

    public static AudioManager instance;

    public Sound[] sounds;

    void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A second copy removes its own object before it adds any sources, so only the first
            // instance's sources exist.
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);


        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].source = gameObject.AddComponent<AudioSource>();
            sounds[i].source.priority = 256;
            sounds[i].source.clip = sounds[i].clip;
            sounds[i].source.volume = sounds[i].volume;
            sounds[i].source.pitch = sounds[i].pitch;
            sounds[i].source.loop = sounds[i].loop;
        }
    }


    public void Play (string name)
    {
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        if (s != null)
        {
            s.source.Play();
        }
    }

    public void PlayDelayed(string name, float delayFloat, float sceneTime)
    {
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        if (s != null)
        {
            // delayFloat is a fraction of sceneTime, and the product is the playback start offset
            // in seconds. For example, 0.5 and 40 start the clip 20 seconds in.
            float testFloat = delayFloat * sceneTime;
            s.source.time = testFloat;
            s.source.Play();
        }
    }

    public void GetClipLength(string name, out float clipLength)
    {
        clipLength = 0;
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        if (s != null)
        {
            clipLength = s.source.clip.length;
        }
    }

    public void Stop(string name)
    {
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        if (s != null)
        {
            s.source.Stop();
        }
    }



    public void SetSoundVolume(string name, float volume)
    {
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        if (s != null)
        {
            s.source.volume = volume;
        }
    }
}
