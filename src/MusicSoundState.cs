/*
 * Plays this object's background music and one-shot effects, gated by the "music" and "sound"
 * PlayerPrefs flags, where 0 means on. Effect 4 pauses the music and schedules resumeBGSound to
 * restart it.
 */
using UnityEngine;

public class MusicSoundState : MonoBehaviour {
	
	public AudioClip buttonSound;
	public AudioClip howlSound;
	public AudioClip biting;
	public AudioClip cameraStarting;
	public AudioClip attackSound;

	// Use this for initialization
	void Start () {
		CheckSound();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void CheckSound(){
		// Flag values other than 0 or 1 leave playback unchanged.
		if(PlayerPrefs.GetInt("music")==0){
			audio.Play();
		}
		else if(PlayerPrefs.GetInt("music")==1){
			audio.Pause();
		}
	}
	
	public void AudioCheckSound(int soundNumber){

		if(PlayerPrefs.GetInt("sound")==0){
				if(soundNumber == 1){
					print ("Howl Sound");
				audio.PlayOneShot(howlSound);
				}
				if(soundNumber == 2){
				audio.PlayOneShot(biting);
				}
				if(soundNumber == 3){
				audio.PlayOneShot(cameraStarting);
				}
				if(soundNumber == 4){
				audio.Pause();
				audio.PlayOneShot(attackSound);
				// The delay is a tenth of both clip lengths combined, e.g. 2 s and 3 s clips give
				// 0.5 s.
				Invoke("resumeBGSound", attackSound.length/10 + howlSound.length/10);
				}
		}
		
	}
	
	//For the buttons
	public void buttonClickSound(){
		if(PlayerPrefs.GetInt("sound")==0){
				audio.PlayOneShot(buttonSound);
		}
	}
	
	public void howlClickSound(){
		if(PlayerPrefs.GetInt("sound")==0){
				audio.PlayOneShot(howlSound);
		}
		}
	
	
	void resumeBGSound(){
		audio.Play();
		// Play runs first, so CheckSound pauses the music again if it is switched off.
		CheckSound();
	}

}
