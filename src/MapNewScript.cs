/*
 * Level-select map. At start it sums the saved best times of all levels and shows the selected
 * level's number, champion, best time and icon. It also decides whether the final button is
 * unlocked. ChangeLevelInt steps the selection with wrap-around and refreshes the per-level
 * fields, and StartScene loads the selected level. Progress lives in PlayerPrefs keys built from
 * level names: SaveTime plus the name for times, and the name plus name for champions.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapNewScript : MonoBehaviour {

    public string[] allLevelName;
    public Sprite[] allLevelSprites;
    Image levelImage;
    public Sprite[] levelSprites;
    /// <summary>
    /// Maps each level index to an index into levelSprites, so it needs a valid entry for every
    /// level in allLevelName.
    /// </summary>
    public int[] levelIcons;
    Text levelNumber;
    Text levelChampion;
    Text levelTime;
    int levelInt = 0;
    Text allTimeText;
    float allTimeFloat;
    AudioManager audioScript;
    public Image lockedImage;
    public Text lockedTimeText;
    public GameObject finalButton;
    public LineRenderer finalLine;
    /// <summary>
    /// Saved launch counts at which a review is requested.
    /// </summary>
    public int[] rateIfInt;


    // Use this for initialization
    void Start () {
        SetInitialReferences();

    }
	
	// Update is called once per frame
	void Update () {
		
	}


	void SetInitialReferences()
	{
        for(int i = 0; i < rateIfInt.Length; i++)
        {
            // Requests a review when the launchedGame count equals any listed value; break makes
            // it request only once.
            if (PlayerPrefs.GetInt("launchedGame") == rateIfInt[i])
            {
                iOSReviewRequest.Request();
                break;
            }
        }

        allTimeText = transform.GetChild(6).GetComponent<Text>();
		audioScript = GameObject.Find ("AudioManager").GetComponent<AudioManager>();
		levelImage = transform.GetChild (2).GetComponent <Image> ();
		if (PlayerPrefs.GetString ("levelNow") != null) 
		{

			// Finds the saved current level and adds every level's best time, counting 100 seconds
			// for a level with no saved time.
			for (int i = 0; i < allLevelName.Length; i++) 
			{
				if (allLevelName [i] == PlayerPrefs.GetString ("levelNow")) 
				{

					// If levelNow matches no name, levelInt stays 0.
					levelInt = i;

				}
				if (PlayerPrefs.HasKey ("SaveTime" + allLevelName [i])) 
				{

					allTimeFloat += PlayerPrefs.GetFloat ("SaveTime" + allLevelName [i]);

				} else 
				{
					allTimeFloat += 100;
				}
			}
		}
		// Rounded to one decimal: 123.456 becomes Round(1234.56)/10 = 123.5.
		allTimeText.text = "TOTAL TIME: " + (Mathf.Round (allTimeFloat * 10)/10).ToString () + " SEC";
		levelNumber = transform.GetChild (3).GetComponent <Text> ();
		levelNumber.text = "LEVEL " + (levelInt+1).ToString ();
		levelChampion = transform.GetChild (4).GetComponent <Text> ();
		levelTime = transform.GetChild (5).GetComponent <Text> ();
		if (PlayerPrefs.HasKey (allLevelName[levelInt]+"name")) 
			{
			levelChampion.text = "Grapple Champ:\n" + PlayerPrefs.GetString (allLevelName [levelInt] + "name");
			levelTime.text = "BEST: " + (Mathf.Round (PlayerPrefs.GetFloat ("SaveTime"+allLevelName [levelInt]) * 10)/10).ToString ()+" SEC";
			}
		else 
			{
			levelChampion.text = "NO CHAMPION\nYET.";
			levelTime.text = "TIME: 100 SEC";
			}
		levelImage.sprite = levelSprites [levelIcons [levelInt]];


		// Unlocking needs an average of 20 seconds per level. With 5 levels totalling 130,
		// unlockTime is 30 and the text reads 30 SECONDS LESS TO UNLOCK. At 100 or less the lock
		// is removed, and every unplayed level counts 100.
		float unlockTime = allTimeFloat - (allLevelName.Length * 20);

		if(unlockTime > 0)
		{
			lockedTimeText.text = ((Mathf.Round (unlockTime * 10)/10).ToString () + " SECONDS LESS TO UNLOCK");
			finalLine.enabled = false;
		}
		else
		{
			lockedTimeText.enabled = false;
			lockedImage.enabled = false;
			finalButton.SetActive (true);
		}
	}

	public void ChangeLevelInt(int changeBy)
	{
		audioScript.Play ("Hook");
		levelInt += changeBy;
		// Out-of-range values jump to the other end rather than wrapping by modulo. From 0, -1
		// goes to the last index, and from the last index, +1 goes to 0.
		if (levelInt < 0) 
		{
			levelInt = allLevelName.Length-1;

		}
		else if (levelInt >= allLevelName.Length) 
		{
			levelInt = 0;

		}
		RefreshLevelInfo ();
	}

	public void StartScene()
	{
		
		audioScript.Play ("Bing");
		audioScript.Stop ("MenuSong");
		Application.LoadLevel (allLevelName [levelInt]);

	}

	/// <summary>
	/// Redraws only the per-level fields for the new levelInt; the total and the unlock state are
	/// not recomputed.
	/// </summary>
	void RefreshLevelInfo()
	{
		levelNumber.text = "LEVEL " + (levelInt+1).ToString ();
		if (PlayerPrefs.HasKey (allLevelName[levelInt]+"name")) 
		{
			levelChampion.text = "GRAPPLE CHAMPION:\n" + PlayerPrefs.GetString (allLevelName [levelInt] + "name");
			levelTime.text = "BEST: " + (Mathf.Round (PlayerPrefs.GetFloat ("SaveTime"+allLevelName [levelInt]) * 10)/10).ToString ()+" sec";
		} 
		else 
		{
			levelChampion.text = "NO CHAMPION\nYET.";
			levelTime.text = "TIME: 100 SEC";
		}
		levelImage.sprite = levelSprites [levelIcons [levelInt]];
	
	}
    public void GotToScene(string toScene)
    {
        audioScript.Play("Bing");
        audioScript.Stop("MenuSong");
        Application.LoadLevel(toScene);

    }
}
