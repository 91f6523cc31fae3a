/*
 * One letter slot of a three-character record name. Each slot saves its character index under its
 * object name and writes its character, at its sibling index, into the level's name stored under
 * loadedLevelName plus name. AddNumber and MinNumber step through the alphabet with wrap-around
 * and save both the index and the updated name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LetterSave : MonoBehaviour {

	int alphabetNum;//die aktuelle zahl. jedes Buchstabe wird z.B. 34 zugeorndet
	Text myText;//Der Buchstabe in Text form.
	string newRecName;
	/// <summary>
	/// 36 characters; alphabetNum indexes into this string.
	/// </summary>
	string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	int myPlace;

	void OnEnable () {
		SetInitialReferences ();

	}

	void SetInitialReferences()
	{
		myText = gameObject.transform.GetChild (0).GetComponent <Text> ();
		alphabetNum = PlayerPrefs.GetInt (gameObject.name);//Die Zahl wird aus dem Player Prefs geholt
		myText.text = alphabet [alphabetNum].ToString ();//und der Index des alphabets um diese zahl eingesetzt
		// The sibling position decides which character of the name this slot replaces.
		myPlace = transform.GetSiblingIndex ();
		if (PlayerPrefs.GetString (Application.loadedLevelName + "name") == string.Empty) 
		{	
			// With no saved name, the slots start from AAA.
			newRecName = "AAA";
		}
		else 
		{
			newRecName = PlayerPrefs.GetString (Application.loadedLevelName + "name");
		}
		// Insert then Remove replaces one character. With AAA, place 1 and B, Insert gives ABAA
		// and Remove(2,1) gives ABA.
		newRecName = newRecName.Insert (myPlace, alphabet [alphabetNum].ToString ());
		newRecName = newRecName.Remove (myPlace+1, 1);
		PlayerPrefs.SetString (Application.loadedLevelName + "name", newRecName);
	}

	public void AddNumber()
	{

		// Moves backwards: from A at 0 it wraps to 9 at 35.
		alphabetNum--;
		if (alphabetNum < 0) 
		{
			alphabetNum = alphabet.Length - 1;

		}
		DoSavingNewString ();


	}

	public void MinNumber()
	{
		alphabetNum++;
		if (alphabetNum >= alphabet.Length) 
		{
			alphabetNum = 0;

		}

		DoSavingNewString ();

	}

	void DoSavingNewString()
	{
		myText.text = alphabet [alphabetNum].ToString ();
		// Reads the stored name again so that changes made by other slots are kept.
		newRecName = PlayerPrefs.GetString (Application.loadedLevelName + "name");
		newRecName = newRecName.Insert (myPlace, alphabet [alphabetNum].ToString ());
		newRecName = newRecName.Remove (myPlace+1, 1);
		PlayerPrefs.SetString (Application.loadedLevelName + "name", newRecName);
		PlayerPrefs.SetInt (gameObject.name, alphabetNum);

	}

}
