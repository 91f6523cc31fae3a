/*
 * Deactivates its object after a random delay counted down in Update.
 */
using UnityEngine;

public class RandomlyDisappear : MonoBehaviour {

	float randomTimeDis;
	bool isActive = true;

	void Start () 
	{

			// The int overload of Random.Range excludes the maximum, so the delay is 1 or 2
			// seconds.
			randomTimeDis = Random.Range (1, 3);
	}

	

	void Update () 
	{
		if (randomTimeDis > 0) 
		{

			randomTimeDis -= Time.deltaTime;

		} 
		else if (randomTimeDis <= 0) 
		{
			gameObject.SetActive (false);

		}
	}
}
