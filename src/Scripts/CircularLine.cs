/*
 * Draws an expanding ring with a LineRenderer. A child aimer object is rotated to evenly spaced
 * angles, and each vertex is placed circleSize units along the aimer's up direction. Each frame
 * the radius grows, restarts at 0.1 once it reaches maxCircleSize, and the line colour shifts from
 * brightColor toward strongColor as the ring grows.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircularLine : MonoBehaviour
{
    public int circlePoints = 5;
    private SpriteRenderer myRenderer;
    public float maxCircleSize = 2;
    private float speedTime;
    private int countTrue;
    private int countFalse;
    public Color strongColor;
    public Color brightColor;
    private GameObject aimerObject;
    private LineRenderer lineConnect;
    private float circleSize;
    private bool isSignaling = true;
    // Use this for initialization
    void Start ()
    {
        SetInitialreferences();		
	}
	
	// Update is called once per frame
	void Update ()
    {
        ShrinkCircle();

    }

    void SetInitialreferences()
    {
        myRenderer = GetComponent<SpriteRenderer>();
        lineConnect = transform.GetChild(0).GetComponent<LineRenderer>();
        lineConnect.positionCount = circlePoints;
        aimerObject = transform.GetChild(1).gameObject;
        circleSize = maxCircleSize;
        for (int i = 0; i < circlePoints; i++)
        {
            // 360 / circlePoints is integer division. With 5 points the angles are 0, 72, 144, 216
            // and 288 degrees.
            aimerObject.transform.eulerAngles = new Vector3(aimerObject.transform.localEulerAngles.x, aimerObject.transform.localEulerAngles.y, i * (360 / circlePoints));
            lineConnect.SetPosition(i, (aimerObject.transform.position + (aimerObject.transform.up * circleSize)));
        }

        // This is the growth rate in units per second, a quarter of the maximum radius. One ring
        // therefore takes about four seconds to grow from near zero to full size.
        speedTime = maxCircleSize / 4;
    }

    void ShrinkCircle()
    {
        if (isSignaling)
        {
            circleSize += (speedTime * Time.deltaTime);

            if (circleSize >= maxCircleSize)
            {
                circleSize = 0.1f;
            }
            // Example: with maxCircleSize 2 and a radius of 0.5, the ratio is 0.25, so the colour
            // sits a quarter of the way from brightColor to strongColor.
            float tempRatio = circleSize / maxCircleSize;
            for (int i = 0; i < circlePoints; i++)
            {
                aimerObject.transform.eulerAngles = new Vector3(aimerObject.transform.localEulerAngles.x, aimerObject.transform.localEulerAngles.y, i * (360 / circlePoints));
                lineConnect.SetPosition(i, (aimerObject.transform.position + (aimerObject.transform.up * circleSize)));
            }
            for (int j = 0; j <circlePoints; j++)
            {
                lineConnect.SetColors(Color.Lerp(brightColor,strongColor, tempRatio), Color.Lerp(brightColor, strongColor, tempRatio)) ;
            }
        }
    }

    void ToggelIsSignalling()
    {
        if (circleSize < 0.12f && countTrue < 1)
        {
            isSignaling = false;
            lineConnect.enabled = false;
            countFalse = 0;
            countTrue++;
        }
        if (countFalse < 1)
        {
            isSignaling = true;
            lineConnect.enabled = true;
            countTrue = 0;
            countFalse++;
        }
    }
}
