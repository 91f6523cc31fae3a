/*
 * Makes a menu element drift. It eases from its current local position to a random point within
 * 0.5 of its starting position on x and y, then picks a new target and repeats, at a speed chosen
 * randomly at start.
 */
using UnityEngine;

public class RandomisePositionInMenu : MonoBehaviour {

    Vector3 originalPosition;
    Vector3 newPosition;
    Vector3 fromPosition;
    float maxFloat = 0.5f;
    float minFloat = -0.5f;
    float time;


    public float speedFloat = 0.3f;

    // Use this for initialization
    void Start()
    {
        // Overwrites the inspector value; at 0.3 each leg takes about 3.3 seconds.
        speedFloat = Random.Range(0.2f, 0.5f);
        originalPosition = transform.localPosition;
        fromPosition = transform.localPosition;
        newPosition = new Vector3(originalPosition.x + Random.Range(minFloat, maxFloat), originalPosition.y + Random.Range(minFloat, maxFloat), transform.localPosition.z);

    }

    // Update is called once per frame
    void Update()
    {
        DoRandomPos();
    }

    void DoRandomPos()
    {
        time += speedFloat * Time.deltaTime;
        time = Mathf.Clamp01(time);
        transform.localPosition = Vector3.Lerp(fromPosition, newPosition, time);
        if (time >= 1)
        {
            // Each leg starts where the last one ended and targets a point around the original
            // position, so the element never moves more than 0.5 from it on either axis.
            fromPosition = transform.localPosition;
            newPosition = new Vector3(originalPosition.x + Random.Range(minFloat, maxFloat), originalPosition.y + Random.Range(minFloat, maxFloat), transform.localPosition.z);
            time = 0;

        }
    }
}
