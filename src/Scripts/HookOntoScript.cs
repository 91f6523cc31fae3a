/*
 * Makes this object a hook point. Pressing the mouse on its collider plays the hook sound and
 * raises the snap-head event with this object. Releasing the mouse raises the event again with
 * false and null.
 */
using UnityEngine;

public class HookOntoScript : MonoBehaviour
{
    private AudioManager audioScript;
    private GameManagerMaster gameManagerScript;
    public int numberOfLights;
    private SpriteRenderer myRenderer;
    private bool isHookable;

	// Use this for initialization
	void Start ()
    {
        SetInitialReferences();
    }

    // Update is called once per frame
    void Update ()
    {
	}

    void SetInitialReferences()
    {
        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
        isHookable = true;
    }

    void OnMouseDown()
    {
        if (isHookable)
        {
            audioScript.Play("Hook");
            gameManagerScript.CallMySnapHead(true, gameObject);
        }
    }

    void OnMouseUp()
    {
        // The release is raised even when isHookable is false, so listeners must accept a false,
        // null pair at any time.
        gameManagerScript.CallMySnapHead(false, null);
    }

}
