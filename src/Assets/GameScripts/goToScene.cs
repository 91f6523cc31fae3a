using UnityEngine;

public class goToScene : MonoBehaviour {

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
	}
}
