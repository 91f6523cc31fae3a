using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Grapple Bear as a player would, from the splash to a champion's record on the map,
/// printing what the screens show. Buttons are the public methods Unity's buttons would call;
/// clicks and contacts are the messages the engine would send.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.AddAll();

        // SPLASH: counts the launch, shows the menu after 5 seconds
        Application.LoadLevel("Splash");
        Host.Frame();
        Show("launchedGame = " + PlayerPrefs.GetInt("launchedGame"));
        Host.Run(5.1f);

        // MENU: the falls count, then the start button opens the map
        Show(TextAt(GameObject.Find("Falls"), 1));
        GameObject.Find("StartMenu").GetComponent<MenuStartGame>().StartFirstLevel("Map");
        Host.Frame();

        // MAP: level 1, no champion yet; its start button loads the level
        ShowMap();
        GameObject.Find("LevelPanel").GetComponent<MapNewScript>().StartScene();
        Host.Frame();

        // LEVEL: hold the mouse on a hook point for a second, then let go
        GameObject bear = GameObject.Find("PlayerBear");
        GameObject hookPoint = GameObject.Find("HookPoint1");
        Show("bear at " + bear.transform.position + ", hook point at " + hookPoint.transform.position);
        hookPoint.SendMessage("OnMouseDown");
        Host.Run(1);
        Show("after 1 s on the hook point: bear at " + bear.transform.position
            + ", head at " + bear.transform.GetChild(0).GetChild(0).position);
        hookPoint.SendMessage("OnMouseUp");
        Host.Run(0.3f);
        Show("let go, it flies on: bear at " + bear.transform.position + ", head back at "
            + bear.transform.GetChild(0).GetChild(0).position + ", " + TextAt(GameObject.Find("TimeBox"), 0));

        // the bear's flag reaches the goal, on its way: the end menu shows the time and the champion's letters
        Show("goal at " + GameObject.Find("Goal").transform.position);
        Collider2D bearFlag = bear.transform.GetChild(2).GetComponent<Collider2D>();
        GameObject.Find("Goal").SendMessage("OnTriggerStay2D", bearFlag);
        Host.Frame();
        GameObject endMenu = GameObject.Find("EndMenu");
        Show(TextAt(endMenu, 2) + " | " + TextAt(endMenu, 3) + " | " + TextAt(endMenu, 4));
        string level = Application.loadedLevelName;
        Show("champion name at first: " + PlayerPrefs.GetString(level + "name"));

        // enter the name BEN with the letters' buttons
        ChangeLetter("NameLetter1", 1);
        ChangeLetter("NameLetter2", 5);
        ChangeLetter("NameLetter2", -1);
        ChangeLetter("NameLetter3", 13);
        Show("champion name: " + PlayerPrefs.GetString(level + "name"));

        // back to the map, which now shows the champion and the best time
        GameObject.Find("PauseCanvas").GetComponent<InGamePauseScript>().GoToScene("Map");
        Host.Frame();
        ShowMap();
    }

    /// <summary>
    /// Presses a letter's up button (MinNumber) or, for a negative count, its down button (AddNumber).
    /// </summary>
    static void ChangeLetter(string letterName, int presses)
    {
        LetterSave letter = GameObject.Find(letterName).GetComponent<LetterSave>();
        for (int i = 0; i < Mathf.Abs(presses); i++)
        {
            if (presses > 0)
            {
                letter.MinNumber();
            }
            else
            {
                letter.AddNumber();
            }
        }
        Show(letterName + " shows " + TextAt(letter.gameObject, 0));
    }

    static void ShowMap()
    {
        GameObject panel = GameObject.Find("LevelPanel");
        Show(TextAt(panel, 3) + " | " + TextAt(panel, 4) + " | " + TextAt(panel, 5) + " | " + TextAt(panel, 6));
    }

    static string TextAt(GameObject parent, int child)
    {
        return parent.transform.GetChild(child).GetComponent<Text>().text.Replace("\n", " ");
    }

    static void Show(string line)
    {
        System.Console.WriteLine("[" + Application.loadedLevelName + "] " + line);
    }
}
