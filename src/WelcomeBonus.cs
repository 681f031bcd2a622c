/*
 * Shows a one-time welcome panel and pauses the game until the player claims it; claiming adds 500
 * points, saves the total and stores the key so later starts skip the panel.
 */
using UnityEngine;

public class WelcomeBonus : MonoBehaviour {

    public GameObject WelcomeObj;

    // Use this for initialization
    void Start () {
	    if(!PlayerPrefs.HasKey(MyGamePrefs.ClaimWelcomeBonus))
        {
            WelcomeObj.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Claim()
    {
        // Start checks only whether this key exists, so the stored value is never read.
        PlayerPrefs.SetString(MyGamePrefs.ClaimWelcomeBonus, "true");
        StaticVariables.totalScore += 500;
        PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
        WelcomeObj.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
