using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayBackModeScript : MonoBehaviour 
{

	// ************************************************************ VARIABLES ************************************************************ 

	public GameObject parObj; // big-scale-particle-explosion wen reached destination
	private Text recordName; // fastest time number
	private bool stopLevel; // stop timing via bool
	private float timeGame; // how long player has played
	public int saveNumbers; // how many positions the game saves for latest record
	private float timeReset, timeOffset = 0.02f; // times for save and replay
	private Vector3 refBear, refHook, refPosBear; // for smoothening out movement
	public Transform player; // player transform reference
	private GameManagerMaster gameManagerScript; // gameManager reference
	private Text timeText; // textfield to display time
	public List <Vector3> bearPosNow; // to save positions for bear
	public List <Vector3> hookPosNow; // to save positions for player
	public Transform bearReplay; // bear that is gonna move from lists above
	public List<Vector3> bearReplayPos; // list to write bear position
	public List<Vector3> hookReplayPos; // list to write hook position
	private bool doReplayBool; // timing for replay
	private float currentRecord; // to determine if it's player's best time
	public int numberOfSavesInt; 

	// ************************************************************ VARIABLES ************************************************************ 

	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	// subscribing and unsubscribing to events
	void OnEnable()
	{
		SetinitialReferences ();
		gameManagerScript.mySaveBestRun += CheckIfBestScore;
	}

	void OnDisable()
	{
		gameManagerScript.mySaveBestRun -= CheckIfBestScore;
	}

	void LateUpdate()
	{
		DoSaving ();
	}

	void FixedUpdate()
	{
		if (doReplayBool) 
		{
			
			bearReplay.position = Vector3.SmoothDamp (bearReplay.position, 
                                                    bearReplayPos [saveNumbers], ref refPosBear, timeOffset);
			
		}

	}
	
	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	// ************************************************************ MY METHODS ************************************************************ 

	void SetinitialReferences()
	{

		recordName = transform.gameObject.transform.GetChild(0).transform.GetChild (0).transform.GetChild (0)
                                        .transform.GetChild(0).GetComponent<Text> (); // name of prev record holder
		recordName.text = PlayerPrefs.GetString (Application.loadedLevelName + "name"); // display it m8
		timeText = transform.GetChild (1).transform.GetChild (0).GetComponent<Text> (); // for time
		player = GameObject.Find ("PlayerBear").transform; // for sense of distance
		
		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerMaster> ();
		
		bearReplay = transform.GetChild (0).transform.GetChild (0).transform; // get object to replay

		// load int for saves in replay
		numberOfSavesInt = PlayerPrefs.GetInt (Application.loadedLevelName + "saves"); 
		
		if (PlayerPrefs.GetFloat("SaveTime" + Application.loadedLevelName) > 0) // if there is a save:
		{

			currentRecord = PlayerPrefs.GetFloat("SaveTime" + Application.loadedLevelName); // Get the time saved in Key (SaveTIme + level)
			
			timeGame = 0 ; // game starts anew

			// for howevver many saves, look for these 
			for (int i = 0; i < numberOfSavesInt; i++) 
			{

				// identify variables to save with (vectors) + load them in
				bearReplayPos.Add (new Vector3 (PlayerPrefs.GetFloat ("bearPos" + i.ToString () + Application.loadedLevelName + "X"), 
                                            PlayerPrefs.GetFloat ("bearPos" + i.ToString () + Application.loadedLevelName + "Y"), 0));
				hookReplayPos.Add (new Vector3 (PlayerPrefs.GetFloat ("hookPos" + i.ToString () + Application.loadedLevelName + "X"), 
                                            PlayerPrefs.GetFloat ("hookPos" + i.ToString () + Application.loadedLevelName + "Y"), 0));

			}

			doReplayBool = true;

		} 
		else // reset variables and deactivate goal objects
		{

			transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
			transform.GetChild (0).transform.GetChild (1).gameObject.SetActive (false);

			numberOfSavesInt = 0;
			currentRecord = 100;

		}

		if (doReplayBool) 
		{
			bearReplay.position = bearReplayPos [0];
		}

	}

	void DoSaving()
	{

		if (!stopLevel) 
		{
			
			timeGame += Time.deltaTime; // count game
			timeReset += Time.deltaTime; // times for saving
			timeText.text = "TIME: " + (Mathf.Round (timeGame * 10) / 10).ToString (); // display it
			
			if (timeReset >= timeOffset) 
			{

				if (saveNumbers >= numberOfSavesInt - 1 || numberOfSavesInt == 0) 
				{


                    if (doReplayBool) // if its replaying shit
                    {
                        //deactivate obj to instantiate effect and with gameobject. for efficiency...
                        GameObject goBear = transform.GetChild(0).gameObject;
                        Instantiate(parObj, goBear.transform.GetChild(0).transform.position, Quaternion.identity);
                        goBear.SetActive(false);
                        doReplayBool = false;
                    }
					
				}
                
                saveNumbers++;
                bearPosNow.Add (player.position);
				timeReset = 0;
			}

		}
	}

	void CheckIfBestScore()
	{
		if (currentRecord > timeGame) 
		{

			PlayerPrefs.SetFloat ("SaveTime" + Application.loadedLevelName, timeGame); // save time

			// for every of these numbers, save them according to index (i)
			for (int i = 0; i < saveNumbers; i++) 
			{
				
				PlayerPrefs.SetFloat("bearPos" + i.ToString() + Application.loadedLevelName + "X", bearPosNow[i].x);
				PlayerPrefs.SetFloat("bearPos" + i.ToString() + Application.loadedLevelName + "Y", bearPosNow[i].y);

			}

			// if last replay had more save Numbers, DELETE them
			for (int i = saveNumbers; i < numberOfSavesInt; i++) 
			{

				PlayerPrefs.DeleteKey ("bearPos" + i.ToString () + Application.loadedLevelName + "X" );
				PlayerPrefs.DeleteKey ("bearPos" + i.ToString () + Application.loadedLevelName + "Y");

			}
	
			// save the int with the name of level and ending "saves"
			PlayerPrefs.SetInt(Application.loadedLevelName + "saves", saveNumbers);

		}

		// Round these values bitches
		float timeX = Mathf.Round (timeGame * 100) / 100;
		float timeY = Mathf.Round ((timeGame - currentRecord) * 100) / 100;

		// call this shit					  // player time		   // current record
		gameManagerScript.CallMyAddScores (timeX, timeY, false);

	}
	
	// ************************************************************ MY METHODS ************************************************************ 


}
