/*
 * Keeps the music, sound and vibration switches in step with saved ON/OFF strings: OnEnable copies
 * them into GameSave flags and sprites, and each click handler flips both its local flag and the
 * GameSave flag, then saves the new value. clickSetting opens or closes the panel animation.
 */
using UnityEngine;
using  UnityEngine.UI;
public class SettingController : MonoBehaviour {
	public bool isClick;
	public Animator animatorSetting;

	public Sprite spMusicON;
	public Sprite spMusicOFF;
	public Sprite spSoundON;
	public Sprite spSoundOFF;
	public Sprite spVibrateON;
	public Sprite spVibrateOFF;

	public Image imgMusic;
	public Image imgSound;
	public Image imgVibrate;

	public bool isClickMusic;
	public bool isClickSound;
	public bool isClickVibrate;

	public BGMController bgmCOntroller;
	void OnEnable(){
		string _CONTROL_MUSIC = GameSave.ReadPlayerPrefebsString ("CONTROL_MUSIC");
		// Only an exact ON or OFF changes music and sound; any other saved value leaves the sprite
		// and flag as they were, while vibration treats anything but ON as OFF.
		if (_CONTROL_MUSIC.Equals ("ON")) {
			imgMusic.sprite = spMusicON;
			GameSave.isMusicON = true;
		} 
		if (_CONTROL_MUSIC.Equals ("OFF")) {
			imgMusic.sprite = spMusicOFF;
			GameSave.isMusicON = false;
		}


		string _CONTROL_SOUND = GameSave.ReadPlayerPrefebsString ("CONTROL_SOUND");
		if (_CONTROL_SOUND.Equals ("ON")) {
			imgSound.sprite = spSoundON;
			GameSave.isSoundON = true;
		} 
		if (_CONTROL_SOUND.Equals ("OFF")) {
			imgSound.sprite = spSoundOFF;
			GameSave.isSoundON = false;
		}


		string _CONTROL_VIBRATE = GameSave.ReadPlayerPrefebsString ("CONTROL_VIBRATE");
		if (_CONTROL_VIBRATE.Equals ("ON")) {
			imgVibrate.sprite = spVibrateON;
			GameSave.isVibrateON = true;
		} else {
			imgVibrate.sprite = spVibrateOFF;
			GameSave.isVibrateON = false;
		}
		// The toggles start from the saved values, so the first tap switches what is in place.
		isClickMusic = !GameSave.isMusicON;
		isClickSound = !GameSave.isSoundON;
		isClickVibrate = !GameSave.isVibrateON;
	}
	public void clickSetting(){
		isClick = !isClick;
		if (isClick) {
			animatorSetting.Play ("open");
		} else {
			animatorSetting.Play ("close");
		}
	}

	public void change(){
		// Flips the same state without animating, so the next clickSetting plays the opposite
		// clip.
		isClick = !isClick;
	}

	public void clickMuci(){
		// isClickMusic true means off: saved ON gives false, a tap makes it true, shows the OFF
		// sprite and disables the music.
		isClickMusic = !isClickMusic;
		GameSave.isMusicON = !GameSave.isMusicON;
		if (isClickMusic) {
			imgMusic.sprite = spMusicOFF;
			GameSave.WritePlayerPrefebsString ("CONTROL_MUSIC", "OFF");
			bgmCOntroller.disable ();
		} else {
			imgMusic.sprite = spMusicON;
			GameSave.WritePlayerPrefebsString ("CONTROL_MUSIC", "ON");
			bgmCOntroller.enablee ();
		}
	}

	public void clickSound(){
		isClickSound = !isClickSound;
		// Sound is only stored; SoundController reads GameSave.isSoundON before playing.
		GameSave.isSoundON = !GameSave.isSoundON;
		string val = string.Empty;
		if (isClickSound) {
			imgSound.sprite = spSoundOFF;
			val = "OFF";
		} else {
			imgSound.sprite = spSoundON;
			val = "ON";
		}
		GameSave.WritePlayerPrefebsString ("CONTROL_SOUND", val);
	}

	public void clickVibrate(){
		isClickVibrate = !isClickVibrate;
		GameSave.isVibrateON = !GameSave.isVibrateON;
		string val = string.Empty;
		if (isClickVibrate) {
			imgVibrate.sprite = spVibrateOFF;
			val = "OFF";
		} else {
			imgVibrate.sprite = spVibrateON;
			val = "ON";
		}
		GameSave.WritePlayerPrefebsString ("CONTROL_VIBRATE", val);
	}
}
