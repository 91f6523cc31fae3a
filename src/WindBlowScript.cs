/*
 * Pushes the object named PlayerBear along this object's up direction while a Player-tagged
 * collider stays in the trigger, setting its gravity on inside and off when it leaves.
 */
using UnityEngine;

public class WindBlowScript : MonoBehaviour {

    GameObject player;
    Rigidbody2D myBody;
    public float forceStrength = 5f;



    void Start()
    {
        SetInitialReferences();
    }

    void SetInitialReferences()
    {
        player = GameObject.Find("PlayerBear");
        myBody = player.GetComponent<Rigidbody2D>();

    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // Gravity is raised to 1 only when below it, so a higher scale is kept.
            if (myBody.gravityScale < 1)
            {
                myBody.gravityScale = 1;
            }
            myBody.AddForce(transform.up * forceStrength,ForceMode2D.Force);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Player") && myBody.gravityScale > 0)
        {
            myBody.gravityScale = 0;
        }

    }

}
