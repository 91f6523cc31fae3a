/*
 * Plays the Environment track at start and stops it before loading the scene named in StartAScene.
 */
using UnityEngine;

public class StoryStartMenuScript : MonoBehaviour {

    AudioManager audioScript;
	void Start () {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        audioScript.Play("Environment");
        }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void StartAScene(string sceneName)
    {
        audioScript.Stop("Environment");
        Application.LoadLevel(sceneName);
    }
}
