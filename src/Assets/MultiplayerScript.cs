using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerScript : MonoBehaviour {

	// ************************************************************ VARIABLES ************************************************************ 

	public GameManagerMaster gameManagerScript; // reference to gameManager

	// for selecting the different sprites for playbackbears
	public Sprite[] bear1Sprites, bear2Sprites, bear3Sprites, bear4Sprites; 
	private Text startNextPlayerText; // what text to display when you record and playback
	public int numberOfPlayers; // how many players there now
	private int playerNumNow; // what player it is right now

	// to record replay of how everyone run
	private GameObject player; // player
	private GameObject playerHook; // player's hook

	// for later on when saved 4 replays, saving array
	private GameObject[] allBears; // arrays for playbackbears
	private LineRenderer[] allBearHooks; // arrays for playbackbear hooks

	// for the 1-4 players select screen, to see gameobject to make inactive once player decides
	public GameObject selectNumPlayers;
	private GameObject extReplayObj;

	// for singleton below
	public static MultiplayerScript instance;

	// for saving playbackbears time in game
	private GameObject allMultiBearObj;
	private float saveTime, SaveOffset = 0.06f; // save vector every n sec
	private int replayPosNum; // to index replayposnum, like above

	// to save and hold the time of fastest bear replay
	public float bestTime, timeNow;
	public int fastestBearInt; // to save the number of the fastest bear

	// ints to store how many players, how many players are recorded, and what bear is the fastest
	private int isRestartReplay, isCount;

	// to count if the player has gone back to flag or not
	private bool gotFlag;

	// a bunch of vector3 recorded at regular intervals
	private List<Vector2> player1Pos = new List<Vector2>();
	private List<Vector2> player1HookPos = new List<Vector2>();
	private List<Vector2> player2Pos = new List<Vector2>();
	private List<Vector2> player2HookPos = new List<Vector2>();
	private List<Vector2> player3Pos = new List<Vector2>();
	private List<Vector2> player3HookPos = new List<Vector2>();
	private List<Vector2> player4Pos = new List<Vector2>();
	private List<Vector2> player4HookPos = new List<Vector2>();

	// smooothing out movement, basically lerping it
	private Vector3[] refVelocity = new Vector3[4];
	
	// ************************************************************ VARIABLES ************************************************************ 

	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	void Awake()
	{
		// INSTANCE/SINGLETON BELOW
		if (instance == null) // the instance is if there is an script instance already in the scene
		{
			instance = this; // if there isee, make this the instance

			// INTITIAL VARIABLES OR RESETTING THEM?
			numberOfPlayers = 2; // set initial number of players as 2
			bestTime = 10000; // reset besttime on start
			fastestBearInt = 0; // reset fastest bear on start back to player 1
			
			// INTIIAL REFERNCES
			SetInititlaReferences();

		} 
		else
		{
			// reset references when switching scene
			instance.SetInititlaReferences();
			Destroy (this); // destroy this new player if it already exists
			return;// since multiscript will get destroyed next frame

		}

		// keep object alive even when changing scenes
		DontDestroyOnLoad (instance);
		
		// SINGLETON ABOVE
		
	}

	// Update is called once per frame
	void Update () 
	{
		DoMultiPlayerSaves();
		DoReplayBears();
		SmoothenMotion();
	}
	
	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	// ************************************************************ MY METHODS ************************************************************ 

	/// <summary>
	/// Sets the inititla references, OR RESETING THEM?
	/// </summary>
	public void SetInititlaReferences()
	{
		
		// INITIAL REFERENCES
		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerMaster> ();
		startNextPlayerText = GameObject.Find ("StartNextPlayer").transform.GetChild (1).transform.GetChild(0).GetComponent<Text>();
		
		// CHECK ON FASTEST BEAR, PRINT TO TEXT
		if (timeNow < bestTime && timeNow > 0) 
		{
			bestTime = timeNow;
			fastestBearInt = playerNumNow;
		}
		
		// RESET STUFF INITIALLY
		gotFlag = false; // player has not reached back to the start yet
		timeNow = 0; // Reset timer for next player round
		
		// if a new player enters
		if (playerNumNow <= numberOfPlayers) 
		{
			playerNumNow++; 
			Debug.Log (playerNumNow.ToString ());
		}

		// REFERENCES FOR PLAYER/HOOK
		player = GameObject.Find ("PlayerBear");
		playerHook = player.transform.GetChild (0).transform.GetChild (0).gameObject;

		extReplayObj = GameObject.Find ("ExtReplay");

		// SET UPT ARRAYS TO HOLD "ALL" PLAYBACKBEARS
		allBears = new GameObject[4]; // 4 fixed as it's the "maximum" number of bears
		allBearHooks = new LineRenderer[4]; // hooks also fixed as 4
		allMultiBearObj = GameObject.Find ("AllPlaybackBears"); // object to hold all information for PlayBms
		
		// SET DIFFERENT SPRITE FOR PLAYERS
		if (playerNumNow == 1)
		{
			player.GetComponent<SnakeBodyScript> ().allSprites = bear1Sprites;
		}
		else if (playerNumNow == 2)
		{
			player.GetComponent<SnakeBodyScript> ().allSprites = bear2Sprites;
		}
		else if (playerNumNow == 3)
		{
			player.GetComponent<SnakeBodyScript> ().allSprites = bear3Sprites;
		}
		else if (playerNumNow == 4)
		{
			player.GetComponent<SnakeBodyScript> ().allSprites = bear4Sprites;
		}

		// IF IT'S FIRST LEVEL, SET UP UI FOR SELECTING NUMBER OF PLAYERS
		if (playerNumNow == 1 && selectNumPlayers != null)
		{
			selectNumPlayers.SetActive (true); // activate UI
			Time.timeScale = 0f; // stas game
		}

		// if first level not yet, then do it as normal
		if (playerNumNow <= numberOfPlayers)
		{
			startNextPlayerText.text = "Player " + playerNumNow.ToString () + " START"; // display player's number
			extReplayObj.SetActive (false);
			allMultiBearObj.SetActive (false);
		} 
		// otherwise replay everyone
		else 
		{

			allMultiBearObj.SetActive (true);
			extReplayObj.SetActive (true);
			startNextPlayerText.text = "Player " + fastestBearInt.ToString () + " WINS"; // show WINS to current player

			for (int i = 0; i < allBears.Length; i++)
			{
				allBears [i] = allMultiBearObj.transform.GetChild (i).gameObject;
				allBearHooks [i] = allBears [i].transform.GetChild (0).GetComponent<LineRenderer> ();
				
				// set palyback bears to inactive if number of players is less than 4
				if (i >= numberOfPlayers)
				{
					allBears [i].SetActive (false);
				}
			}
			
			// remove actual player
			player.SetActive (false);
		}

		saveTime = 0;

	}

	// change number of players + sprite? -- unused
	void ChangePlayer()
	{
		numberOfPlayers++;
		
		if (numberOfPlayers >= 4)
		{
		}
	}

	// instead of upping players one by one, just select right away
	public void selectNumberOfPlayers(int players)
	{
		numberOfPlayers = players;
		playerNumNow = 1;
		selectNumPlayers.SetActive (false);

	}

	// saves positionvectors to list
	void DoMultiPlayerSaves()
	{
		// if not done yet with everyone's saves
		if (playerNumNow <= numberOfPlayers)
		{

			saveTime += Time.deltaTime;
			timeNow += Time.deltaTime;
	
			if (saveTime >= SaveOffset)
			{
			
				if (playerNumNow == 1) 
				{
					player1Pos.Add (player.transform.position);
					player1HookPos.Add (playerHook.transform.position);
				} 
				if (playerNumNow == 2) 
				{
					player2Pos.Add (player.transform.position);
					player2HookPos.Add (playerHook.transform.position);
				} 
				if (playerNumNow == 3) 
				{
					player3Pos.Add (player.transform.position);
					player3HookPos.Add (playerHook.transform.position);
				} 
				if (playerNumNow == 4) 
				{
					player4Pos.Add (player.transform.position);
					player4HookPos.Add (playerHook.transform.position);
				} 

				saveTime = 0;

			}
		} 

	}

	// replays all bears
	void DoReplayBears()
	{
		// when everyone has been replayed, do final replay of fast bear
		if (playerNumNow > numberOfPlayers) 
		{

			// to call winner player and make them integrate into camera system
			if (isCount == 0) 
			{
				gameManagerScript.CallWinnerPlayer (allBears[fastestBearInt-1]);
				isCount++;
			}

			saveTime += Time.deltaTime; // time offset
			if (saveTime >= SaveOffset) 
			{
				
				replayPosNum++; // write in numebr of save positions

				// for all players, set their hook positions
				for (int i = 0; i < numberOfPlayers; i++) 
				{

					if (i == 0) 
					{
						if (replayPosNum < player1Pos.Count)
						{
							allBearHooks [0].SetPosition (1, player1HookPos [replayPosNum]);
						} 
						else if (replayPosNum == player1Pos.Count)
						{
							isRestartReplay++; // count how many bears have reached the end
						}

					} 
					else if (i == 1)
					{
						if (replayPosNum < player2Pos.Count)
						{
							allBearHooks [1].SetPosition (1, player2HookPos [replayPosNum]);
						} 
						else if (replayPosNum == player2Pos.Count)
						{
							isRestartReplay++;
						}

					} 
					else if (i == 2) 
					{
						if (replayPosNum < player3Pos.Count) 
						{
							allBearHooks [2].SetPosition (1, player3HookPos [replayPosNum]);
						} 
						else if (replayPosNum == player3Pos.Count)
						{
							isRestartReplay++;
						}

					} 
					else if (i == 3)
					{
						if (replayPosNum < player4Pos.Count)
						{
							allBearHooks [3].SetPosition (1, player4HookPos [replayPosNum]);
						} 
						else if (replayPosNum == player4Pos.Count) 
						{
							isRestartReplay++;
						}
					}

					// when all bears have reached the end, restart replay
					if (isRestartReplay >= numberOfPlayers)
					{
						replayPosNum = 0;
						isRestartReplay = 0;
					}

				}

				saveTime = 0;

			}

        }

	}

	// smoothings movement
	void SmoothenMotion()
	{
		
		// when everyone has been replayed, do final replay of fast bear
		if (playerNumNow > numberOfPlayers) 
		{

			// replay bears
			for (int i = 0; i < numberOfPlayers; i++) 
			{
				
				if (i == 0) 
				{
					if (replayPosNum < player1Pos.Count)
					{
						allBears [0].transform.position = Vector3.SmoothDamp (allBears [0].transform.position, 
                                                            player1Pos [replayPosNum], ref refVelocity [0], SaveOffset);
						allBearHooks [0].SetPosition (0,allBears [0].transform.position);
					}
				} 
				else if (i == 1)
				{
					if (replayPosNum < player2Pos.Count)
					{
						allBears [1].transform.position = Vector3.SmoothDamp (allBears [1].transform.position, 
                                                            player2Pos [replayPosNum], ref refVelocity [1], SaveOffset);
						allBearHooks [1].SetPosition (0,allBears [1].transform.position);
					}
				} 
				else if (i == 2)
				{
					if (replayPosNum < player3Pos.Count)
					{
						allBears [2].transform.position = Vector3.SmoothDamp (allBears [2].transform.position,
                                                            player3Pos [replayPosNum], ref refVelocity [2], SaveOffset);
						allBearHooks [2].SetPosition (0,allBears [2].transform.position);
					}
				} 
				else if (i == 3)
				{
					if (replayPosNum < player4Pos.Count)
					{
						allBears [3].transform.position = Vector3.SmoothDamp (allBears [3].transform.position,
                                                            player4Pos [replayPosNum], ref refVelocity [3], SaveOffset);
						allBearHooks [3].SetPosition (0,allBears [3].transform.position);
					}
				}

			}

        }

	}

	// checks for wheteher reached the end
	void CheckGotFlag(bool isFlag)
	{
		gotFlag = isFlag;
	}

	// ************************************************************ MY METHODS ************************************************************ 

}
