/*
 * On the first player contact the flag plays two sounds, activates its first child as a particle
 * effect and raises the game manager's camera-effect event with its position. After that it eases
 * its local position toward its parent's origin.
 */
using UnityEngine;

public class FlagCapturedScript : MonoBehaviour
{
    private AudioManager audioScript;
    private bool isCaptured;
    private Vector3 refPos;
    private GameManagerMaster gameManagerScript;
    private GameObject particleObj;
	// Use this for initialization
	void Start ()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
        particleObj = transform.GetChild(0).gameObject;

    }

    // Update is called once per frame
    void Update ()
    {
        DoAnimation();
    }

    void OnTriggerStay2D (Collider2D col)
    {
        if (col.gameObject.CompareTag("Player") && !isCaptured)
        {
            audioScript.Play("Bing");
            audioScript.Play("Flag");
            particleObj.SetActive(true);
            gameManagerScript.CallMyCamEffect(transform.position);
            isCaptured = true;
        }
    }

    void DoAnimation()
    {
        if (isCaptured)
        {
            // refPos carries SmoothDamp's velocity between frames. With a smooth time of 2, the
            // flag takes roughly two seconds to settle.
            transform.localPosition = Vector3.SmoothDamp(transform.localPosition, Vector3.zero, ref refPos, 2);

        }
    }
}
