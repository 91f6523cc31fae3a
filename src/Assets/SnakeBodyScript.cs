using UnityEngine;

public class SnakeBodyScript : MonoBehaviour 
{
    // Public reference
    public GameObject dustObj; // gameobject to hold dust instantiate-on-landing
    private AudioManager audioScript; // to play audio small ground hit bear
    private ParticleSystem dustStm; // to play with rates and even rate of emission if grounded
    public float impactFloat; // float for subject of impact given to emission rate
    public Sprite[] allSprites; // onsnap sprite to switch

    // Private variables
    public LayerMask groundLayer; // use layer 8
    private Animator myAnimator; // bear_anim animator to carry out landing animation, bEar frame by frame
    private GameManagerMaster gameManagerScript; // calls from other scripts if isActive gets set
    private Rigidbody2D myBody; // ref to rigidbody and velocity
    private Vector3 pullToPos; // to determine difference of player to ref pos (hook)
    private Vector3 goPos; // ref pos via hook
    private bool isBeeingPulled; // activating force to position (hook)
    private SpriteRenderer[] allRenderers; // changes sprite via SpriteRenderer
    private SpriteRenderer myRenderer; // probably renders the spriterenderer
    private bool wasMoving; // unused
    private bool shouldStartNewGame; // unused
    private GameObject goPosObject; // gameobject to lock on to when bear snaps (moving hook)
    private float dustOffsetTime; // for lowering dust emission rates
    private int groundInt; // to count how many grounds bear touches

    // subscribing and unsubscribing to events
    void OnEnable()
    {
        // References must exist before subscribing, since gameManagerScript is used right after.
        SetInitialReferences();
        gameManagerScript.mySnapHeadPos += StartPulling;
        gameManagerScript.mySnapToMovingHook += StartPullingToMoving;
    }

    void OnDisable()
    {
        gameManagerScript.mySnapHeadPos -= StartPulling;
        gameManagerScript.mySnapToMovingHook -= StartPullingToMoving;
    }

    void FixedUpdate()
    {      
        DoPulling();
        LowerDust();
    }

    /// <summary>
    /// what do you think
    /// </summary>
    void SetInitialReferences()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
        myBody = GetComponent<Rigidbody2D>();
        // Needs the renderer and animator on child 1 and the particle system on child 4.
        myRenderer = transform.GetChild(1).GetComponent<SpriteRenderer>();
        myAnimator = transform.GetChild(1).GetComponent<Animator>();
        myAnimator.SetBool("fell", true);
        dustStm = transform.GetChild(4).gameObject.GetComponent<ParticleSystem>();
        dustStm.enableEmission = false;
        myRenderer.sprite = allSprites[0];
    }

    /// <summary>
    /// delegates can pass in function into functions. REtract -> world position gets zero-out
    /// when snapping STARTS, gravity to zero, sprite is btw shot, velocity is then given after forceapplication
    /// </summary>
    /// <param name="isHooked">If set to <c>true</c> is hooked.</param>
    void StartPulling(bool isHooked, GameObject toObject)
    {

        // IF SNAPPING
        if (isHooked && isHooked != isBeeingPulled)
        {
            // With gravity off, the pull force alone moves the body toward the hook.
            myBody.gravityScale = 0;
            myRenderer.sprite = allSprites[1];
			goPos = toObject.transform.position;
            isBeeingPulled = isHooked;

		} 
		// if NOT SNAPPING
		else if (!isHooked && isHooked != isBeeingPulled)
		{
		
			isBeeingPulled = isHooked;
		}
	}

	/// <summary>
	/// Does the pulling towards the hooked position, following the hook if it moves.
	/// </summary>
	void DoPulling()
	{

		// if snapping onto target
		if (isBeeingPulled)
		{

            // moving hooks update the target position
            if (goPosObject != null)
            {
                goPos = goPosObject.transform.position;
            }

            // Points from the hook to the body, so the negative factor pulls toward the hook with
            // a constant force of 5 whatever the distance. Body (3,4), hook (0,0) gives a force of
            // (-3,-4).
            pullToPos = transform.position - goPos;
            myBody.AddForce(pullToPos.normalized * -5f, ForceMode2D.Force);

        } 
		// IF NOT SNAPING EFFECTS BELOW
		else 
		{
			// free fall
			myBody.gravityScale = 1;
			// Runs every physics step while not pulled, so gravity and sprite are reset again and
			// again.
			myRenderer.sprite = allSprites [0];
		}
	}

	// semi-same as above
	void StartPullingToMoving(bool isHooked, GameObject toObject)
	{

		// Repeated events with an unchanged state are ignored.
		if (isHooked && isHooked != isBeeingPulled) 
		{

			myBody.gravityScale = 0;
			myRenderer.sprite = allSprites [1];
			goPosObject = toObject;
			goPos = toObject.transform.position;
			isBeeingPulled = isHooked;


		} else if (!isHooked && isHooked != isBeeingPulled)
		{
			goPosObject = null;
			isBeeingPulled = isHooked;
		}
	}

	void OnCollisionExit2D(Collision2D col)
	{

		if (col.gameObject.layer == 8) 
		{

			// count how many different grounds hit for better lift offs
			groundInt--;
			// Clamp keeps the count from going below zero when an exit arrives without a counted
			// enter, e.g. -1 becomes 0.
			groundInt = Mathf.Clamp (groundInt, 0, groundInt);

			// Dust stops only after the bear has left every ground it was touching.
			if (groundInt == 0) 
			{
				dustStm.enableEmission = false;
			}

		}

	}

	// via impact, dust is gradually lowered
	void LowerDust()
	{

		if (impactFloat > 0) 
		{
			impactFloat -= Time.deltaTime;
			// Impact starts between 1 and 1.5, so the rate starts at 3 to 4.5 and falls by 3 per
			// second.
			dustStm.emissionRate = 3 * impactFloat;
		}

	}

	/// <summary>
	/// On collision with landmass
	/// </summary>
	/// <param name="col">Col.</param>
	void OnCollisionEnter2D (Collision2D col)
	{

        // if collider is ground layer
        if (col.gameObject.layer == 8)
        {

            // detect how high it landed, impactFloat clamped between 1-1,5
            impactFloat = Mathf.Clamp(myBody.velocity.magnitude, 1f, 1.5f);

            // play some audio
            int RngInt = Random.Range(1, 4);
            // Random.Range with ints excludes the upper bound, so this picks "pukk1" to "pukk3".
            audioScript.Play("pukk" + RngInt.ToString());

            // play some dust
            dustStm.enableEmission = true;
            dustStm.emissionRate = 3 * impactFloat;

            // LANDING ANIM
            // "playback", to restart feature
            myAnimator.Play("BearLandAnimation01", -1, 0);

            // Count grounds for lower dust threshold
            groundInt++;

        }
	}

}
