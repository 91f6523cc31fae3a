/*
 * Hides the system cursor and moves this object each frame to the mouse position in world space. z
 * is set to 0 so the object stays on the 2D plane rather than at the camera's depth.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptyCursor : MonoBehaviour
{
    private Camera cam;
    private Vector3 mousePos;

    // Use this for initialization
    void Start ()
    {
        SetInitialReferences();
    }

    // Update is called once per frame
    void Update ()
    {
        FollowCursorPos();

    }

    void SetInitialReferences()
    {
        Cursor.visible = false;
        cam = Camera.main;
    }

    void FollowCursorPos()
    {
        mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePos.x, mousePos.y, 0);
    }
}
