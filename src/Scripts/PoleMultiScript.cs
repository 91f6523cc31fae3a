/*
 * Multiplayer goal. The first time an object tagged flag stays in this trigger, it reports the
 * flag to the game manager, plays Regen and reloads the current scene.
 */
using UnityEngine;

public class PoleMultiScript : MonoBehaviour {

    GameManagerMaster gameManagerScript;
    AudioManager audioScript;
    bool isCount = false;

    void Start() {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
    }

    void Update() {
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("flag") && !isCount)//Wenn man einer der zwei spieler am ziel durch den enstprechenden tag erkannt wird
        {
            gameManagerScript.CallMyGotFlag(true);
            audioScript.Play("Regen");
            // Blocks repeat reports while the flag stays inside before the reload takes effect.
            isCount = true;
            Application.LoadLevel(Application.loadedLevelName);
        }
    }
}
