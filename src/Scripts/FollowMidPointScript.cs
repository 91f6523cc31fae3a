/*
 * Keeps this object at the centre of the box that encloses the player and its hook. The hook is
 * taken as the first child of the player's first child.
 */
using System.Collections.Generic;
using UnityEngine;

public class FollowMidPointScript : MonoBehaviour
{
    public GameObject playerObj;
    public GameObject hookObj;
    public List<GameObject> allTarget;
    private Vector3 targetPoint;

    // Use this for initialization
    void Start ()
    {
        SetInitialReferences();
	}
	
	// Update is called once per frame
	void Update ()
    {
        targetPoint = FindTargetPoint();
        transform.position = targetPoint;	
	}

    void SetInitialReferences()
    {
        allTarget = new List<GameObject>();
        playerObj = GameObject.Find("PlayerBear");
        hookObj = playerObj.transform.GetChild(0).transform.GetChild(0).gameObject;
        allTarget.Add(playerObj);
        allTarget.Add(hookObj);
    }

    Vector3 FindTargetPoint()
    {
        // The box starts as a zero-size point on the first target, so the centre is not pulled
        // toward the world origin. With targets at (0,0) and (4,2), the centre is (2,1).
        Bounds bounds = new Bounds (allTarget[0].transform.position, Vector3.zero);
        for (int i = 0; i < allTarget.Count; i++)
        {
            bounds.Encapsulate(allTarget[i].transform.position);
        }
        return bounds.center;
    }

}
