/*
 * Plays or pauses one background-music AudioSource. On enable it waits 0.25 s and then follows the
 * CONTROL_MUSIC preference. The runAudio methods swap in a clip and restart playback only while
 * GameSave.isMusicON is set. disable and enablee pause or resume regardless of that flag.
 */
using UnityEngine;
using System.Collections;

public class BGMController : MonoBehaviour {


	public AudioSource _source;

	public AudioClip clipBGM;
	public AudioClip clipReady;
	public AudioClip clipPlay;
	public AudioClip clipMain;

	void OnEnable(){
		Invoke ("read", 0.25f);
	}

	/// <summary>
	/// Values other than "ON" or "OFF" leave the source as it is.
	/// </summary>
	private void read(){
		
		string val = GameSave.ReadPlayerPrefebsString ("CONTROL_MUSIC");

		if (val.Equals ("ON")) {
			_source.Play ();
		}
		if (val.Equals ("OFF")) {
			_source.Pause ();
		}
	}

	public void disable(){
		_source.Pause ();
	}

	public void enablee(){
		_source.Play ();
	}

	public void runAudioNormal(){
		StartCoroutine (delay());
	}

	IEnumerator delay(){

		yield return new WaitForSeconds (0.25f);

		if (GameSave.isMusicON) {
			_source.clip = clipBGM;
			_source.Play ();
		}
	}

	public void runAudioPlay(){
		if (GameSave.isMusicON) {
			_source.clip = clipPlay;
			_source.Play ();
		}
	}

	public void runAudioReady(){
		if (GameSave.isMusicON) {
			_source.clip = clipReady;
			_source.Play ();
		}
	}

	public void runAudioGamePlay(){
		if (GameSave.isMusicON) {
			_source.clip = clipBGM;
			_source.Play ();
		}
	}

}
