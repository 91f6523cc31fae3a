/*
 * In-level UI controller for pausing, restarting, leaving and the end-of-level panel. OnEnable
 * caches child objects by fixed child index, then subscribes DoEndGameThing to the game manager's
 * myAddScores event, and OnDisable removes it again. Pausing toggles the pause box and sets
 * Time.timeScale to 0 or 1. Every scene-changing method resets timeScale to 1 and stops the listed
 * tracks through DoStopAllMusic. The end panel shows a win or lose layout depending on the last
 * time difference received.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InGamePauseScript : MonoBehaviour {

    AudioManager audioScript;
    /// <summary>
    /// Names of audio tracks that DoStopAllMusic stops before a scene change.
    /// </summary>
    public string[] stopAllMusic;

    GameObject destroyObject;
    public GameObject pauseMenuBox;
    GameObject endGameMenu;
    public GameObject newRecordName;
    GameObject WinImage;
    GameObject LooseImage;
    public string menuString = "Menu";

    GameManagerMaster gameManagerScript;
    Text gameTimeText;
    Text difTimeText;
    Text newHighScoreTex;
    /// <summary>
    /// Last times received with a positive gameTime, kept so that a later call with doEndGame and
    /// zero times can still display them.
    /// </summary>
    float hereTime;
    float hereTimeDif;

    void OnEnable()
    {
        // References must be set before subscribing, since gameManagerScript is assigned in
        // SetInitialReferences.
        SetInitialReferences();
        gameManagerScript.myAddScores += DoEndGameThing;
    }
    void OnDisable()
    {
        gameManagerScript.myAddScores -= DoEndGameThing;
    }

    void SetInitialReferences()
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
        destroyObject = GameObject.Find("MultiplayerCharacters");

        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        // Child order is fixed: child 1 is the pause box and child 2 the end panel. Inside the
        // panel, 0 and 1 are the win and lose images, 2 to 4 are the texts and 7 is the record
        // name entry.
        pauseMenuBox = transform.GetChild(1).gameObject;
        pauseMenuBox.SetActive(false);

        endGameMenu = transform.GetChild(2).gameObject;
        newRecordName = endGameMenu.transform.GetChild(7).gameObject;
        WinImage = endGameMenu.transform.GetChild(0).gameObject;
        LooseImage = endGameMenu.transform.GetChild(1).gameObject;

        gameTimeText = endGameMenu.transform.GetChild(2).GetComponent<Text>();
        difTimeText = endGameMenu.transform.GetChild(3).GetComponent<Text>();
        newHighScoreTex = endGameMenu.transform.GetChild(4).GetComponent<Text>();

        endGameMenu.SetActive(false);


    }


    void Update()
    {
        // Escape toggles the pause box the same way PopUpPauseMenu does, but without the click
        // sound.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (pauseMenuBox.activeSelf)
            {
                pauseMenuBox.SetActive(false);
                Time.timeScale = 1;
            }
            else
            {
                pauseMenuBox.SetActive(true);
                Time.timeScale = 0;
            }
        }
    }

    public void PopUpPauseMenu()
    {
        audioScript.Play("Bing");
        if (pauseMenuBox.activeSelf)
        {
            pauseMenuBox.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            pauseMenuBox.SetActive(true);
            Time.timeScale = 0;
        }

    }

    public void RestartScene()
    {
        audioScript.Play("Bing");
        // timeScale is global and survives scene loads, so it is reset here or a restart from the
        // paused menu would begin frozen.
        Time.timeScale = 1;
        
        DoStopAllMusic();
       

        Application.LoadLevel(Application.loadedLevel);
    }

    public void GoToScene(string sceneName)
    {
        Time.timeScale = 1;
        audioScript.Play("Bing");
        // The object found as MultiplayerCharacters in OnEnable is destroyed only when leaving
        // through this method. The null check covers scenes that lack it.
        if (destroyObject != null)
        {
            Destroy(destroyObject);
        }
        DoStopAllMusic();

        Application.LoadLevel(sceneName);

    }
    /// <summary>
    /// Handler for myAddScores. A call with gameTime &gt; 0 only records the times, and a call with
    /// doEndGame true shows the panel from the stored values. Example: (42.5, 3.2, false) then (0,
    /// 0, true) shows TIME 42.5 SEC and +3.2 with the lose image.
    /// </summary>
    void DoEndGameThing(float gameTime, float difTime, bool doEndGame)
    {
        
        if (gameTime > 0)
        {
            hereTime = gameTime;
            hereTimeDif = difTime;

        }
        if (doEndGame)
        {
            endGameMenu.SetActive(true);
            gameTimeText.text = "TIME " + hereTime.ToString() + " SEC";

            // A positive difference shows the lose layout. Zero or negative shows the win layout
            // and enables the record name entry.
            if (hereTimeDif > 0)
            {
                LooseImage.SetActive(true);
                difTimeText.text = "+" + (hereTimeDif).ToString();
                newHighScoreTex.text = "Grapple Faster!";
            }
            else{
                difTimeText.text = "TOTAL TIME" + (hereTimeDif).ToString() + " SEC";
                WinImage.SetActive(true);
                newHighScoreTex.text = "You are the Grapple Champion:";
                newRecordName.SetActive(true);
            }
            // Freezes play under the panel; the scene-changing buttons set timeScale back to 1.
            Time.timeScale = 0;
        }

    }

    public void GoToNextLevel()
    {
        audioScript.Play("Bing");
        Scene demoScene;
        demoScene = SceneManager.GetSceneByName("DEMOscene");
        // While a scene named DEMOscene is loaded, this button always returns to the menu.
        if (!demoScene.isLoaded)
        {
            // Otherwise it advances to the next build index if that index can be loaded, falling
            // back to the menu after the last level.
            if (Application.CanStreamedLevelBeLoaded(Application.loadedLevel + 1))
            {

                Application.LoadLevel(Application.loadedLevel + 1);
            }
            else
            {
                Application.LoadLevel(menuString);
            }
        }
        else
        {
            Application.LoadLevel(menuString);
        }
        DoStopAllMusic();
        Time.timeScale = 1;

    }

    void DoStopAllMusic()
    {
        // Each listed track name is passed to AudioManager.Stop in order.
        if (stopAllMusic.Length > 0)
        {
            for (int i = 0; i < stopAllMusic.Length; i++)
            {

                audioScript.Stop(stopAllMusic[i]);

            }
        }
    }

    //nur zum Testen
    public void SkipLevel()
    {
        audioScript.Play("Bing");
        // Same advance-or-menu choice as GoToNextLevel, without the DEMOscene check.
        if (Application.CanStreamedLevelBeLoaded(Application.loadedLevel + 1))
        {

            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else
        {
            Application.LoadLevel(menuString);

        }
        DoStopAllMusic();
        Time.timeScale = 1;

    }

}
