/*
 * Plays a looping sprite-frame animation that starts on a random frame with a slightly randomised
 * frame interval, so copies of the same object fall out of step. When the object has a child, the
 * child's SpriteMask is given the same frame each time the sprite changes.
 */
using UnityEngine;

public class AnimRandomStart : MonoBehaviour
{
    public Sprite[] allSprites;
    private SpriteRenderer myRenderer;
    private int spriteInt;
    public float speed = 1;
    private float animTime;
    private Camera cam;
    public SpriteMask spriteMask;

    // Use this for initialization
    void Start ()
    {
       SetInitialReferences();	
	}

    void Update()
    {
        DoAnimation();
    }

    void SetInitialReferences()
    {
        cam = Camera.main;
        // speed is the number of seconds each frame is held, so a larger value animates more
        // slowly. The jitter turns a value of 1 into anything from 0.7 to 1.3.
        speed = speed + Random.Range(-.3f, .3f);
        myRenderer = GetComponent<SpriteRenderer>();
        spriteInt = Random.Range(0, allSprites.Length);
        myRenderer.sprite = allSprites[spriteInt];
        if (transform.childCount != 0)
        {
            spriteMask = transform.GetChild(0).GetComponent<SpriteMask>();
        }
    }

    void DoAnimation()
    {
        animTime += Time.deltaTime;
        if (animTime >= speed)
        {
            spriteInt++;
            if (spriteInt >= allSprites.Length)
            {
                spriteInt = 0;
            }
            myRenderer.sprite = allSprites[spriteInt];
            if (spriteMask != null)
            {
                spriteMask.sprite = allSprites[spriteInt];
            }
            animTime = 0;
        }
    }
}
