/*
 * Every frame, also in the editor, copies the children's world positions into a LineRenderer and
 * an EdgeCollider2D, so ground shaped by moving child objects keeps its drawn line and its
 * collision in step.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GroundLineScript : MonoBehaviour {

	LineRenderer myLine;
	EdgeCollider2D myCollider;
	Vector2[] allPos;

	// Use this for initialization
	void Start () 
	{
		SetinitialRefereneces ();

	}

	// Update is called once per frame
	void Update () 
	{
		DoSetUp ();



	}

	void SetinitialRefereneces()
	{

		myLine = GetComponent<LineRenderer> ();

		myCollider = GetComponent<EdgeCollider2D> ();

	}

	void DoSetUp()
	{

		allPos = new Vector2[transform.childCount];
		myLine.positionCount = allPos.Length;
		for (int i = 0; i < allPos.Length; i++) 
		{

			allPos [i] = transform.GetChild (i).transform.position;
			myLine.SetPosition (i, new Vector3(allPos[i].x, allPos[i].y, 0));

		}

		// allPos holds world positions but collider points are local, so the parent's position is
		// subtracted through the offset.
		myCollider.offset = new Vector2 (-transform.parent.position.x, -transform.parent.position.y);

		myCollider.points = allPos;

	}
}
