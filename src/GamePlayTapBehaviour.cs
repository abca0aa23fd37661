/*
 * Handles the in-level buttons: home, pause, restart, next, retry, play, howl, and the yes/no pair
 * behind the home panel. Start maps the loaded scene name to StaticVariables.currentLevel and
 * works out nextScene, which NextButton loads later. The home and pause openers clear
 * StaticVariables.isPointers, hide controls, PanelTime and PanelHowl, and send setStopTime true to
 * the score panel. NoButton and resumeButton undo those same steps. Play and retry first destroy
 * every object tagged "doDestroy", show loadingScreen and load levelName one second later through
 * loadNextLevel.
 */
using UnityEngine;

public class GamePlayTapBehaviour : MonoBehaviour
{

    public GameObject player;
    public GameObject controls;
    public GameObject joyStick;
    public GameObject MainCamera;
    public GameObject GameOverPanel;
    public GameObject HomePanel;
    public GameObject PausePanel;
    public GameObject MissionCompletePanel;
    public GameObject PanelTime;
    public GameObject PanelScore;
    public GameObject PanelHowl;
    MusicSoundState MSState;
    public GameObject loadingScreen;
    bool animationStateCheck;
    string levelName;
    /// <summary>
    /// Set by the first howl tap, and cleared only by a later tap that finds the player's "roar"
    /// animation no longer playing.
    /// </summary>
    bool howlClicked;
    /// <summary>
    /// Build index loaded by NextButton, worked out once in Start.
    /// </summary>
    int nextScene;
    string nameLevel;
    // Use this for initialization
    void Start()
    {

        print("Static Variable Current"+StaticVariables.currentLevel);
        nameLevel=Application.loadedLevelName;
        // Scene names L1 to L10 map to levels 1 to 10. Any other name leaves currentLevel at
        // whatever it already held, such as the value set by level selection.
        if(nameLevel=="L1")
        {
            StaticVariables.currentLevel=1;
        }
        else if(nameLevel=="L2")
        {
            StaticVariables.currentLevel=2;
        }
        else if(nameLevel=="L3")
        {
            StaticVariables.currentLevel=3;
        }
        else if(nameLevel=="L4")
        {
            StaticVariables.currentLevel=4;
        }
        else if(nameLevel=="L5")
        {
            StaticVariables.currentLevel=5;
        }
        else if(nameLevel=="L6")
        {
            StaticVariables.currentLevel=6;
        }
        else if(nameLevel=="L7")
        {
            StaticVariables.currentLevel=7;
        }
        else if(nameLevel=="L8")
        {
            StaticVariables.currentLevel=8;
        }
        else if(nameLevel=="L9")
        {
            StaticVariables.currentLevel=9;
        }
        else if(nameLevel=="L10")
        {
            StaticVariables.currentLevel=10;
        }
        // Example: scene L3 gives 3 + 2 = 5. That is the build index
        // LevelSelectionBehaviour.LoadLevel uses for level 4 (4 + 1).
        nextScene=StaticVariables.currentLevel+2;
        print(nameLevel);
        // A GameObject named MusicObject with a MusicSoundState must exist in the scene, because
        // most handlers below play their click or howl sound through MSState.
        MSState = GameObject.Find("MusicObject").GetComponent<MusicSoundState>();
        // A stored music value of 1 means music is off, so this object's AudioSource starts
        // paused. musicToggleFunction flips the value between 0 and 1.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            audio.Pause();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    //**************************************Home Button*************************************************
    public void homeButtonClickFunction()
    {
        StaticVariables.isPointers = false;
        MSState.buttonClickSound();
        HomePanel.SetActive(true);
        controls.SetActive(false);
        PanelTime.SetActive(false);
        PanelHowl.SetActive(false);
        // The score panel gets setStopTime true here and false again in NoButton, so the two calls
        // have to stay paired.
        PanelScore.SendMessage("setStopTime", true);
    }
    public void yesButton()
    {
        MSState.buttonClickSound();

        Application.LoadLevel(0);
    }
    public void NoButton()
    {
        StaticVariables.isPointers = true;
        MSState.buttonClickSound();
        HomePanel.SetActive(false);
        controls.SetActive(true);
        PanelTime.SetActive(true);
        PanelHowl.SetActive(true);
        PanelScore.SendMessage("setStopTime", false);
    }
    //**************************************Pause Button*************************************************
    public void pauseButtonClickFunction()
    {
        StaticVariables.isPointers = false;
        MSState.buttonClickSound();
        PausePanel.SetActive(true);
        controls.SetActive(false);
        PanelTime.SetActive(false);
        PanelHowl.SetActive(false);
        PanelScore.SendMessage("setStopTime", true);
        // Only the pause path sends PauseBgMusic to the main camera, and resumeButton undoes it.
        // The home path leaves the music alone.
        MainCamera.SendMessage("PauseBgMusic", true);
		AppTrackerAndroid.loadModule ("inapp");
    }

    public void resumeButton()
    {
        StaticVariables.isPointers = true;
        MSState.buttonClickSound();
        PausePanel.SetActive(false);
        controls.SetActive(true);
        PanelTime.SetActive(true);
        PanelHowl.SetActive(true);
        PanelScore.SendMessage("setStopTime", false);
        MainCamera.SendMessage("PauseBgMusic", false);
    }

    public void restartButton()
    {
        MSState.buttonClickSound();
        Application.LoadLevel(Application.loadedLevelName);

    }
    public void HomeButton()
    {
        MSState.buttonClickSound();
        Application.LoadLevel(0);
    }
    public void NextButton()
    {
        MSState.buttonClickSound();
        // The scene loaded is nextScene from Start, not this incremented value. The printed number
        // is currentLevel + 1 after the increment.
        StaticVariables.currentLevel++;
        print("Next Button Scene"+(StaticVariables.currentLevel+1));
        Application.LoadLevel(nextScene);
    }

    //*********************************************Music Toggle************************************************
    void musicToggleFunction()
    {
        MSState.buttonClickSound();

        // Only stored values 0 and 1 are handled. Any other value changes neither the preference
        // nor playback.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            audio.Pause();
        }
        else if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPrefs.SetInt("music", 0);
            audio.Play();
        }
    }
    //********************************************Play Button**************************************************
    void playButtonFunction()
    {
        MSState.buttonClickSound();
        // Destroys every "doDestroy" object, then loads "Splash" after a one-second delay with the
        // loading screen showing.
        DeleteAll();
        levelName = "Splash";
        loadingScreen.SetActive(true);
        Invoke("loadNextLevel", 1.0f);
    }

    public void RetryButtonFunction()
    {
        DeleteAll();
        levelName = Application.loadedLevelName;
        loadingScreen.SetActive(true);
        Invoke("loadNextLevel", 1.0f);
    }
    /// <summary>
    /// Reads levelName, which each caller sets just before its Invoke, so a new caller must set it
    /// first.
    /// </summary>
    void loadNextLevel()
    {
        MSState.buttonClickSound();
        Application.LoadLevel(levelName);
    }
    /// <summary>
    /// Unlike resumeButton, this leaves isPointers, PanelTime, PanelHowl and the background music
    /// unchanged. It closes both the home and the pause panels, and Sender is not read.
    /// </summary>
    public void ResumeButtonFunction(GameObject Sender)
    {
        MSState.buttonClickSound();
        HomePanel.SetActive(false);
        PausePanel.SetActive(false);
        controls.SetActive(true);
        PanelScore.SendMessage("setStopTime", false);
    }
    //********************************************Howl Button**************************************************
    public void HowlButtonFunction()
    {
        // After a howl, the tap that finds the roar finished only re-arms the button. The howl
        // sound plays again only on the tap after that.
        if (!howlClicked)
        {
            howlClicked = true;
            MSState.howlClickSound();
            animationStateCheck = false;
            changeAnimationState(animationStateCheck);
        }
        else
        {
            if (!player.animation.IsPlaying("roar") && howlClicked)
            {
                howlClicked = false;

            }
        }
    }
    void changeAnimationState(bool animationState)
    {
        // Sends the animationStateCheck field, not the parameter. Both are false when called from
        // HowlButtonFunction.
        joyStick.SendMessage("setAnimationState", animationStateCheck);
    }
    public void DeleteAll()
    {
        // FindObjectsOfType returns only active objects, so inactive objects tagged "doDestroy"
        // are left alone.
        GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
        foreach (GameObject go in allObjects)
        {
            if (go != null && go.tag == "doDestroy")
            {
                DestroyImmediate(go);
                Destroy(go);
            }
        }
    }
}
