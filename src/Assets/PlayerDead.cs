using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerDead : MonoBehaviour {

	// ************************************************************ VARIABLES ************************************************************ 

	private int count; // just to do things once
	private AudioManager audioManager; // for "Environment" audio and "Regen" when dies
	public GameObject deathSplash; // blood splash when bear dies
	public GameManagerMaster gameManagerScript; // set playerActive
	
	// ************************************************************ VARIABLES ************************************************************ 

	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

	/// <summary>
	/// Set time up at start
	/// </summary>
	void Start()
	{
		
		Time.timeScale = 1f;
		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerMaster> ();
		audioManager = GameObject.Find ("AudioManager").GetComponent<AudioManager> ();
		PlayerPrefs.SetString ("levelNow", Application.loadedLevelName); // show where bear is
		audioManager.Play ("Environment"); // play ambient
	}

	void Update()
	{
		

	}

	// Detect Collision
	void OnCollisionStay2D(Collision2D col)
	{

		//check for hazards, if it is, getdaded
		if (col.gameObject.CompareTag ("trap") && count < 1) 
		{
			
			audioManager.Play ("Regen");
			PlayerPrefs.SetInt ("DeathCount", PlayerPrefs.GetInt ("DeathCount") + 1);
			Instantiate (deathSplash, new Vector3(transform.position.x, transform.position.y, deathSplash.transform.position.z)
				, transform.rotation);
			gameManagerScript.DoMyBearDead ();
			gameObject.SetActive (false);

		}

	}

	// ************************************************************ MONOBEHAVIOUR ************************************************************ 

}
