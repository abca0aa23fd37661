/*
 * Runs the wolf selection screen. Start finds MusicSoundState on HUDCamera, starts ads, hooks the
 * three DialogButton touch events and loads the wolf texture. Next and prev only step a counter
 * between 1 and totalLevel and toggle arrow visibility. Play plays the "howl" animation and hides
 * both arrows. After 3 s it shows the loading screen, and 1 s later it stops ads and loads
 * LevelSelection.
 */
using UnityEngine;

public class WolfSelectionBehaviour : MonoBehaviour {

	
	MusicSoundState MSState;
	public GameObject nextButton;
	public GameObject prevButton;
	public GameObject playButton;
	public GameObject wolfText;

	public GameObject loadingScreen;

	/// <summary>
	/// Kept within 1 to totalLevel. With totalLevel 10, nine next taps from 1 reach 10 and hide the
	/// next button.
	/// </summary>
	int currentLevel=1;
	public int totalLevel=10;

	void Start () {


		prevButton.SetActive(false);
		MSState = GameObject.Find("HUDCamera").GetComponent<MusicSoundState>();
		AdMob.StartAdMob();
		AdMob.showInterstitial();
		nextButton.GetComponent<DialogButton>().TouchDown_Click_Event += nextBtnFunction;
		prevButton.GetComponent<DialogButton>().TouchDown_Click_Event += prevBtnFunction;
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += playFunction;
		wolfText.transform.renderer.material.mainTexture = Resources.Load("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_A",typeof(Texture))as Texture;
		
	}

	void Update () {
	
	}

	void playFunction(GameObject sender){
		MSState.buttonClickSound();
		MSState.AudioCheckSound(1);
		wolfText.transform.parent.transform.animation.Play("howl");
		prevButton.SetActive(false);
		nextButton.SetActive(false);
		Invoke("replace",3.0f);
	}

	void replace(){

		loadingScreen.SetActive(true);
		Invoke ("loadNextLevel", 1.0f);


	}
	void loadNextLevel()
	{
		AdMob.StopAdMob();
		Application.LoadLevel ("LevelSelection");
	}

	void nextBtnFunction(GameObject sender){
		MSState.buttonClickSound();
		if (currentLevel == totalLevel) {
			nextButton.SetActive(false);
		} 
		else {
			prevButton.SetActive(true);
			currentLevel++;
			if (currentLevel == totalLevel) {
				nextButton.SetActive(false);
			}

		}
	}
	void prevBtnFunction(GameObject sender){
		MSState.buttonClickSound();
		if (currentLevel == 1) {
			prevButton.SetActive(false);
		} else {
			nextButton.SetActive(true);
			currentLevel--;
			if (currentLevel == 1) {
				prevButton.SetActive(false);
			}
		}
		
	}
}
