/*
 * Keeps a two-point rope line between the HookEmpty and Hook objects, setting both ends at start
 * and again every frame.
 */
using UnityEngine;

public class MenuRopAnim : MonoBehaviour {
    LineRenderer myRenderer;
    Transform[] followTransform = new RectTransform[2];

    // Use this for initialization
    void Start () {
        myRenderer = GetComponent<LineRenderer>();


        followTransform[0] = GameObject.Find("HookEmpty").transform;
        followTransform[1] = GameObject.Find("Hook").transform;

        for (int i = 0; i < followTransform.Length; i++)
        {

            // Point 0 follows HookEmpty and point 1 follows Hook, both in world positions.
            myRenderer.SetPosition(i, followTransform[i].position);

        }


    }


    // Update is called once per frame
    void Update () {
        for (int i = 0; i < followTransform.Length; i++)
        {

            myRenderer.SetPosition(i, followTransform[i].position);

        }


    }
}
