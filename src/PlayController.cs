/*
 * Runs the level-select scroll view: on enable it picks the normal or advance list by
 * GameSave.gameMode, positions the content from the saved result and level, and schedules either
 * load or an animated scroll that Update performs before calling load. load stores the chosen
 * level through controlLevel and swaps this object for the ready screen. checkPassSelectLevel
 * forces the same hand-off after 3 seconds unless a level was already selected or max-level state
 * is on; in that state the player scrolls freely and a double tap in pauseMove starts load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayController : MonoBehaviour {
	public List<string> listEnemy;

	public GameObject objBack;

	public string namePath;
	public Image imgEnemy;

	public GameObject objLoading;
	public UIPanel panel;
	/// <summary>
	/// Level read from save for the active mode; replaced by DEFINE.LEVELMAX in max-level state,
	/// and used by Update for the upper scroll limit.
	/// </summary>
	int lv;
	public int levelSave;

	/// <summary>
	/// Level that controlLevel writes back; set by the OnEnable branches, or by saveNumLevel in
	/// max-level state.
	/// </summary>
	int lvSave;
	/// <summary>
	/// When set, Update moves yStart toward yEnd, upward for Increase and downward for Decrease.
	/// </summary>
	bool isRunIncrease;
	bool isRunDecrease;
	float yStart;
	float yEnd;
	bool isRun;
	bool isPause;
	public ReadyController objReady;
	float yLimit;

	public List<SelectLevelUI> listSelectNormal;
	public List<SelectLevelUI> listSelectAdvance;
	public RectTransform rectTrans;
	public ScrollRect scrollRect;
	public RectTransform rectNormal;
	public RectTransform rectAdvance;
	public ScrollRect scrollNormal;
	public ScrollRect scrollAdvance;

	bool isClick;

	public float lastClickTime;
	string nameClick = string.Empty;
	float catchTime = 0.25f;
	public string path = string.Empty;
	public Image imgHero;
	public Image imgHeroReady;
	float _y;
	public Image imgBackgroundMode;
	public Text txtMode;
	float yLimit2 = 240f;
	public void OnEnable(){
		GameSave.isSelectLevelOk = false;
		StartCoroutine (checkPassSelectLevel (3));
		isPause = false;

		objBack.SetActive (GameSave.ReadPlayerPrefebsString ("DONE_TUT_PLAY").Equals ("YES"));
		int currentSSJ = 0;
		if (GameSave.getCurrentSSJ () == 0) {
			currentSSJ = 1;
		} else {
			currentSSJ = GameSave.getCurrentSSJ ();
		}
		string path = "SSJ_" + GameSave.getTypeHero ();
		Sprite chooseSprite = Resources.Load<Sprite> (path + "/SSJ" + currentSSJ);
		imgHero.sprite = chooseSprite;
		imgHeroReady.sprite = chooseSprite;
		isClick = false;
		imgBackgroundMode.sprite = UIController.ins.getSpritesBackground ();
		if (!GameSave.gameMode) {
			lv = GameSave.getLevelPlayNormal ();
			txtMode.text = "NORMAL";
			scrollNormal.gameObject.SetActive (true);
			scrollAdvance.gameObject.SetActive (false);
			scrollRect = scrollNormal;
			rectTrans = rectNormal;
			for (int i = 0; i < listSelectNormal.Count; i++) {

				// Entries with id up to lv are switched on; the rest keep their current state, but
				// every entry still gets readData(lv).
				if (listSelectNormal [i].id <= lv) {
					listSelectNormal [i].gameObject.SetActive (true);
				}
				listSelectNormal [i].readData (lv);
			}
		} else {
			txtMode.text = "ADVANCE";

			lv = GameSave.getLevelPlayAdvance ();
			scrollNormal.gameObject.SetActive (false);
			scrollAdvance.gameObject.SetActive (true);
				scrollRect = scrollAdvance;
				rectTrans = rectAdvance;
				for (int i = 0; i < listSelectAdvance.Count; i++) {
				
					if (listSelectAdvance [i].id <= lv) {
						listSelectAdvance [i].gameObject.SetActive (true);
					}
					listSelectAdvance [i].readData (lv);
				}
			}
			// Position comes from the saved choice: LV_SELECT_MAXLV 3 gives y = 290 + 2 × 400 =
			// 1090, and yStart equals yEnd so nothing animates.
			if (GameSave.isMaxLevel ()) {
				lv = DEFINE.LEVELMAX;
				int idSelect = GameSave.ReadPlayerPrefebsInt ("LV_SELECT_MAXLV");
				rectTrans.localPosition = new Vector2 (0, 290 + (idSelect - 1) * 400);
				yStart = rectTrans.localPosition.y;
				yEnd = yStart;
				scrollRect.vertical = true;
			} else {
				// Any result other than WIN or LOSE schedules nothing here, so only
				// checkPassSelectLevel hands off.
				string resultGame = GameSave.resultGame;
				if (resultGame.Equals ("WIN")) {
					if (lv == 1) {
						rectTrans.localPosition = new Vector2 (rectTrans.localPosition.x, 290);
						lvSave = 1;
						yStart = 290;
						yEnd = 290;
						Invoke ("load", 1f);

					} else if (lv > 1) {
						// Start one step below the target and scroll up: lv 3 starts at 690 and
						// ends at 1090, about 1.3 s at 300 units per second.
						rectTrans.localPosition = new Vector2 (0, 290 + (lv - 1 - 1) * 400);
						yStart = rectTrans.localPosition.y;
						yEnd = 290 + (lv - 1) * 400;
						lvSave = lv;
						Invoke ("delayRun", 1f);
					}
				} else if (resultGame.Equals ("LOSE")) {

					// A loss at level 0 loads level 1 in place; a loss at level 1 scrolls from 640
					// down to 290 and keeps level 1.
					if (lv == 0) {
						rectTrans.transform.localPosition = new Vector2 (rectTrans.transform.localPosition.x, 290);
						yStart = 290;
						lvSave = 1;
						yEnd = 290;

						Invoke ("load", 1f);
					}
					if (lv == 1) {
						rectTrans.transform.localPosition = new Vector2 (rectTrans.transform.localPosition.x, 290 + 350);
						yStart = 290 + 350;
						lvSave = 1;
						yEnd = 290;
						Invoke ("delayRun2", 1f);
					}
					if (lv > 1) {
						rectTrans.localPosition = new Vector2 (0, 290 + lv * 400);
						yStart = rectTrans.localPosition.y;

						// NOTDOWNLEVEL 1 keeps the position and selects the next level (lv 3 gives
						// lvSave 4); otherwise lv 3 scrolls from 1490 down to 1090 and keeps level
						// 3.
						int notDownLevel = GameSave.ReadPlayerPrefebsInt ("NOTDOWNLEVEL");
						if (notDownLevel == 1) {
							yEnd = yStart;
							lvSave = lv + 1;
							Invoke ("load", 1.0f);
						} else {
							yEnd = 290 + (lv - 1) * 400;
							lvSave = lv;
							Invoke ("delayRun2", 1f);
						}	
					}
				}
			}

		}

		public void pauseMove(){
			if (GameSave.isMaxLevel ()) {

				isRunDecrease = false;
				isRunIncrease = false;
				isPause = true;
				if (!isClick) {
					isClick = true;
				}
				// Taps at 5.0 s and 5.2 s are 0.2 s apart, under catchTime, so the pause is lifted
				// and load runs one second later.
				if (Time.time - lastClickTime < catchTime) {
					isPause = false;
					Invoke ("load", 1);
				}
				lastClickTime = Time.time;
			
				}
		}
		IEnumerator returnClick(){
			yield return new WaitForSeconds (0.25f);
			isClick = false;
		}
		void delayRun(){
			isRunIncrease = true;
		}
		void delayRun2(){
			isRunDecrease = true;
		}
		void Update(){
			if (isClick) {
				
				if (!GameSave.isMaxLevel ()) {
				// Clamp range runs from 290 to the top entry's position: lv 5 gives 290 + 4 × 400
				// = 1890.
				yLimit = 290 + (lv - 1) * 400;
				} else {
				yLimit = 290 + (DEFINE.LEVELMAX - 1) * 400;
				}
				_y = rectTrans.transform.localPosition.y;
				_y = _y > yLimit ? yLimit : _y;
				_y = _y < 290 ? 290 : _y;
				rectTrans.transform.localPosition = new Vector2 (rectTrans.transform.localPosition.x, _y);
			}
			if (isRunIncrease) {
				if (yStart < yEnd) {
					yStart += Time.deltaTime * 300;
					rectTrans.localPosition = new Vector2 (0, yStart);

				} else {
					isRunIncrease = false;
					if (!isRun) {
						isRun = true;
						Invoke ("load", 1);
					}
				}
			}
			if (isRunDecrease) {
				if (yStart > yEnd) {
					yStart -= Time.deltaTime * 200;
					rectTrans.localPosition = new Vector2 (0, yStart);

				} else {
					isRunDecrease = false;
					if (!isRun) {
						isRun = true;
						Invoke ("load", 1);
					}
				}
			}
		}
		void controlLevel(){

			// Advance mode selects the saved advance level instead of lvSave; lvSave is still
			// written back below.
			if (!GameSave.gameMode) {
				GameSave.levelSelect = lvSave;
			} else {
				GameSave.levelSelect = GameSave.getLevelPlayAdvance();
			}
			if (!GameSave.isMaxLevel()) {
				if (!GameSave.gameMode) {
					GameSave.setLevelPlayNormal (lvSave);
				} else {
					GameSave.setLevelPlayAdvance (lvSave);
				}
			} else {
				GameSave.WritePlayerPrefebsInt ("LV_SELECT_MAXLV", lvSave);
			}
		}
		IEnumerator checkPassSelectLevel(float times){
			yield return new WaitForSeconds (times);
			// Acts only if load has not already set isSelectLevelOk, and skips max-level state;
			// unlike load it ignores isPause.
			if (!GameSave.isSelectLevelOk) {

				if (!GameSave.isMaxLevel ()) {
					GameSave.isSelectLevelOk = true;
					isRun = false;
					controlLevel ();

					GameSave.isSelectLevelOk = true;
					objReady.gameObject.SetActive (true);
					gameObject.SetActive (false);
				}

			}
		}
		public void saveNumLevel(int id){
			if (GameSave.isMaxLevel ()) {
				lvSave = id;
			}
		}

		void load(){
			if (!isPause) {
				isRun = false;
				controlLevel ();

				GameSave.isSelectLevelOk = true;
				objReady.gameObject.SetActive (true);
				gameObject.SetActive (false);
			}
		}
		public void play(){
			panel.alpha = 0;
			this.gameObject.SetActive (false);
			objLoading.SetActive (true);
		}

		public void back(){
			isPause = true;
		}

		public void resetRun(){
			isPause = false;
		}
	}
