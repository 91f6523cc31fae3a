/*
 * Scrolls the LineRenderer material's main texture sideways by speed per second. The offset resets
 * to 0 at plus or minus 1, which keeps the value small, and a negative speed scrolls the other
 * way.
 */
using UnityEngine;

public class RiverTexFlow : MonoBehaviour {

    Material lineTex;
    float moveFloat;
    public float speed = 0.2f;


    // Use this for initialization
    void Start()
    {
        lineTex = gameObject.GetComponent<LineRenderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        moveFloat += speed * Time.deltaTime;
        if (moveFloat >= 1 || moveFloat <= -1)
        {
            moveFloat = 0;
        }
        lineTex.SetTextureOffset("_MainTex", new Vector2(moveFloat, 0));
    }
}
