/*
 * Freezes time on Awake; StartMultiPlayerLevel restores timeScale to 1 and hides this object.
 */
using UnityEngine;

public class MultiplayerStartLevel : MonoBehaviour {

	AudioManager audioScript;

	// Use this for initialization
	void Awake () 
	{
		SetInitialReferences ();	
	}

	void SetInitialReferences()
	{

		Time.timeScale = 0;

	}

	public void StartMultiPlayerLevel()
	{
		Time.timeScale = 1;

		gameObject.SetActive (false);

	}

}
