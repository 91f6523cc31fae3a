/*
 * Draws three rope lines once at start, each from this object's position to the matching connectTo
 * target. The first three children must hold LineRenderers, and connectTo needs at least three
 * entries.
 */
using UnityEngine;

public class NewMenuRopeConnect : MonoBehaviour {

    public RectTransform[] connectTo;

    LineRenderer[] lines = new LineRenderer[3];


    void Start () {
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i] = transform.GetChild(i).GetComponent<LineRenderer>();

        }
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].SetPosition(0, gameObject.transform.position);
            lines[i].SetPosition(1, connectTo[i].position);

        }


    }

    // Update is called once per frame
    void Update () {
		
	}
}
