using UnityEngine;
using UnityEngine.Advertisements;
public class TimerScores : MonoBehaviour
{
    public GameObject gameOverPanel, timerPanel,howlPanel,controls;
	public float myTimer = 10.0f; //The timer counts down to 0, in seconds, OVERRIDE IN INSPECTOR
	int oldT;
	int newT;
	bool stopTime;
    int score;
	public UILabel myLabel;
    public UILabel scoreLabel;
    // Use this for initialization
    void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		// Set by LevelController on completion. It freezes both the countdown and the game-over
		// trigger.
		if(stopTime)
			return;
		// Once the timer reaches 0 this branch is skipped, so callGameOver is queued only once.
		if (myTimer > 0f)
		{

			myTimer = Mathf.Max(myTimer - Time.deltaTime, 0f); //Counts our time down, stopping at 0
			// Example: 75.4 s left gives 1 minute and 15 seconds, shown as "1:15".
			int minutes = Mathf.FloorToInt(myTimer / 60);   // whole minutes left
			int seconds = Mathf.FloorToInt(myTimer - minutes * 60); // remaining seconds
			string textTime = string.Format ("{0:0}:{1:00}", minutes, seconds); //outputs the above results as the phrase 0:00

			myLabel.text = textTime; //outputs to the label

			if (myTimer <= 0)
			{
				Invoke("callGameOver",0.2f);
				print("Seconds"+seconds);
			}
		}
	}

	void setStopTime(bool stop)
	{
		stopTime = stop;
	}
    void setScore(int inGameScore)
    {
        // The total lives in this instance and overwrites StaticVariables.mScore on each call.
        score = score + inGameScore;
        StaticVariables.mScore = score;
        string scoreInString = string.Format("{0}", StaticVariables.mScore);

        scoreLabel.text = scoreInString; //outputs to the label
    }
    void callGameOver()
    {
        string textTime = string.Format("{0:0}:{1:00}", 0, 0); //outputs the above results as the phrase 0:00

        myLabel.text = textTime; //outputs to the label
		gameOverPanel.SetActive(true);
        timerPanel.SetActive(false);
        howlPanel.SetActive(false);
        controls.SetActive(false);
		// Unity Ads is tried first. Heyzap is the fallback when no Unity ad is ready.
		if (Advertisement.isReady ()) {
			print("unity ready");
			Advertisement.Show ();
		} else {
			print("unity not ready call heyzapp");
			HZInterstitialAd.show("default"); //showing an interstitial
		}

    }
}
