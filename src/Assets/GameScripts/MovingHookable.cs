/*
 * Makes an object grabbable by pressing on it: a press while hookable asks the game manager to
 * snap to this object, and a release clears the snap with null. On touching anything on layer 9 it
 * disables itself, first sending the same clear if it is held.
 */
using UnityEngine;

public class MovingHookable : MonoBehaviour {

	//Referenzen:

	AudioManager audioScript;
	GameObject player;
	GameManagerMaster gameManagerScript;
	SpriteRenderer myRenderer;

    public int numberOfLights;

	//Variablen:
	bool isHookable;
	bool thisHooked;
	void Start () 
	{
		SetInitialReferences ();

	}
	
	void Update () 
	{

	}

	void SetInitialReferences()
	{
		player = GameObject.Find ("PlayerBear");
		audioScript = GameObject.Find ("AudioManager").GetComponent<AudioManager>();
		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerMaster> ();
        isHookable = true;
    }
	void OnMouseDown()
	{
		if (isHookable) {
			audioScript.Play("Hook");
			thisHooked = true;
			gameManagerScript.CallMySnapToMovingHook (true, this.gameObject);
		}

	}
	void OnMouseUp()
	{
		
		thisHooked = false;
		// Sent on every release, whether or not this press had hooked.
		gameManagerScript.CallMySnapToMovingHook (false, null);

	}


	void OnCollisionStay2D(Collision2D col)
	{
		if (col.gameObject.layer == 9) {
            // A held hook sends the release call before deactivation, so the manager gets the
            // clear from this object.
            if (thisHooked)
			{
				gameManagerScript.CallMySnapToMovingHook (false, null);
			}
            this.gameObject.SetActive(false);
		}
	}

}
