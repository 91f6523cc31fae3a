/*
 * Scrubs this object's animation by horizontal dragging instead of letting it play over time. A
 * touch or mouse drag turns the x distance in viewport units into a normalized animation time.
 * Releasing keeps that time as the base for the next drag. The hand image is hidden when a drag
 * begins and fades back in after release.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraPanning : MonoBehaviour
{
    public float skipSpeed = 3f;
    private Animator myAnimator;
    private float distance;
    private Camera cam;
    private Vector2 startPos;
    private Vector2 nowPos;
    private bool isSwiping;
    private float addFloat;
    private float animFloat;
    private Image handRenderer;
    private bool turnHandOn;
    private float handAlpha;

	// Use this for initialization
	void Start ()
    {
        handRenderer = GameObject.Find("Hand").GetComponent<Image>();
        cam = Camera.main;
        myAnimator = GetComponent<Animator>();	
	}
	
	void FixedUpdate ()
    {
    }

    void Update()
    {
        AdjustWithMouse();
        AdjustWithTouch();
        ShowHand();
    }

    void PlayAnimation()
    {
        // Storing the clamped value keeps the saved drag base between 0 and 1, so a drag past
        // either end does not have to be undone before moving back.
        animFloat = Mathf.Clamp(animFloat, 0, 1);
        myAnimator.Play(0, 0, animFloat);
    }

    void AdjustWithTouch()
    {
        if (Input.touchCount == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    isSwiping = true;
                    startPos = cam.ScreenToViewportPoint(Input.touches[i].position);
                    turnHandOn = false;
                    // Starting the alpha at -1 delays the hand's return. Alpha rises one unit per
                    // second, so the hand stays invisible for about a second after release and is
                    // fully shown after about two.
                    handAlpha = -1;
                    handRenderer.color = Color.clear;
                }
                if (Input.touches[i].phase == TouchPhase.Moved || Input.touches[i].phase == TouchPhase.Stationary)
                {
                    nowPos = cam.ScreenToViewportPoint(Input.touches[i].position);
                    // A drag to the left raises the time. With skipSpeed 3, a leftward drag across
                    // the full viewport width moves the animation by a third of its length.
                    animFloat = distance + ((startPos.x - nowPos.x)/skipSpeed);
                    PlayAnimation();
                }
                if (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled)
                {
                    isSwiping = false;
                    turnHandOn = true;
                    distance = animFloat;
                }
            }
        }
    }


    void AdjustWithMouse()
    {
        // Mouse input is read only while no finger is down, and touch input only with exactly one
        // finger, so the two paths never run in the same frame.
        if (Input.touchCount == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                isSwiping = true;
                startPos = cam.ScreenToViewportPoint(Input.mousePosition);
                turnHandOn = false;
                handAlpha = -1;
                handRenderer.color = Color.clear;
            }
            if (Input.GetMouseButton(0))
            {
                nowPos = cam.ScreenToViewportPoint(Input.mousePosition);
                animFloat = distance + ((startPos.x - nowPos.x)/skipSpeed);
                PlayAnimation();
            }
            if (Input.GetMouseButtonUp(0))
            {
                isSwiping = false;
                turnHandOn = true;
                distance = animFloat;
            }
        }
    }

    void ShowHand()
    {
        if (turnHandOn && handAlpha < 1)
        {
            handAlpha += Time.deltaTime;
            handAlpha = Mathf.Clamp(handAlpha, handAlpha, 1);
            handRenderer.color = new Color(1, 1, 1, handAlpha);
        }
    }
}
