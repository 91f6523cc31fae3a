using UnityEngine;
using UnityEngine.UI;

public class MapScript : MonoBehaviour {

	Text mytext;
	// Use this for initialization
	void Start ()
	{
		mytext = transform.GetChild (0).GetComponent<Text> ();
		mytext.text = PlayerPrefs.GetString (this.gameObject.name+"name");
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void LoadLevelFromMap()
	{

		Application.LoadLevel (this.gameObject.name);

	}

}
