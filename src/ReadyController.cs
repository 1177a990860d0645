/*
 * Builds the pre-match screen for GameSave.levelSelect: it loads that level's text asset from the
 * mode's folder, collects the enemy names, shows the layout matching the enemy count and fills its
 * images with sprites of the same names. play counts the match, clears the names and opens the
 * main play after a short loading screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ReadyController : MonoBehaviour {
	public int numLevel;
	public List<string> listEnemy;
	public string namePath;
	public Image imgEnemy;
	public GameObject objLoading;
	public RectTransform recTrans;
	public BGMController bgmConroller;
	private string path = "Level/";
	public Animator animatorPlay;
	public List<Image> list1, list2, list3, list4;
	public List<GameObject> listGO;
	public GameObject objTutTrans;
	public GameObject objStep3;
	public Image imgBackground;
	public Image imgBackgroundLoading;
	public Text txtTitle;
	void OnEnable(){
		imgBackground.sprite = UIController.ins.getSpritesBackground ();
		imgBackgroundLoading.sprite = UIController.ins.getSpritesBackground ();
		animatorPlay.Play ("run");
		bgmConroller.runAudioReady ();
		Invoke ("navigate", 1);

		numLevel = GameSave.levelSelect;
		TextAsset level;
		if (!GameSave.gameMode) {
			level = Resources.Load (path + numLevel) as TextAsset;
			txtTitle.text = "NORMAL";
			
		} else {
			level = Resources.Load ("Level2/" + numLevel) as TextAsset;
			txtTitle.text = "ADVANCE";
		}
			
		// Entries are split on '-' and the name is the part before ':', so "a:1-b:2-" yields a and
		// b; the empty tail is skipped.
		string[] data = level.text.Split (new char[]{
			'-'
		});
		for (int i = 0; i < data.Length; i++) {
			if (data [i] != null && data [i] != string.Empty) {
				string[] itemEnemy = data [i].Split (new char[] {
					':'
				});
				// Names are appended, not reset; back and play clear the list, so enabling again
				// without them adds to the old names.
				listEnemy.Add (itemEnemy [0]);
			}
		}

		for (int i = 0; i < listGO.Count; i++) {
			listGO [i].SetActive (i.Equals (listEnemy.Count - 1));
			// Only the layout at index count - 1 stays on; more than four enemies loads no
			// sprites.
			switch (listEnemy.Count) {
			case 1:
				loadSprites (list1);
				break;
			case 2:
				loadSprites (list2);
				break;
			case 3:
				loadSprites (list3);
				break;
			case 4:
				loadSprites (list4);
				break;
			default:
				break;
			}
		}
	}

	void navigate(){
		if (GameSave.returnPlay () == 1) {
			string val = GameSave.ReadPlayerPrefebsString ("DONE_TUT_PLAY");
			if (val.Equals ("NO")) {
			}
		}
	}

	public void doneStepPlay(){
		GameSave.WritePlayerPrefebsString ("DONE_TUT_PLAY", "YES");
	}

	public void back(){
		listEnemy.Clear ();
	}

	void loadSprites(List<Image> listImg){
		
		Sprite[] allSprites = Resources.LoadAll<Sprite> (namePath);
		for (int i = 0; i < listEnemy.Count; i++) {
			// A name with no matching sprite leaves that image as it was.
			Sprite s = System.Array.Find (allSprites, item => item.name == listEnemy [i]);
			if (s) {
				listImg[i].sprite = s;
			}
		}

	}

	public void play(){
		GameSave.addPlayMatch (1);
		listEnemy.Clear ();
		gameObject.SetActive (false);
		UIController.ins.NavigateLoadingFake (true);
		Invoke ("delayLoadMain",0.15f);
	}

	void delayLoadMain(){
		UIController.ins.openMainPlay ();
			
	}
}
