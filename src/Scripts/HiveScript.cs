/*
 * When the player first touches the hive, this logs the event and raises the bee-chase event: true
 * if numberOfBees is positive, false otherwise. It then deactivates itself.
 */
using UnityEngine;
 

public class HiveScript : MonoBehaviour
{
    private GameManagerMaster gameManagerScript;
    public int numberOfBees;
    public GameObject beePrefab;
    private bool count;
    private float TimeBeforeAttack = 2;


    void OnEnable()
    {
        SetInitialReferences();
    }

    void OnDisabel()
    {
    }

	void Update ()
    {
        
    }

    void SetInitialReferences()
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
    }

    void OnTriggerStay2D (Collider2D col)
    {
        if (col.gameObject.CompareTag("Player") && !count)
        {
            Debug.Log("Bear got the honey.");
            if (numberOfBees > 0)
            {
                gameManagerScript.CallMyBeeChase(true);
            }
            else
            {
                gameManagerScript.CallMyBeeChase(false);
            }
            // count blocks a second raise if the trigger reports again. Deactivating the object
            // does not stop this method, so the flag is still set.
            gameObject.SetActive(false);
            count = true;
        }
    }
}
