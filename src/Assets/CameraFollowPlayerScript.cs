using UnityEngine;

public class CameraFollowPlayerScript : MonoBehaviour {

	// ************************************************************ VARIABLES ************************************************************ 

	private AudioManager audioScrit; // to play music at start
	private GameManagerMaster gameManagerScript; // to set player as active again
	public GameObject playerTransform; // for cam to follow
	private GameObject hookObj; // hook to follow if player shoots up
	private Vector3 followCamPos; // where to follow
	private Vector3 refPos; // for smoothing cam
	public string[] allAudioPlay; // what audio to play
	public float delayCam = 0.4f; // delay for velocity.SmoothDamp

	// ************************************************************ VARIABLES ************************************************************ 

	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	void OnEnable()
	{
		// SetInitialReferences is in here because at the beginning, script had had trouble to find scripts, but ain't sure anymore
		SetInitialReferences ();

		gameManagerScript.myWinnerPlayer += GetWinnerPlayer;
	}

	void OnDisable()
	{
		gameManagerScript.myWinnerPlayer -= GetWinnerPlayer;
	}
    
	// a big smooth motion for an yank
	void Update () 
    {

		if (playerTransform != null) 
		{

			// toFollowCam
			followCamPos = new Vector3 (playerTransform.transform.position.x, playerTransform.transform.position.y,
				                  transform.position.z);

			// CamFollows
			transform.position = Vector3.SmoothDamp (transform.position, followCamPos, ref refPos, delayCam);

		}

    }
 
	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	// ************************************************************ MY METHODS ************************************************************ 

	/// <summary>
	/// Sets the initial references.
	/// </summary>
	void SetInitialReferences()
	{

		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerMaster> (); // set playerActive and calls Win or lose
		audioScrit = GameObject.Find ("AudioManager").GetComponent<AudioManager> (); // to start ambient sounds
	
		playerTransform = GameObject.Find ("FollowMidPoint"); // activates camera to follow
		transform.position = new Vector3 (playerTransform.transform.position.x, playerTransform.transform.position.y,
			transform.position.z);

		// play what sounds bitch
        for (int i = 0; i < allAudioPlay.Length; i++)
        {
            audioScrit.Play(allAudioPlay[i]);
        }
	
	}

	/// <summary>
	/// Gets the winner player.
	/// </summary>
	/// <param name="winnerPlayer">Winner player.</param>
	void GetWinnerPlayer(GameObject winnerPlayer)
	{
		playerTransform = winnerPlayer;
	}
	
	// ************************************************************ MY METHODS ************************************************************ 

}
