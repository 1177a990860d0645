/*
 * Switches the menu scene's panels by turning GameObjects on and off, and records the last opened
 * panel in the NAVIGATE_UI key. Awake publishes the instance through ins. OnEnable seeds defaults
 * into GameSave when no ISFIRST key exists, then updates per-enable counters and state. The open
 * methods usually collapse the settings panel first, then swap panels. backCoint reads NAVIGATE_UI
 * to reopen the panel that was showing before the coin panel. playNormal and playAdvance set
 * GameSave.gameMode before openPlay, and getSpritesBackground later reads that mode to pick a
 * background.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Rendering;

public class UIController : MonoBehaviour {

	public GameObject objHome;
	public GameObject objTransform;
	public GameObject objFreeCoin;
	public GameObject objCoin;
	public GameObject ocjCharacter1;
	public GameObject objCharacter2;
	public GameObject objChild;
	public GameObject objDailyGift;
	public GameObject objTop;
	public GameObject objSelected;
	public GameObject objProfile;
	public GameObject objSkill;
	public GameObject objPlay;
	public GameObject objMission;
	public GameObject objLuckyWheel;
	public GameObject objReady;
	public GameObject objTransform2;
	public GameObject objMainPlay;
	public GameObject objLoadingFake;
	public GameObject objVictory;
	public GameObject objLose;

	public BGMController bgmController;

	public Animator animSetting;
	public SettingController setController;

	/// <summary>
	/// Assigned in Awake; if several instances wake, the last one wins.
	/// </summary>
	public static UIController ins;
	string val_DONE_TUT_HERO = string.Empty;
	string val_DONE_TUT_UPGRADE = string.Empty;

	public GameObject tutTransform;
	public GameObject objTutSetName;
	public GameObject objTutPlay;

    public Text txtDeadLineMission;
    public Canvas canvas;
    public SortingGroup sortLayer;

    public Canvas canvasTop;
    public Image imgBtnAdvance;
    public List<Sprite> listBg = new List<Sprite>();

    void Awake () {
        ins = this;
	}

	void OnEnable () {
		// Only a missing ISFIRST key triggers the seeding below, and the block writes ISFIRST
		// itself, so it runs once per save.
		if (!PlayerPrefs.HasKey ("ISFIRST")) {
			GameSave.WritePlayerPrefebsString ("LEVEL_1_PASS_FIRST", "NO");
			GameSave.WritePlayerPrefebsInt ("NUM_MAP", 0);
			GameSave.WritePlayerPrefebsString ("ISNEWMISSION", "NO");
			GameSave.WritePlayerPrefebsString ("NAME_MAP", "SPECIAL");

			GameSave.WritePlayerPrefebsString ("DONE_TUT_SETNAME", "NO");
			GameSave.WritePlayerPrefebsString ("DONE_TUT_UPGRADESKILL", "NO");
			GameSave.WritePlayerPrefebsString ("DONE_TUT_PLAY", "YES");
			GameSave.WritePlayerPrefebsString ("DONE_TUT_HERO", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_SSJ", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_KAIOKEN", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_ADVANCE", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_DRAGON", "NO");

			GameSave.WritePlayerPrefebsString ("ISFIRST", "TRUE");
			GameSave.WritePlayerPrefebsString ("CONTROL_MUSIC", "ON");
			GameSave.WritePlayerPrefebsString ("CONTROL_SOUND", "ON");
			GameSave.WritePlayerPrefebsString ("CONTROL_VIBRATE", "ON");
			GameSave.WritePlayerPrefebsString ("FIRSTPLAY", "NO");
			GameSave.WritePlayerPrefebsString ("LIKE_PAGE", "NO");
			GameSave.WritePlayerPrefebsString ("RATEUS", "NO");
			GameSave.WritePlayerPrefebsString ("RESULTGAME", "WIN");
			GameSave.WritePlayerPrefebsString ("TYPEHERO", "SONGOKU");
			GameSave.WritePlayerPrefebsString ("SHOW_UNLOCK_VEGETA", "NO");

			// data mua item.
			GameSave.WritePlayerPrefebsInt ("NUMBER_SSJ_SONGOKU", 1);
			GameSave.WritePlayerPrefebsInt ("NUMBER_SSJ_VEGETA", 1);

			GameSave.WritePlayerPrefebsInt ("LV_SELECT_MAXLV", 1);
			GameSave.WritePlayerPrefebsInt ("NOTDOWNLEVEL", 0);

          
            GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL", 1);
            GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE", 1);
            GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL", 1);
            GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE", 1);


            GameSave.WritePlayerPrefebsInt ("NUM_DONE_RATE", 1);
			// khoi tao mission
			GameSave.WritePlayerPrefebsInt("NUM_MISSIONDAILY", Random.Range(1,5));
          
			GameSave.addPeaceGreen(1);
            // Invoke finds the method by its name string, so renaming delayFirstGame breaks this
            // call; the first-game dialog opens 0.25 s later.
            Invoke("delayFirstGame", 0.25f);
			GameSave.addArmor(1);
		}
		// These lines run on every enable, not only the first, so addNumPlay counts each time this
		// object is enabled.
		val_DONE_TUT_HERO = GameSave.ReadPlayerPrefebsString ("DONE_TUT_HERO");
		val_DONE_TUT_UPGRADE = GameSave.ReadPlayerPrefebsString ("DONE_TUT_UPGRADESKILL");
		GameSave.resultGame = "WIN";
        GameSave.addNumPlay(1);
        GameSave.isSelectLevelOk = false;
        checkUnlockAdvance();
    }

    public void returnLayerCanvasTop()
    {
        // Order 8 draws the top canvas above lower orders in the same sorting layer;
        // setLayerCanasvTop drops it to 2.
        canvasTop.sortingOrder = 8;
    }

    public void setLayerCanasvTop()
    {
        canvasTop.sortingOrder = 2;
    }

    void delayFirstGame()
    {
        DialogController.ins.showDialogFirstGame();
    }

	void disableAnimSetting () {
		// A zero Y scale collapses the settings panel out of view, and isClick is reset with it.
		animSetting.gameObject.transform.localScale = new Vector2 (1.1f, 0);
		setController.isClick = false;
	}

	public void openShop () {
		// NAVIGATE_UI lets backCoint return here after the coin panel closes.
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "SHOP");
		disableAnimSetting ();
		objChild.SetActive (false);
		objTransform.SetActive (true);
		objTransform2.SetActive (true);
	}

	public void btnBackHome (GameObject obj) {
		obj.SetActive (false);
		objHome.SetActive (true);
		objChild.SetActive (true);

	}

	public void openLuckyWheel () {
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "LUCKYWHEEL");
		disableAnimSetting ();
		objChild.SetActive (false);
		objLuckyWheel.SetActive (true);

	}

	public void openMission () {
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "MISSION");
		disableAnimSetting ();
		objChild.SetActive (false);
		objMission.SetActive (true);
	}

	public void openFreeCoin () {
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "FREECOIN");
		disableAnimSetting ();
		objChild.SetActive (false);
		objFreeCoin.SetActive (true);
	}

	public void openPlay () {
		// Nothing happens unless ISFIRST reads "TRUE", which the first-run seeding writes.
		if (GameSave.ReadPlayerPrefebsString ("ISFIRST").Equals ("TRUE")) {
			GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "PLAY");
			disableAnimSetting ();
			string currentHero = GameSave.getTypeHero ();
            if (currentHero.Equals (DEFINE.SONGOKU)) {
				objChild.SetActive (false);

                // This checks the in-memory flag that doneTutHero sets, not the saved
                // DONE_TUT_HERO key. While it is false the player goes to the shop instead, and
                // openShop overwrites NAVIGATE_UI with "SHOP".
                if (GameSave.doneStepHero) {
                    objTransform.SetActive (false);
                    objTransform2.SetActive (false);
                    objPlay.SetActive (true);
					} else {
						openShop ();


					}
				} else if (currentHero.Equals (DEFINE.VEGETA)) {
				// A count of 0 opens the unlock dialog in place of the play panel; this branch
				// leaves objChild active. A hero that matches neither type gets no panel change.
				if (GameSave.ReadPlayerPrefebsInt ("NUMBER_SSJ_VEGETA") == 0) {
					DialogController.ins.showDialogUnlockVegeta ();
				} else {
					objTransform.SetActive (false);
					objTransform2.SetActive (false);
					objPlay.SetActive(true);





				}
			}
		}
	}



	public void openCoin () {
		// Writing "HOME" makes backCoint return home after openCoin. Calling openCoin_Hanlder
		// alone leaves the earlier NAVIGATE_UI value, so backCoint then reopens that panel.
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "HOME");
		disableAnimSetting ();
		openCoin_Hanlder ();
	}

	public void openCoin_Hanlder () {
		// Hides every panel listed here and shows only the coin panel, whatever was open before.
		objChild.SetActive (false);
		objTransform.SetActive (false);
		objDailyGift.SetActive (false);
		objFreeCoin.SetActive (false);
		ocjCharacter1.SetActive (false);
		objCharacter2.SetActive (false);
		objCoin.SetActive (true);
		objTransform2.SetActive (false);
		objProfile.SetActive (false);
		objPlay.SetActive (false);
		objMission.SetActive (false);
		objLuckyWheel.SetActive (false);
		objSkill.SetActive (false);
	}

	public void openCharacter () {
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "CHARACTER");
		disableAnimSetting ();
		// Unlike the other open methods, this leaves objChild showing.
		ocjCharacter1.SetActive (true);
		objCharacter2.SetActive (true);
	}

	public void openDailGift () {
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "DAILYGIFT");
		disableAnimSetting ();
		objChild.SetActive (false);
		objDailyGift.SetActive (true);

	}

	public void openProfile () {
		GameSave.WritePlayerPrefebsString ("NAVIGATE_UI", "PROFILE");
		disableAnimSetting ();
		objChild.SetActive (false);
		objProfile.SetActive (true);
		objTop.SetActive (true);
	}

	public void openSkill () {

		// No NAVIGATE_UI is written, so a later backCoint follows whichever panel was recorded
		// before.
		objTransform.SetActive (false);
		objTransform2.SetActive (false);
		objSkill.SetActive (true);
	}

	public void backCoint () {
		// An empty or unknown value matches no case, so the coin panel is hidden and nothing else
		// is shown.
		string strNavigate = GameSave.ReadPlayerPrefebsString ("NAVIGATE_UI");
		objCoin.SetActive (false);
		switch (strNavigate) {
		case "SHOP":
			openShop ();
			break;

		case "FREECOIN":
			openFreeCoin ();
			break;

		case "HOME":
			btnBackHome (objCoin);
			break;

		case "CHARACTER":
			openCharacter ();
			break;

		case "DAILYGIFT":
			openDailGift ();
			break;

		case "PROFILE":
			openProfile ();
			break;
		case "PLAY":
			openPlay ();
			break;

		case "MISSION":
			openMission ();
			break;

		case "LUCKYWHEEL":
			openLuckyWheel ();
			break;
		}
	}

	public void openNormal () {
		// Both result panels are closed, so this works after a win or a loss.
		objLose.SetActive (false);
		objVictory.SetActive (false);
		objChild.SetActive (true);
		objHome.SetActive (true);
	}

	public void openMainPlay () {
		objHome.SetActive (false);
		objMainPlay.SetActive (true);
	}

	public void openWin () {
		objMainPlay.SetActive (false);
		objVictory.SetActive (true);
	}

	public void openLose () {
		objMainPlay.SetActive (false);
		objLose.SetActive (true);
	}

	public void buyDownLevel () {
		// First-run seeding sets NOTDOWNLEVEL to 0; this sets it to 1.
		GameSave.WritePlayerPrefebsInt ("NOTDOWNLEVEL", 1);
	}

	public void NavigateLoadingFake (bool check) {
		objLoadingFake.SetActive (check);
	}

	public void reCallVideo () {
        Debug.Log("recallVideo ....");
        AdsManager.adsManager.initializeRewardAds();
        UnityAds.unityAds.callStart();
	}

	public void getFree () {
        GameSave.addGold(10000000);
		// The gold display is refreshed only when a Top instance exists.
		if (Top.ins != null) {
			Top.ins.getCurrentGold ();
		}
	}

	public void unlockAll () {
		GameSave.WritePlayerPrefebsString ("DONE_TUT_PLAY", "YES");
		GameSave.WritePlayerPrefebsString ("MAX_LEVEL", "YES");
	}

	public void doneTutHero () {
		// Sets both the in-memory flag that openPlay checks and the saved key read on later
		// starts.
		GameSave.doneStepHero = true;
		GameSave.WritePlayerPrefebsString ("DONE_TUT_HERO", "YES");
	}

	public void doneTutSetName () {
		GameSave.doneStepSetName = true;
		GameSave.WritePlayerPrefebsString ("DONE_TUT_SETNAME", "YES");

	}

	public void doneTutUpgrade () {
		GameSave.doneStepUPgrade = true;
		GameSave.WritePlayerPrefebsString ("DONE_TUT_UPGRADESKILL", "YES");
		Debug.Log ("read: " + GameSave.ReadPlayerPrefebsString ("DONE_TUT_UPGRADESKILL"));

	}

        public void setSorting () {
            // Puts the canvas in the "first" sorting layer at order 8.
            canvas.sortingLayerName = "first";
            canvas.sortingOrder = 8;
        }

        public void setSorting (int id) {
    }

        public void saveMapSelected(int id) {
        GameSave.numMapSelect = id;
             Debug.Log("id: " + id);
        }

    public void setCanvasTop(int id)
    {
        canvasTop.sortingOrder = id;
    }

    public void playNormal () {
        // false selects normal mode, which getSpritesBackground maps to listBg[0].
        GameSave.gameMode = false;
        openPlay();
	}

	public void playAdvance () {
		// Advance mode needs at least 2 from getCurrentSSJ; gameMode stays unchanged when refused.
		if (GameSave.getCurrentSSJ () >= 2) {
			GameSave.gameMode = true;
            openPlay();
		} else {
			DialogController.ins.showDialogAlertAdvanceMode ();
		}
    }

    public void checkUnlockAdvance()
    {
    }


    public Sprite getSpritesBackground()
    {
        // Normal mode uses listBg[0] and advance mode uses listBg[1], so the list needs at least
        // two sprites.
        if (!GameSave.gameMode)
            return listBg[0];
        else return listBg[1];
    }
}
