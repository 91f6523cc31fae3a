using UnityEngine;

public class NextLevelScript : MonoBehaviour {

    GameManagerMaster gameManagerScript;
    AudioManager audioScript;
    bool isCount = false;
    public string reviewLevelName;
	// Use this for initialization
	void Start () {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerMaster> ();
	}

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("flag") && !isCount)//Wenn man einer der zwei spieler am ziel durch den enstprechenden tag erkannt wird
        {
            if(Application.loadedLevelName == reviewLevelName && !PlayerPrefs.HasKey("SaveTime" + Application.loadedLevelName))
            {
                iOSReviewRequest.Request();
            }
            gameManagerScript.CallMySaveBestRun();
            gameManagerScript.CallMyAddScores(0, 0, true);
            isCount = true;
        }
    }
}
