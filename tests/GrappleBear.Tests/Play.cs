using UnityEngine;

// Starts the game's scenes from the example afresh, as the player would load them.
public static class Play
{
    public static void Load(string scene)
    {
        Host.Reset();
        // A fixed seed makes random values repeat identically on every load.
        Random.InitState(1);
        Scenes.AddAll();
        Application.LoadLevel(scene);
        Host.Frame();
    }

    public static T Find<T>(string name) where T : class
    {
        // Throws if no active object has this name.
        return GameObject.Find(name).GetComponent<T>();
    }

    public static AudioSource Sound(string name)
    {
        return System.Array.Find(AudioManager.instance.sounds, s => s.name == name).source;
    }
}
