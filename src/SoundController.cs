/*
 * Plays clips on one AudioSource only while GameSave.isSoundON is true; each play replaces the
 * source's clip.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioSource _souce;
	public AudioClip clip_button;

	public void runAudio(AudioClip _clip){
		if (GameSave.isSoundON) {
			_souce.clip = _clip;
			_souce.Play ();
		}
	}

	public void runButtonClick(){
		runAudio (clip_button);
	}
}
