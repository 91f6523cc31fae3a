/*
 * Runs a descent sequence when the player enters this trigger. The player object is deactivated,
 * the camera follows the cub child instead, and the hook and rope appear along with the descend
 * music. The cub then moves from its starting local position to this object's origin over
 * timeToGetDown seconds, with the rope redrawn each frame from the cub's hand to the hook. At the
 * end the rope hides and the animator moves to its next state.
 */
using UnityEngine;

public class CubControlScript : MonoBehaviour
{
    public string descendMusic;
    public float timeToGetDown = 20;
    private AudioManager audioScript;
    private GameObject cubObj;
    private SpriteRenderer cubRender;
    private GameObject hookObj;
    private GameObject handObj;
    private GameObject lineObj;
    private LineRenderer myLineRenderer;
    private CameraFollowPlayerScript camScript;
    private Animator myAnimator;
    private Vector3 refPos = Vector3.zero;
    private bool isGoingDown;
    private float timeFloat;
    private float ratio;

	// Use this for initialization
	void Start ()
    {
        SetInitialReferences();
	}
	
	// Update is called once per frame
	void Update ()
    {
        DoDescending();
	}

    void SetInitialReferences()
    {
        // Child order is relied on here: child 0 is the cub, whose first child is the hand; child
        // 1 is the hook; child 2 is the rope line.
        myAnimator = transform.GetChild(0).GetComponent<Animator>();
        camScript = Camera.main.GetComponent<CameraFollowPlayerScript>();
        cubObj = transform.GetChild(0).gameObject;
        handObj = transform.GetChild(0).transform.GetChild(0).gameObject;
        cubRender = cubObj.GetComponent<SpriteRenderer>();
        hookObj = transform.GetChild(1).gameObject;
        hookObj.SetActive(false);
        lineObj = transform.GetChild(2).gameObject;
        myLineRenderer = lineObj.GetComponent<LineRenderer>();
        lineObj.SetActive(false);
        refPos = cubObj.transform.localPosition;
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("Player") && !isGoingDown)
        {
            camScript.playerTransform = cubObj;
            col.gameObject.SetActive(false);
            hookObj.SetActive(true);
            lineObj.SetActive(true);
            audioScript.Play(descendMusic);
            myAnimator.SetInteger("cubAnimInt", 1);
            isGoingDown = true;
        }
    }
    void DoDescending()
    {
        if (isGoingDown)
        {
            if (ratio <= 1)
            {
                timeFloat += Time.deltaTime;
                myLineRenderer.SetPosition(0, handObj.transform.position);
                myLineRenderer.SetPosition(1, hookObj.transform.position);
                // Example: with timeToGetDown 20, ten seconds in gives a ratio of 0.5, halfway
                // between the start position and zero.
                ratio = timeFloat / timeToGetDown;
                ratio = Mathf.Clamp01(ratio);
            }
            cubObj.transform.localPosition = Vector3.Lerp(refPos, Vector3.zero, ratio);

            // Clamp01 makes the ratio land on exactly 1, so this exact comparison succeeds once
            // the time has passed.
            if (ratio == 1)
            {
                lineObj.SetActive(false);
                myAnimator.SetInteger("cubAnimInt", 2);
                isGoingDown = false;
            }
        }
    }
}
