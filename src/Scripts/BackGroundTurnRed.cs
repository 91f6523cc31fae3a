/*
 * Fades the main camera's background between its starting colour and redColor. It fades toward red
 * while the game manager's bee-chase event last reported true, and back while it last reported
 * false.
 */
using UnityEngine;

public class BackGroundTurnRed : MonoBehaviour
{
    public bool isRedBackground;
    private Camera cam;
    private GameManagerMaster gameManagerScript;
    private Color normalColor;
    public Color redColor;
    private float colorRatio;

    void OnEnable()
    {
        SetInitialReferences();

        gameManagerScript.myBeeChase += TurnBoolOnAndOff;
    }

    void OnDisable()
    {
        gameManagerScript.myBeeChase -= TurnBoolOnAndOff;
    }

    void Update ()
    {
        DoColourChange();
    }

    void SetInitialReferences()
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
        cam = Camera.main;
        normalColor = cam.backgroundColor;
    }

    void TurnBoolOnAndOff(bool isRed)
    {
        isRedBackground = isRed;
    }

    void DoColourChange()
    {
        if (isRedBackground && colorRatio < 1)
        {
            // colorRatio moves by elapsed seconds, so each full fade takes about one second. On
            // its last step it can pass 0 or 1, and Color.Lerp clamps that overshoot.
            colorRatio += Time.deltaTime;
            cam.backgroundColor = Color.Lerp(normalColor, redColor, colorRatio);
        }
        if (!isRedBackground && colorRatio > 0)
        {
            colorRatio -= Time.deltaTime;
            cam.backgroundColor = Color.Lerp(normalColor, redColor, colorRatio);
        }
    }
}
