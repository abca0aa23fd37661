/*
 * Backs the main menu. Start loads the ad networks, shows an interstitial and sets the music and
 * sound button sprites from PlayerPrefs, where 0 means on and 1 means off. Update sways the
 * camera. The click handlers toggle music, sound and the settings panel, or open external pages.
 */
using UnityEngine;
using ChartboostSDK;
public class levelManage : MonoBehaviour {
	public UIButton MusicButtton;
	public UIButton SoundButton;
	public GameObject settingLayer;
	public GameObject mainCamera;
	public AudioClip buttonTap;

	public int count;

	public bool isRight=true;
	MusicSoundState MSState;
	
	
	void Start () {
		AdNetworkID_Android.LoadAdNetworks ();
		Chartboost.showInterstitial(CBLocation.Default);
		
		MSState = GameObject.Find("MusicObject").GetComponent<MusicSoundState>();
		if(PlayerPrefs.GetInt("music")==0)
		{
			MusicButtton.normalSprite = "musicon";
			audio.Play();
		}
		else
		{
			MusicButtton.normalSprite = "musicoff";
			audio.Pause();
		}
		
		if (PlayerPrefs.GetInt("sound")==0)
		{
			
			SoundButton.normalSprite = "soundon";
			
		}
		else
		{
			
			SoundButton.normalSprite = "soundoff";
		}

	}
	
	
	/// <summary>
	/// The sway direction flips every 801 frames. Rotating by deltaTime around the vertical axis
	/// turns the camera one degree per second, so each swing covers about 13 degrees at 60 fps and
	/// scales with frame rate.
	/// </summary>
	void Update () {
		count++;
		if (count > 800) {
			count=0;
			isRight=!isRight;
		}
		if (isRight) {
			mainCamera.transform.Rotate(Vector3.down * Time.deltaTime);
			
		} else {
			mainCamera.transform.Rotate(Vector3.up * Time.deltaTime);
		}
	}

	public void Level_Start()
	{
		Application.LoadLevel(1);
	}




	public void moreGame()
	{
		MSState.buttonClickSound();
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	
	public void RateUS()
	{
		MSState.buttonClickSound();
		Application.OpenURL(AdNetworkID_Android.Rate_US_URL);
		
	}
	public void SoundButtonClick()
	{
		MSState.buttonClickSound();
		// A stored value other than 0 or 1 matches neither branch, so the toggle does nothing.
		if (PlayerPrefs.GetInt("sound")==0)
		{
			SoundButton.normalSprite = "soundoff";
			PlayerPrefs.SetInt("sound", 1);
			
		}
		else if (PlayerPrefs.GetInt("sound") == 1)
		{
			PlayerPrefs.SetInt("sound",0);
			SoundButton.normalSprite = "soundon";
		}
	}
	public void MusicButtonClick()
	{
		MSState.buttonClickSound();
		
		if(PlayerPrefs.GetInt("music")==0)
		{
			
			
			
			PlayerPrefs.SetInt("music",1);
			MusicButtton.normalSprite = "musicoff";
			audio.Pause();
			
			
		}
		else if( PlayerPrefs.GetInt("music") == 1)
		{
			
			
			PlayerPrefs.SetInt("music",0);
			MusicButtton.normalSprite = "musicon";
			audio.Play();
		}
	}

	public void SettingButtonClick()
	{
		
		MSState.buttonClickSound();
		print ("Setting Click");
		// The static StaticVariables.settingButton holds the open state. Closing deactivates the
		// panel in the same call that starts its move back to y = 0.15.
		if (!StaticVariables.settingButton) {
			settingLayer.SetActive(true);
			iTween.MoveTo (settingLayer, iTween.Hash ("y", -0.15, "time", 0.5, "delay", 0, "easeType", "easeOutInExpo"));
			
			StaticVariables.settingButton = true;
		} else {
			iTween.MoveTo (settingLayer, iTween.Hash ("y", 0.15, "time", 0.5, "delay", 0, "easeType", "easeOutInExpo"));
			StaticVariables.settingButton = false;
			settingLayer.SetActive(false);
		}
	}

}
