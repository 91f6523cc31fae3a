/*
 * Main menu controller. It drives two intro animators through their isSkip flag, starts levels,
 * opens store pages and handles a two-step reset of all saved data. Start must run first, since it
 * fills the animator array and the audio reference the buttons use.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuStartGame : MonoBehaviour {

    public GameObject deleteObj;
    public GameObject delSafeImage;
    Animator[] myAnimators;
	AudioManager audioScript;
    public string androidUrl = "market://details?id=com.JalneLor.GrappleBear";
    public string apppleUrl = "itms-apps://itunes.apple.com/app/idcom.JalneLor.GrappleBear";

	// Use this for initialization
	void Start () {

        // Index 0 is this object's Animator and index 1 the one on OldMenu. Both start with isSkip
        // false so the intro plays.
        myAnimators = new Animator[2];

        audioScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		myAnimators[0] = this.GetComponent<Animator>();
        myAnimators[1] = GameObject.Find("OldMenu").GetComponent<Animator>();

        if(myAnimators.Length != 0)
        {
            for (int i = 0; i < myAnimators.Length; i++)
            {
                myAnimators[i].SetBool("isSkip", false); 
            }
        }



	}
	

	void Update () {
		
	}

    public void SkipIntro()
    {
        for (int i = 0; i < myAnimators.Length; i++)
        {
            myAnimators[i].SetBool("isSkip", true);
        }
        audioScript.Play("Regen");
    }

    public void StartFirstLevel(string startLevel)
    {
        
        audioScript.Play("Hook");
        

        Application.LoadLevel(startLevel);

    }

    public void DelRecords()
    {
        // Only shows the confirmation object; deleting happens in ActuallyDelRecords.
        deleteObj.SetActive(true);
    }
    public void ActuallyDelRecords()
    {
        audioScript.Play("Hook");
        delSafeImage.SetActive(true);
        // Removes every PlayerPrefs key, including best times, champion names, letter slots, death
        // count and launch count.
        PlayerPrefs.DeleteAll();

        delSafeImage.SetActive(false);
        deleteObj.SetActive(false);
    }

    public void RatherNotDelRecords()
    {
        audioScript.Play("Hook");
        deleteObj.SetActive(false);
    }
    public void RateMe()
    {
        audioScript.Play("Hook");
        // Other platforms only play the sound.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(apppleUrl);
        } else if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(androidUrl);
        }
    }

    public void OpenUrlPage(string shopUrl)
    {
        audioScript.Play("Hook");
        Application.OpenURL(shopUrl);
    }


}
