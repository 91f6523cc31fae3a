using UnityEngine;

public class CameraRandomColourScript : MonoBehaviour
{
    private Camera cam;
    public Color[] randomColour;

    // Use this for initialization
    void Start ()
    {
        cam = Camera.main;
        cam.backgroundColor = randomColour[Random.Range(0, randomColour.Length)];
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
