/*
 * Leaving replay mode destroys the MultiplayerCharacters object found on enable and loads the MENU
 * scene.
 */
using UnityEngine;

public class ExtReplayScript : MonoBehaviour {



	GameObject instanceObject;

	void OnEnable() 
	{
		instanceObject = GameObject.Find("MultiplayerCharacters");

	}

	public void ExtReplayMode()
	{

		Destroy (instanceObject);
		Application.LoadLevel ("MENU");


	}

}
