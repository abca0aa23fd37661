/*
 * Drives the level select screen, a row of level cards that slide one at a time under next and
 * back buttons, plus buttons that load a level's scene once it is unlocked. Start shows an
 * interstitial ad, reads the saved PlayerPrefs "Level" count and gives each button its number
 * sprite or its "-lock" sprite. With a stored Level of n, buttons 1 to n + 1 are open, both in the
 * sprites and in LoadLevel's checks. currentLevel is a 1-based index into levels, shared by the
 * button handlers and the deferred ComesNextToFront and ComesPreviousToFront, which bring the new
 * card to x = 0 and set button visibility.
 */
using UnityEngine;

public class LevelSelectionBehaviour : MonoBehaviour
{

    /// <summary>
    /// Cards in display order. levels[currentLevel - 1] is the card in front.
    /// </summary>
    public GameObject[] levels;

    /// <summary>
    /// Index 0 is level 1 and is never changed here, because level 1 is always open. The code
    /// writes up to index 9, so the array needs at least ten entries.
    /// </summary>
    public UIButton[] UnlockButton;
    /// <summary>
    /// 1-based position of the front card, kept within 1 to totalLevel by the guards in the two
    /// button handlers.
    /// </summary>
    int currentLevel=1;
    /// <summary>
    /// Set from StaticVariables.MaxLevels when the component is created. A value saved in the
    /// Inspector replaces it.
    /// </summary>
    public int totalLevel=StaticVariables.MaxLevels;
    MusicSoundState MSState;
    public GameObject nextbutton;
    public GameObject backbutton;

    void Start()
    {
        AdMob.showInterstitial();
        if(PlayerPrefs.GetInt("music")==1)
        {
            audio.Pause();
        }

        MSState = GameObject.Find("MusicObject").GetComponent<MusicSoundState>();

        // With Level 0 only button 1 is open, so indexes 1 to 9 all get their lock sprites.
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            UnlockButton[1].normalSprite = "2-lock";
            UnlockButton[2].normalSprite = "3-lock";
            UnlockButton[3].normalSprite = "4-lock";
            UnlockButton[4].normalSprite = "5-lock";
            UnlockButton[5].normalSprite = "6-lock";
            UnlockButton[6].normalSprite = "7-lock";
            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }

        else if (PlayerPrefs.GetInt("Level") ==1)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3-lock";

            UnlockButton[3].normalSprite = "4-lock";
            UnlockButton[4].normalSprite = "5-lock";
            UnlockButton[5].normalSprite = "6-lock";
            UnlockButton[6].normalSprite = "7-lock";
            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";

            UnlockButton[3].normalSprite = "4-lock";
            UnlockButton[4].normalSprite = "5-lock";
            UnlockButton[5].normalSprite = "6-lock";
            UnlockButton[6].normalSprite = "7-lock";
            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";

            UnlockButton[4].normalSprite = "5-lock";
            UnlockButton[5].normalSprite = "6-lock";
            UnlockButton[6].normalSprite = "7-lock";
            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";
            UnlockButton[4].normalSprite = "5";

            UnlockButton[5].normalSprite = "6-lock";
            UnlockButton[6].normalSprite = "7-lock";
            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";
            UnlockButton[4].normalSprite = "5";
            UnlockButton[5].normalSprite = "6";

            UnlockButton[6].normalSprite = "7-lock";
            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }

        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";
            UnlockButton[4].normalSprite = "5";
            UnlockButton[5].normalSprite = "6";
            UnlockButton[6].normalSprite = "7";

            UnlockButton[7].normalSprite = "8-lock";
            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";
            UnlockButton[4].normalSprite = "5";
            UnlockButton[5].normalSprite = "6";
            UnlockButton[6].normalSprite = "7";
            UnlockButton[7].normalSprite = "8";

            UnlockButton[8].normalSprite = "9-lock";
            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";
            UnlockButton[4].normalSprite = "5";
            UnlockButton[5].normalSprite = "6";
            UnlockButton[6].normalSprite = "7";
            UnlockButton[7].normalSprite = "8";
            UnlockButton[8].normalSprite = "9";

            UnlockButton[9].normalSprite = "10-lock";
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            UnlockButton[1].normalSprite = "2";
            UnlockButton[2].normalSprite = "3";
            UnlockButton[3].normalSprite = "4";
            UnlockButton[4].normalSprite = "5";
            UnlockButton[5].normalSprite = "6";
            UnlockButton[6].normalSprite = "7";
            UnlockButton[7].normalSprite = "8";
            UnlockButton[8].normalSprite = "9";
            UnlockButton[9].normalSprite = "10";
        }
        print(PlayerPrefs.GetInt("Level"));
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Trace with totalLevel 10 and currentLevel 9: the guard passes, card 9 slides out,
    /// currentLevel becomes 10, ComesNextToFront brings card 10 in and keeps next hidden, and the
    /// check below hides it as well.
    /// </summary>
    public void nextBtnFunction()
    {
        if (currentLevel != totalLevel)
        {
            MSState.buttonClickSound();
            nextbutton.SetActive(false);

            // The outgoing card slides left to x = -3 and the incoming card slides to x = 0 after
            // a 0.1 s delay. The next button stays hidden while the cards move, and
            // ComesNextToFront shows it again unless the last card is in front.
            iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", -3, "time", 0.5, "delay", 0, "easeType", "easeOutInExpo"));
            currentLevel++;

            // Deferred rather than called directly. It runs after the increment, so it reads the
            // new currentLevel and moves the incoming card.
            Invoke("ComesNextToFront", 0.0f);
            if (!backbutton.activeSelf)
            {
                backbutton.SetActive(true);
            }
        }
        // Runs even when the guard above fails, so a tap while the last card is in front just
        // keeps next hidden.
        if (currentLevel == totalLevel)
        {
            nextbutton.SetActive(false);
        }
    }
    /// <summary>
    /// Mirror of nextBtnFunction. The front card slides right to x = 3 and the previous card
    /// returns to x = 0. Back stays hidden until ComesPreviousToFront decides whether to show it.
    /// </summary>
    public void prevBtnFunction()
    {
        if (currentLevel != 1)
        {
            MSState.buttonClickSound();

            if (!nextbutton.activeSelf)
            {
                nextbutton.SetActive(true);
            }
            backbutton.SetActive(false);

            iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", 3, "time", 0.5, "delay", 0, "easeType", "easeOutInExpo"));
            currentLevel--;
            Invoke("ComesPreviousToFront", 0.0f);
        }
        // Also runs when the guard fails, so a tap while the first card is in front keeps back
        // hidden.
        if (currentLevel == 1)
        {
            backbutton.SetActive(false);
        }
    }



    /// <summary>
    /// currentLevel has already moved, so this slides the incoming card to the centre. Next is
    /// shown again unless this card is the last one.
    /// </summary>
    void ComesNextToFront()
    {
        iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", 0, "time", 1, "delay", 0.1, "easeType", "easeInOutExpo"));
        nextbutton.SetActive(currentLevel != totalLevel);
    }
    /// <summary>
    /// Same as ComesNextToFront for the backward direction. Back is shown unless card 1 is now in
    /// front.
    /// </summary>
    void ComesPreviousToFront()
    {
        iTween.MoveTo(levels[currentLevel - 1], iTween.Hash("x", 0, "time", 1, "delay", 0.1, "easeType", "easeOutInExpo"));
        backbutton.SetActive(currentLevel != 1);
    }

    /// <summary>
    /// The button's GameObject name must parse as an integer. Convert.ToInt32 throws
    /// FormatException on other text, and numbers outside 1 to 10 do nothing. Level k loads build
    /// index k + 1 (button 4 loads scene 5), and only when the stored Level is at least k - 1.
    /// </summary>
    public void LoadLevel(UIButton uibutton)
    {
        MSState.buttonClickSound();
        print("Levels Unlock" + PlayerPrefs.GetInt("Level"));

        // Ads are stopped before any unlock check, so a tap on a locked level stops them too.
        AdMob.StopAdMob();
        // Level 1 has no unlock check and always goes to build index 2.
        if (System.Convert.ToInt32(uibutton.name) == 1)
        {
            // currentLevel is set to k + 1, the scene index, not k. If the loaded scene runs
            // GamePlayTapBehaviour, its Start resets currentLevel from the scene name when that
            // name is L1 to L10.
            StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
            print("Level Selection Start Scene"+StaticVariables.currentLevel);
            Application.LoadLevel(StaticVariables.currentLevel);
        }


        else if (System.Convert.ToInt32(uibutton.name) == 2)
        {



            // A locked tap does nothing beyond the click sound and stopping ads. The same pattern
            // repeats for buttons 3 to 10, each needing Level of at least k - 1.
            if (PlayerPrefs.GetInt("Level") >= 1)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 3)
        {

            if (PlayerPrefs.GetInt("Level") >= 2)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 4)
        {

            if (PlayerPrefs.GetInt("Level") >= 3)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 5)
        {

            if (PlayerPrefs.GetInt("Level") >= 4)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 6)
        {

            if (PlayerPrefs.GetInt("Level") >= 5)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 7)
        {

            if (PlayerPrefs.GetInt("Level") >= 6)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 8)
        {

            if (PlayerPrefs.GetInt("Level") >= 7)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 9)
        {

            if (PlayerPrefs.GetInt("Level") >= 8)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
        else if (System.Convert.ToInt32(uibutton.name) == 10)
        {

            if (PlayerPrefs.GetInt("Level") >= 9)
            {
                StaticVariables.currentLevel=System.Convert.ToInt32(uibutton.name)+1;
                Application.LoadLevel(System.Convert.ToInt32(uibutton.name) + 1);
            }
        }
    }
    /// <summary>
    /// Goes to build index 0, the same scene the in-level home buttons load, without stopping ads.
    /// </summary>
    public void backBtnClick()
    {
        MSState.buttonClickSound();
        Application.LoadLevel(0);
    }
}
