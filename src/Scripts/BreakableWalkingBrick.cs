/*
 * Makes a brick that starts cracking when the player touches it and breaks about a second later.
 * On contact it plays a random cracking sound and enables its animator. Each frame it counts
 * timeToBreak down, and at zero it hides its own collider and sprite and activates every child
 * object as the broken pieces.
 */
using UnityEngine;

public class BreakableWalkingBrick : MonoBehaviour
{
    private GameObject[] allSmallBricks;
    private AudioManager audioScript;
    private Collider2D myCollider;
    private SpriteRenderer myRenderer;
    private Animator myAnimator;
    private bool isBreaking;
    private bool hasBroke;
    private float timeToBreak = 1f;

    void Awake()
    {
        SetInitialReferences();
    }


    // Update is called once per frame
    void Update ()
    {
        DoBreaking();
    }

    void SetInitialReferences()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        allSmallBricks = new GameObject[transform.childCount];
        for (int i = 0; i < allSmallBricks.Length; i++)
        {
            allSmallBricks[i] = transform.GetChild(i).gameObject;
        }
        myCollider = GetComponent<Collider2D>();
        myRenderer = GetComponent<SpriteRenderer>();
        myAnimator = GetComponent<Animator>();
        // The animator stays off until the player touches the brick.
        myAnimator.enabled = false;
    }

    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Player") && !isBreaking)
        {
            myAnimator.enabled = true;
            // The integer form of Random.Range excludes its upper bound, so this picks Cracking1
            // or Cracking2.
            int rand = Random.Range(1, 3);
            audioScript.Play("Cracking" + rand);
            isBreaking = true;
        }
    }

    void DoBreaking()
    {
        // BREAAKING
        if (timeToBreak > 0 && isBreaking && !hasBroke)
        {
            timeToBreak -= Time.deltaTime;
        }// IF IT BROKE, DO THIS
        else if (timeToBreak <= 0 && !hasBroke)
        {
            myCollider.enabled = false;
            myRenderer.enabled = false;
            for (int i = 0; i < allSmallBricks.Length; i++)
            {
                allSmallBricks[i].SetActive(true);
            }
            myAnimator.enabled = false;
            isBreaking = false;
            hasBroke = true;
        }
    }
}
