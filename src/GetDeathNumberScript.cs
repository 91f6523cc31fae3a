/*
 * Shows the stored DeathCount once at start in the second child's text. A missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetDeathNumberScript : MonoBehaviour {

	Text fallCountText;


	void Start () {
		fallCountText = transform.GetChild (1).GetComponent <Text>();
		fallCountText.text = "FALLS: " + PlayerPrefs.GetInt ("DeathCount").ToString ();
			}


	void Update () {
		
	}
}
