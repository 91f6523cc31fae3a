/*
 * Counts game launches in PlayerPrefs. It then loads the loadSceneName scene after a five-second
 * wait, or after 0.4 seconds with a skip animation when the button handler is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenAudioScript : MonoBehaviour
{
    public string loadSceneName = "Menu";
    private Animator myAnimator;

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key is absent, so the first launch stores 1.
        PlayerPrefs.SetInt("launchedGame", PlayerPrefs.GetInt("launchedGame")+1);
        myAnimator = GetComponent<Animator>();
    }

    void Awake()
    {
    }

    void OnEnable()
    {
    }

	// Update is called once per frame
	void Update ()
    {
        StartCoroutine(StartFirstLevel(5));	
	}

    IEnumerator StartFirstLevel(float wiatTime)
    {
        yield return new WaitForSeconds(wiatTime);
        SceneManager.LoadScene(loadSceneName);
    }

    public void StartSeceneButton()
    {
        StartCoroutine(StartFirstLevelNow(0.4f));
    }

    IEnumerator StartFirstLevelNow(float wiatTime)
    {
        // The skip flag is set before the wait, so the skip animation plays during the 0.4 seconds
        // before the scene loads.
        myAnimator.SetBool("isSkip", true);
        yield return new WaitForSeconds(wiatTime);
        SceneManager.LoadScene(loadSceneName);
    }
}
