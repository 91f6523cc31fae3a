using UnityEngine;

public class PickNumberOfPlayersScript : MonoBehaviour {


public GameObject StartLevelObj;



	// Use this for initialization
	void Start () 
	{
		SetInitialReferences ();

	}

	// Update is called once per frame
	void Update () 
	{

	}

	void SetInitialReferences()
	{

		StartLevelObj.SetActive (false);

	}

	public void StartStartButton()
	{
		StartLevelObj.SetActive (true);

	}

}
