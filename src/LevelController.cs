/*
 * Ends a level when the kill count sent to setKilledValue reaches that level's target. It saves
 * unlock progress and, after a five-second delay, swaps the in-game HUD for the level-complete
 * panel and an ad. StaticVariables.currentLevel and the loaded scene name must agree, so each
 * level's check runs only in its own scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelController : MonoBehaviour
{
    public GameObject Controls;
    public GameObject HowlButton, HomePause, LevelComplete;
    public GameObject nextbutton;
    public GameObject scorePanel;
    public GameObject scoreTime;
    string nameLevel;
	// Use this for initialization
	void Start () 
    {
        print(StaticVariables.currentLevel);
        nameLevel = Application.loadedLevelName;
        // A stored music value of 1 starts the scene with the background track paused.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            audio.Pause();
        }
	}
    void PauseBgMusic(bool isPause)
    {
        if (isPause)
        {
            
            audio.Pause();
        }
        else
        {
           audio.Play();
        }
        
    }
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Targets are exact counts: L1 needs 2 kills, L2 3, L3 4, and L4 to L10 5 each; the count
	/// rises by one per kill, so each target is reached once. L10 goes to lastLevelComp and skips
	/// levelUp.
	/// </summary>
	void setKilledValue (int killCount)
	{
		if (StaticVariables.currentLevel == 1 && nameLevel == "L1" && killCount == 2) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		if (StaticVariables.currentLevel == 2 && nameLevel == "L2" && killCount == 3) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		
		
		if (StaticVariables.currentLevel == 3 && nameLevel == "L3") {
			print ("Kill Count " + killCount);
			if (killCount == 4) {
				Invoke ("levelComp", 5.0f);
				levelUp ();
			}
			
		}
		if (StaticVariables.currentLevel == 4 && nameLevel == "L4" && killCount == 5) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		if (StaticVariables.currentLevel == 5 && nameLevel == "L5" && killCount == 5) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		if (StaticVariables.currentLevel == 6 && nameLevel == "L6" && killCount == 5) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		if (StaticVariables.currentLevel == 7 && nameLevel == "L7" && killCount == 5) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		if (StaticVariables.currentLevel == 8 && nameLevel == "L8" && killCount == 5) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
		if (StaticVariables.currentLevel == 9 && nameLevel == "L9" && killCount == 5) {
			Invoke ("levelComp", 5.0f);
			levelUp ();
		}
        if (StaticVariables.currentLevel == 10 && nameLevel == "L10" && killCount == 5)
        {
			Invoke ("lastLevelComp", 5.0f);
            
        }
	}
    void levelUp()
    {
        print(PlayerPrefs.GetInt("Level"));
        print(StaticVariables.currentLevel-1);
        // Progress moves only when the furthest level reached is cleared: with currentLevel 3 and
        // a saved Level of 2, UnlockedLevel becomes 4 and Level 3, while replaying level 1
        // afterwards leaves both unchanged.
        if (StaticVariables.currentLevel-1 == PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", StaticVariables.currentLevel + 1);
            PlayerPrefs.SetInt("Level", StaticVariables.currentLevel);
            StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }
    }
    void levelComp()
    {
        Controls.SetActive(false);
        HowlButton.SetActive(false);
        HomePause.SetActive(false);
		// Asks the score panel to stop its timer, so the countdown cannot reach game over behind
		// the completion screen.
		scorePanel.SendMessage("setStopTime", true);
        scoreTime.SetActive(false);
        LevelComplete.SetActive(true);
		AdMob.showInterstitial();
    }
    void lastLevelComp()
    {
        Controls.SetActive(false);
        HowlButton.SetActive(false);
        HomePause.SetActive(false);
		scorePanel.SendMessage("setStopTime", true);
        scoreTime.SetActive(false);
        // The final level marks the whole game complete and hides both next buttons, since no
        // level follows; the ad is shown only when it is ready.
        StaticVariables.isGameComplete = true;
        LevelComplete.SetActive(true);
        nextbutton.SetActive(false);
        Transform nxtCButton = LevelComplete.transform.FindChild("Next_CButton");
        nxtCButton.gameObject.SetActive(false);
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
        
    }
    
}
