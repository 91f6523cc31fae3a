/*
 * Spins this object about the z axis at turningFloat degrees per second. Positive values turn it
 * clockwise and negative values counterclockwise. A wood-turning sound plays once at start.
 */
using UnityEngine;


public class CrossTurning : MonoBehaviour
{
    public float turningFloat = 1;
    public float replacingFloat;
    private AudioManager audioScript;
    // Use this for initialization
    void Start ()
    {
        replacingFloat = transform.rotation.eulerAngles.z;
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        audioScript.Play("woodTurning");
    }
    
	// Update is called once per frame
	void Update ()
    {
        DoTruning();
    }

    void DoTruning()
    {
        replacingFloat -= turningFloat * Time.deltaTime;

        transform.eulerAngles = new Vector3(0, 0, replacingFloat);

        // The stored angle wraps between 0 and 360 in the direction of the spin, so it stays
        // bounded. The wrapped value takes effect on the next frame.
        if (turningFloat > 0)
        {
            if (replacingFloat <= 0)
            {
                replacingFloat = 360;
            }
        }
        if (turningFloat < 0)
        {
            if (replacingFloat >= 360)
            {
                replacingFloat = 0;
            }
        }
    }

}
