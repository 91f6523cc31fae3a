using UnityEngine;

/// <summary>
/// Script to animate the body of yellow bear
/// which is just alternative sprites. Nice info
/// for animations: https://unity3d.com/learn/tutorials/topics/2d-game-creation/animation-character-sprites-2d?playlist=17093
/// https://unity3d.com/learn/tutorials/topics/2d-game-creation/using-animation-events-2d?playlist=17093
/// </summary>
public class BearBodyAnimScript : MonoBehaviour 
{

	// ************************************************** VARIABLES ************************************************** 

	public Sprite[] sideAnim; // sprites to be swapped
	public Sprite[] standAnim; // sprites to be swapped
	private int animInt; // an index to change animation sprites
	private float animTime; // timer since last sprite swap
	public float timeOffset = 0.2f; // offsets 
	private SpriteRenderer myRenderer; // the main renderer
	public Transform myTransform; // a reference to the body
	public float yDir; // a float that defines up-down
	public float xDir; // a float that defines left-right
	public Vector2 moveVector; // a vector 2 to record latest orientation

	// ************************************************** VARIABLES ************************************************** 

	// ************************************************ MONOBEHAVIOUR ************************************************ 

	/// <summary>
	/// Set up stuff on start.
	/// </summary>
	void Start () 
	{
		SetInitialReferences();
	}
	
	/// <summary>
	/// Just chaNGES SPRITE ANIM AND DIRECTIONS
	/// </summary>
	void FixedUpdate () 
	{
		yDir = transform.position.y - moveVector.y;
		xDir = transform.position.x - moveVector.x;	
		moveVector = transform.position; 
		SetSpriteAnim();
	}
	
	// ************************************************ MONOBEHAVIOUR ************************************************ 

	// ************************************************ MY METHODS ************************************************ 

	/// <summary>
	/// Sets the initial references.
	/// </summary>
	void SetInitialReferences()
	{
		moveVector = transform.position;
		myRenderer = GetComponent<SpriteRenderer> ();
	}

	/// <summary>
	/// Depending on dir-float, sets the anim sprite
	/// </summary>
	void SetSpriteAnim()
	{
		// timer for each time flipping sprite
		animTime += Time.deltaTime;
		// UP DOWN FLIP
		if (Mathf.Abs (yDir) > Mathf.Abs (xDir)) 
		{
			if (yDir < 0) 
			{
				myRenderer.flipY = true;
			} 
			else 
			{
				myRenderer.flipY = false;
			}
			// these are the sprites that need to be flipped
			if (animTime >= timeOffset) 
			{
				animInt++;
				
				if (animInt >= 3) 
				{
					animInt = 0;
				}
				
				myRenderer.sprite = standAnim [animInt];
				animTime = 0;

			}
			
		}
		// SIDEWAYS FLIP
		else 
		{
			myRenderer.flipY = false;
			if (xDir < 0) 
			{
				myRenderer.flipX = true;
			} 
			else 
			{
				myRenderer.flipX = false;
			}
			
			// these are the sprites that need to be flipped
			if (animTime >= timeOffset) 
			{
				animInt++;
				
				if (animInt >= 3) 
				{
					animInt = 0;
				}
				
				myRenderer.sprite = sideAnim [animInt];
				animTime = 0;
			}
		}

	}

	// ************************************************ MY METHODS ************************************************ 

}
