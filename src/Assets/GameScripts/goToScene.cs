/*
 * Button helpers that load a scene by name, open a given address, or open a platform-specific
 * store address.
 */
using UnityEngine;

public class goToScene : MonoBehaviour {

	public string androidUrl = "market://details?id=com.JalneLor.GrappleBear";
	public string apppleUrl = "https://itunes.apple.com/us/app/grapple-bear/id1435280131?mt=8";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void GoToAnyScene(string name)
	{
		Application.LoadLevel (name);
	}
	public void GoToUrl(string toUrl)
	{
		Application.OpenURL (toUrl);
	}
	public void GetFullGame()
	{
		// Only iPhone and Android players open a page; other platforms, including the editor, do
		// nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL (apppleUrl);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL (androidUrl);
		}
	}
}
