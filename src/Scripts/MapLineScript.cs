/*
 * Every frame, also in edit mode, gives the MapLine LineRenderer one point per child at that
 * child's world position. Adding or moving level children therefore updates the drawn path.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MapLineScript : MonoBehaviour {
    public LineRenderer connectLine;

    int numberOfLevels;


    void Start () {
        connectLine = GameObject.Find("MapLine").GetComponent<LineRenderer>();
    }
    void Update()
    {
        numberOfLevels = gameObject.transform.childCount;
        connectLine.positionCount = numberOfLevels;
        for (int i = 0; i < numberOfLevels; i++)
        {

            connectLine.SetPosition(i, transform.GetChild(i).transform.position);

        }
    }

}
