/*
 * Keeps the game's shared static state and wraps PlayerPrefs as the persistent store for currency,
 * inventory, counters, mission progress, hero choice and flags. Most add* methods read an int key,
 * add the delta and write it back, often bumping a lifetime counter together with one or more
 * daily or mission counters that resetNewMission later zeroes. The hero type stored under TYPEHERO
 * decides which per-hero keys, sprite paths, names and suffixes the getters use. Reward videos
 * work in two steps: the watchVideo variants record a key in WATCH_VIDEO, and rewardWatchVideo
 * later dispatches on that stored key to grant the matching reward and count the view.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GameSave
{
	/// <summary>
	/// Numeric codes for the bonus items: the three peas, armor and gold are 1 through 5.
	/// </summary>
	public class BonusDefine
	{
		public static int bonusPeaGreen()
		{
			return 1;
		}

		public static int bonusPeaBlue()
		{
			return 2;
		}

		public static int bonusPeaRed()
		{
			return 3;
		}

		public static int bonusArmor()
		{
			return 4;
		}

		public static int bonusGold()
		{
			return 5;
		}

		/// <summary>
		/// Uses the int overload of Random.Range, whose upper bound is exclusive, so the result is
		/// 1 to 4: a pea or armor code, never the gold code 5.
		/// </summary>
		public static int randomItem()
		{
			return UnityEngine.Random.Range(1, 5);
		}
	}

	/// <summary>
	/// Multiplier that getPerCentHero returns when the stored hero is VEGETA; the SONGOKU hero gets
	/// 1.
	/// </summary>
	public static float percentVegeta = 1.2f;

	public static float config_damage_enemy;

	public static float config_timeControl_enemy;

	public static float config_index_hero;

	public static bool checkSSJRecall = true;

	public static int numMapSelect = 1;

	public static string strDaily = string.Empty;

	public static string strTrophy = string.Empty;

	public static string nameMap = string.Empty;

	public static bool gameMode;

	public static bool doneStepHero = true;

	public static bool doneStepSetName = true;

	public static bool doneStepUPgrade = true;

	public static bool isMoveRotate = true;

	public static string resultGame = string.Empty;

	public static bool isMove = true;

	public static bool notCallCheckWaitDialog;

	public static bool isShowRateDialog;

	public static bool isShowNewGameDialog;

	public static bool autoSSJ;

	public static bool isPauseTouch;

	public static bool isSelectLevelOk;

	public static bool isFlag;

	public static int numClickSSJRecal;

	public static bool isPauMap;

	public static int numAttackSSJ;

	public static bool isAttackSSJ;

	public static bool isClickTransform;

	public static bool isEnemyNotAttack;

	public static bool isClickBackUp;

	public static bool isClickRestore;

	public static int numRandomMissionDaily;

	public static int levelSSJToCallDragon = 3;

	public static int levelEnemyToProtect = 3;

	public static int HPHero;

	public static string facebookID;

	public static bool isLoginFacebook;

	public static bool isWatchVideoOKPeace;

	public static bool isWatchVideoOKArmor;

	public static int levelSelect;

	/// <summary>
	/// Day number appended to "DAY_" when a GIFT reward video completes, so day 3 resets key
	/// "DAY_3" to 0.
	/// </summary>
	public static int daySelected;

	public static bool isMusicON = true;

	public static bool isSoundON = true;

	public static bool isVibrateON = true;

	/// <summary>
	/// Divided by 7 in getPercentBall to give a fill fraction, e.g. 7 gives 1.0.
	/// </summary>
	public static int numPearlStar;

	public static int dameManySkill;

	public static int totalGoldEarn;

	public static bool pauseGame;

	/// <summary>
	/// Gold amount written into the victory or game-over text when a VICTORY or GAMEOVER reward
	/// video completes.
	/// </summary>
	public static int goldX2;

	public static int expX2;

	public static bool endGame;

	public static int dame1Enemy;

	public static int dame2Enemy;

	public static int dame3Enemy;

	/// <summary>
	/// Form index that returnChildEnd maps to a value from 0 to 4.
	/// </summary>
	public static int numSSJ;

	public static int numRound = 1;

	private static Dictionary<string, int> si;

	/// <summary>
	/// Zeroes the daily and mission progress counters that the add* methods advance, and sets
	/// ISNEWMISSION to "NO".
	/// </summary>
	public static void resetNewMission()
	{
		WritePlayerPrefebsString("ISNEWMISSION", "NO");
		WritePlayerPrefebsInt("DAY_COLLECT_1000_GOLD", 0);
		WritePlayerPrefebsInt("PLAY_10_MATCH", 0);
		WritePlayerPrefebsInt("WIN_10_MATCH", 0);
		WritePlayerPrefebsInt("USE_5_PEACE_GREEN", 0);
		WritePlayerPrefebsInt("DAY_COLLECT_5000_GOLD", 0);
		WritePlayerPrefebsInt("DAY_PLAY_15_MATCH", 0);
		WritePlayerPrefebsInt("DAY_SPIN_10", 0);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_10", 0);
		WritePlayerPrefebsInt("DAY_COLLECT_10000_GOLD", 0);
		WritePlayerPrefebsInt("DAY_WIN_15", 0);
		WritePlayerPrefebsInt("DAY_USE_ARMOR_5", 0);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_15", 0);
		WritePlayerPrefebsInt("DAY_PLAY_15", 0);
		WritePlayerPrefebsInt("DAY_WIN_15", 0);
		WritePlayerPrefebsInt("DAY_SPIN_15", 0);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_20", 0);
		WritePlayerPrefebsInt("DONE_DAILY", 0);
	}

	/// <summary>
	/// Changes the flag only when it holds exactly "NO"; any other stored value is left as it is.
	/// </summary>
	public static void checkTutorialSSJFirstly()
	{
		if (ReadPlayerPrefebsString("DONE_TUT_SSJ").Equals("NO"))
		{
			WritePlayerPrefebsString("DONE_TUT_SSJ", "YES");
		}
	}

	public static void navigateURL()
	{
		string url = "market://details?id=" + Application.identifier;
		Application.OpenURL(url);
	}

	/// <summary>
	/// Returns 1 for SONGOKU, percentVegeta (1.2 unless changed) for VEGETA, and 0 for any other
	/// hero type.
	/// </summary>
	public static float getPerCentHero()
	{
		string typeHero = getTypeHero();
		if (typeHero.Equals(DEFINE.SONGOKU))
		{
			return 1f;
		}
		if (typeHero.Equals(DEFINE.VEGETA))
		{
			return percentVegeta;
		}
		return 0f;
	}

	public static string getTypeHero()
	{
		return ReadPlayerPrefebsString("TYPEHERO");
	}

	public static int returnNumMap()
	{
		return ReadPlayerPrefebsInt("NUM_MAP");
	}

	public static void addNumMap(int _val)
	{
		WritePlayerPrefebsInt("NUM_MAP", ReadPlayerPrefebsInt("NUM_MAP") + _val);
	}

	public static void addNumPlay(int _val)
	{
		WritePlayerPrefebsInt("NUM_PLAY", ReadPlayerPrefebsInt("NUM_PLAY") + _val);
	}

	public static int returnPlay()
	{
		return ReadPlayerPrefebsInt("NUM_PLAY");
	}

	/// <summary>
	/// Only the SONGOKU hero has a stored player name, falling back to "KOKU" when it is empty or
	/// null; every other hero type is named "VEGITA".
	/// </summary>
	public static string getNameCharacter()
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			string namePlayer = ReadPlayerPrefebsString("NAMEPLAYER");
			if (namePlayer == string.Empty || namePlayer == null)
			{
				namePlayer = "KOKU";
			}
			return namePlayer;
		}
		return "VEGITA";
	}

	public static bool isMaxLevel()
	{
		if (ReadPlayerPrefebsString("MAX_LEVEL").Equals("YES"))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reports only the device's network reachability; any reachable state counts as connected, and
	/// no request is made.
	/// </summary>
	public static bool checkConnection()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The flags are cumulative and only ever set to 1, never cleared: 2500 gold sets the 1000 and
	/// 2000 flags, 3000 or more sets all three, and below 1000 nothing is written.
	/// </summary>
	public static void checkGoldEndGame(int _num)
	{
		if (_num >= 1000 && _num < 2000)
		{
			WritePlayerPrefebsInt("COLLECT_1000_GOLD_IN_GAMEPLAY", 1);
		}
		if (_num >= 2000 && _num < 3000)
		{
			WritePlayerPrefebsInt("COLLECT_1000_GOLD_IN_GAMEPLAY", 1);
			WritePlayerPrefebsInt("COLLECT_2000_GOLD_IN_GAMEPLAY", 1);
		}
		if (_num >= 3000)
		{
			WritePlayerPrefebsInt("COLLECT_1000_GOLD_IN_GAMEPLAY", 1);
			WritePlayerPrefebsInt("COLLECT_2000_GOLD_IN_GAMEPLAY", 1);
			WritePlayerPrefebsInt("COLLECT_3000_GOLD_IN_GAMEPLAY", 1);
		}
	}

	public static void addExp(int _val)
	{
		WritePlayerPrefebsInt("EXP", ReadPlayerPrefebsInt("EXP") + _val);
	}

	/// <summary>
	/// Shows an interstitial only when one is loaded; otherwise the call does nothing.
	/// </summary>
	public static void watchAds()
	{
		if (AdsManager.adsManager.isAdmobFullReady())
		{
			AdsManager.adsManager.ShowInterstitial();
		}
	}

	/// <summary>
	/// NUM_RATE is incremented first, so the modulo checks count this call. Once CLICK_RATE is
	/// "YES" no dialog appears; otherwise a NUM_DONE_RATE of 1 to 3 uses the FIRST_RATE interval,
	/// above 3 the SECOND_RATE interval, and 0 or less shows nothing.
	/// </summary>
	public static void checkRate()
	{
		addRate(1);
		if (!ReadPlayerPrefebsString("CLICK_RATE").Equals("YES"))
		{
			int numRate = ReadPlayerPrefebsInt("NUM_RATE");
			int numDoneRate = ReadPlayerPrefebsInt("NUM_DONE_RATE");
			if (numDoneRate == 1 || numDoneRate == 2 || numDoneRate == 3)
			{
				if (numRate % DEFINE.FIRST_RATE == 0)
				{
					DialogController.ins.showDialogRate();
				}
			}
			if (numDoneRate > 3 && numRate % DEFINE.SECOND_RATE == 0)
			{
				DialogController.ins.showDialogRate();
			}
		}
	}

	/// <summary>
	/// Checks AdsManager first, whereas the watchVideo methods try UnityAds first; either one being
	/// ready returns true.
	/// </summary>
	public static bool isReadyVideo()
	{
		if (AdsManager.adsManager.adsIsReady())
		{
			return true;
		}
		if (UnityAds.unityAds.adsIsReady())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores _key before showing the ad because rewardWatchVideo picks the reward from
	/// WATCH_VIDEO, not from a parameter. With neither provider ready, WATCH_TRANSFORM gets its own
	/// not-ready dialog and every other key gets the generic one.
	/// </summary>
	public static void watchVideo(string _key)
	{
		WritePlayerPrefebsString("WATCH_VIDEO", _key);
		if (UnityAds.unityAds.adsIsReady())
		{
			UnityAds.unityAds.ShowRewardedAd();
		}
		else if (AdsManager.adsManager.adsIsReady())
		{
			AdsManager.adsManager.showRewardVideo();
		}
		else if (_key.Equals("WATCH_TRANSFORM"))
		{
			DialogController.ins.showDialogVideoNotReady_Transform();
		}
		else
		{
			DialogController.ins.showDialogVideoNotReady();
		}
	}

	/// <summary>
	/// Works like watchVideo but freezes Time.timeScale while the ad plays, and shows no dialog
	/// when no ad is ready; the key is still recorded in that case.
	/// </summary>
	public static void watchVideoPlay(string _key)
	{
		WritePlayerPrefebsString("WATCH_VIDEO", _key);
		if (UnityAds.unityAds.adsIsReady())
		{
			UnityAds.unityAds.ShowRewardedAd();
			Time.timeScale = 0f;
		}
		else if (AdsManager.adsManager.adsIsReady())
		{
			AdsManager.adsManager.showRewardVideo();
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Leaves WATCH_VIDEO unchanged, so rewardWatchVideo acts on whatever key an earlier call
	/// stored.
	/// </summary>
	public static void watchVideoPlayNotKey()
	{
		if (UnityAds.unityAds.adsIsReady())
		{
			UnityAds.unityAds.ShowRewardedAd();
		}
		else if (AdsManager.adsManager.adsIsReady())
		{
			AdsManager.adsManager.showRewardVideo();
		}
	}

	/// <summary>
	/// Most cases restore Time.timeScale to 1, undoing the pause set by watchVideoPlay; PLAY_ARMOR
	/// and PLAY_PEACE leave it untouched here and pass the reward to GUIINGAME.
	/// </summary>
	public static void rewardWatchVideo()
	{
		switch (ReadPlayerPrefebsString("WATCH_VIDEO"))
		{
		case "WATCH_READYPLAY":
		case "WATCH":
			Time.timeScale = 1f;
			DialogController.ins.showDialogWatchVideo();
			break;
		case "GIFT":
		{
			Time.timeScale = 1f;
			WritePlayerPrefebsInt("DAY_" + daySelected, 0);
			DialogController.ins.showDialogGift();
			break;
		}
		case "WATCH_TRANSFORM":
			Time.timeScale = 1f;
			DialogController.ins.showDialogWatchVideoTransform();
			break;
		case "PLAY_ARMOR":
			GUIINGAME.ins.rewardVideo("PLAY_ARMOR");
			break;
		case "PLAY_PEACE":
			GUIINGAME.ins.rewardVideo("PLAY_PEACE");
			break;
		case "LUCKY_WHEEL":
			Time.timeScale = 1f;
			WritePlayerPrefebsInt("SPIN", ReadPlayerPrefebsInt("SPIN") + 1);
			DialogController.ins.showDialogWatchVideoSpin();
			break;
		case "VICTORY":
			Time.timeScale = 1f;
			DialogController.ins.txtGoldVictory.text = goldX2.ToString();
			DialogController.ins.showDialogX2();
			break;
		case "GAMEOVER":
			Time.timeScale = 1f;
			DialogController.ins.txtGoldLose.text = goldX2.ToString();
			DialogController.ins.showDialogX2();
			break;
		}
		// Counted for every stored key, including one that matched no case.
		addWatchVideo(1);
	}

	/// <summary>
	/// Most reads and writes in this class go through these wrappers, though some getters and add*
	/// methods call PlayerPrefs directly; GetInt yields 0 for a missing key, so counters start from
	/// zero.
	/// </summary>
	public static void WritePlayerPrefebsString(string key, string _val)
	{
		PlayerPrefs.SetString(key, _val);
	}

	public static void WritePlayerPrefebsInt(string key, int _val)
	{
		PlayerPrefs.SetInt(key, _val);
	}

	public static string ReadPlayerPrefebsString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static int ReadPlayerPrefebsInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>
	/// Any hero type other than SONGOKU gets the "_VGT" suffix.
	/// </summary>
	public static string getVal()
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			return "_SGK";
		}
		return "_VGT";
	}

	public static Player getPlayer()
	{
		Player player = new Player();
		// Stored SSJ index is zero-based while player names are one-based, e.g. index 2 for Vegeta
		// gives "SSJ3_VGT"; the highest form, 20, keeps its own entry.
		player.name = "SSJ" + Mathf.Min(getCurrentSSJ() + 1, 20) + getVal();
		player.init();
		return player;
	}

	public static Player getPlayerWithName(string _name)
	{
		Player player = new Player();
		player.name = _name;
		player.init();
		return player;
	}

	public static SkillHero getSkill(string _name)
	{
		SkillHero skillHero = new SkillHero();
		skillHero.name = _name;
		skillHero.init();
		return skillHero;
	}

	/// <summary>
	/// Builds and initialises a full SkillHero only to read its upgrade level.
	/// </summary>
	public static int getLevelSkill(string _name)
	{
		return getSkill(_name).levelUpgrade;
	}

	public static float getPercentBall()
	{
		return numPearlStar / 7f;
	}

	/// <summary>
	/// Float division, so a zero percentEnd gives Infinity or NaN instead of throwing.
	/// </summary>
	public static float getPercent(float percentStart, float percentEnd)
	{
		return percentStart / percentEnd;
	}

	/// <summary>
	/// A negative _num lowers GOLD and COLLECT_GOLD but adds nothing to the daily counters:
	/// addGold(-500) leaves the DAY_COLLECT keys unchanged because addGoldMission_DAY clamps the
	/// amount to 0.
	/// </summary>
	public static void addGold(int _num)
	{
		WritePlayerPrefebsInt("GOLD", PlayerPrefs.GetInt("GOLD") + _num);
		addGoldMission(_num);
		addGoldMission_DAY(_num);
	}

	/// <summary>
	/// Overwrites GOLD with _num instead of adding to it, and updates no mission counter.
	/// </summary>
	public static void addGoldRestore(int _num)
	{
		WritePlayerPrefebsInt("GOLD", _num);
	}

	public static void addGoldMission(int _num)
	{
		WritePlayerPrefebsInt("COLLECT_GOLD", ReadPlayerPrefebsInt("COLLECT_GOLD") + _num);
	}

	public static void addGoldMission_DAY(int _num)
	{
		if (_num < 0)
		{
			_num = 0;
		}
		WritePlayerPrefebsInt("DAY_COLLECT_1000_GOLD", ReadPlayerPrefebsInt("DAY_COLLECT_1000_GOLD") + _num);
		WritePlayerPrefebsInt("DAY_COLLECT_10000_GOLD", ReadPlayerPrefebsInt("DAY_COLLECT_10000_GOLD") + _num);
		WritePlayerPrefebsInt("DAY_COLLECT_5000_GOLD", ReadPlayerPrefebsInt("DAY_COLLECT_5000_GOLD") + _num);
	}

	public static void addNewGame(int _num)
	{
		WritePlayerPrefebsInt("NUM_NEWGAME", ReadPlayerPrefebsInt("NUM_NEWGAME") + _num);
	}

	public static void addRate(int _num)
	{
		WritePlayerPrefebsInt("NUM_RATE", ReadPlayerPrefebsInt("NUM_RATE") + _num);
	}

	public static void addNumDoneRate(int _num)
	{
		WritePlayerPrefebsInt("NUM_DONE_RATE", ReadPlayerPrefebsInt("NUM_DONE_RATE") + _num);
	}

	public static void addSpinLucky(int _num)
	{
		WritePlayerPrefebsInt("ROTATE_LUCKY_WHEEL", ReadPlayerPrefebsInt("ROTATE_LUCKY_WHEEL") + _num);
		WritePlayerPrefebsInt("DAY_SPIN_10", ReadPlayerPrefebsInt("DAY_SPIN_10") + _num);
		WritePlayerPrefebsInt("DAY_SPIN_15", ReadPlayerPrefebsInt("DAY_SPIN_15") + _num);
	}

	public static void addWatchVideo(int _num)
	{
		WritePlayerPrefebsInt("WATCHVIDEO", ReadPlayerPrefebsInt("WATCHVIDEO") + _num);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_10", ReadPlayerPrefebsInt("DAY_WATCH_VIDEO_10") + _num);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_15", ReadPlayerPrefebsInt("DAY_WATCH_VIDEO_15") + _num);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_20", ReadPlayerPrefebsInt("DAY_WATCH_VIDEO_20") + _num);
	}

	/// <summary>
	/// When both the new-game and rate dialogs are flagged, the new-game one is deferred:
	/// WAIT_DIALOG is persisted as "TRUE", both flags are cleared, and notCallCheckWaitDialog
	/// blocks checkShowWaitDialog while it stays true.
	/// </summary>
	public static void checkWaitDialog()
	{
		if (isShowNewGameDialog && isShowRateDialog)
		{
			notCallCheckWaitDialog = true;
			WritePlayerPrefebsString("WAIT_DIALOG", "TRUE");
			isShowNewGameDialog = false;
			isShowRateDialog = false;
		}
	}

	/// <summary>
	/// Shows the deferred dialog at most once per stored "TRUE", writing "FALSE" right after.
	/// </summary>
	public static void checkShowWaitDialog()
	{
		if (ReadPlayerPrefebsString("WAIT_DIALOG").Equals("TRUE") && !notCallCheckWaitDialog)
		{
			DialogController.ins.showDialogNewGame();
			WritePlayerPrefebsString("WAIT_DIALOG", "FALSE");
		}
	}

	public static void addCompleteTask(int _num)
	{
		WritePlayerPrefebsInt("COMPLETE_TASK_DAILY", ReadPlayerPrefebsInt("COMPLETE_TASK_DAILY") + _num);
	}

	/// <summary>
	/// True whenever NUM_NEWGAME is a multiple of 5, including 0: counts 0, 5 and 10 return true, 7
	/// returns false.
	/// </summary>
	public static bool isShowNewGame()
	{
		if (ReadPlayerPrefebsInt("NUM_NEWGAME") % 5 == 0)
		{
			return true;
		}
		return false;
	}

	public static void checkShowNewGame()
	{
		if (isShowNewGame())
		{
			DialogController.ins.showDialogNewGame();
		}
	}

	public static int getGold()
	{
		return PlayerPrefs.GetInt("GOLD");
	}

	public static int getPeaceGreen()
	{
		return PlayerPrefs.GetInt("PEACE_GREEN");
	}

	public static int getArmor()
	{
		return PlayerPrefs.GetInt("ARMOR");
	}

	/// <summary>
	/// These inventory counters have no lower bound here; a negative _num can take them below zero.
	/// </summary>
	public static void addPeaceGreen(int _num)
	{
		WritePlayerPrefebsInt("PEACE_GREEN", PlayerPrefs.GetInt("PEACE_GREEN") + _num);
	}

	public static void addArmor(int _num)
	{
		WritePlayerPrefebsInt("ARMOR", PlayerPrefs.GetInt("ARMOR") + _num);
	}

	public static void addUseArmor(int _num)
	{
		WritePlayerPrefebsInt("DAY_USE_ARMOR_5", PlayerPrefs.GetInt("DAY_USE_ARMOR_5") + _num);
	}

	public static void addPeaceBlue(int _num)
	{
		WritePlayerPrefebsInt("PEACE_BLUE", PlayerPrefs.GetInt("PEACE_BLUE") + _num);
	}

	public static void addPeaceRed(int _num)
	{
		WritePlayerPrefebsInt("PEACE_RED", PlayerPrefs.GetInt("PEACE_RED") + _num);
	}

	/// <summary>
	/// One win advances the lifetime total and two mission counters in the same call.
	/// </summary>
	public static void addWin(int _num)
	{
		WritePlayerPrefebsInt("WIN", PlayerPrefs.GetInt("WIN") + _num);
		WritePlayerPrefebsInt("WIN_10_MATCH", PlayerPrefs.GetInt("WIN_10_MATCH") + _num);
		WritePlayerPrefebsInt("DAY_WIN_15", PlayerPrefs.GetInt("DAY_WIN_15") + _num);
	}

	public static void addLose(int _num)
	{
		WritePlayerPrefebsInt("LOSE", ReadPlayerPrefebsInt("LOSE") + _num);
	}

	public static void addArchivement(int _num)
	{
		WritePlayerPrefebsInt("ARCHIVEMENT", ReadPlayerPrefebsInt("ARCHIVEMENT") + _num);
	}

	public static void addKill(int _num)
	{
		WritePlayerPrefebsInt("KILL", ReadPlayerPrefebsInt("KILL") + _num);
	}

	/// <summary>
	/// One played match advances the lifetime total and three mission counters together.
	/// </summary>
	public static void addPlayMatch(int _num)
	{
		WritePlayerPrefebsInt("PLAY_MATCH", ReadPlayerPrefebsInt("PLAY_MATCH") + _num);
		WritePlayerPrefebsInt("PLAY_10_MATCH", ReadPlayerPrefebsInt("PLAY_10_MATCH") + _num);
		WritePlayerPrefebsInt("DAY_PLAY_15_MATCH", ReadPlayerPrefebsInt("DAY_PLAY_15_MATCH") + _num);
		WritePlayerPrefebsInt("DAY_PLAY_15", ReadPlayerPrefebsInt("DAY_PLAY_15") + _num);
	}

	public static void addUsePeaceGreen(int _num)
	{
		WritePlayerPrefebsInt("USE_PEA_GREEN", ReadPlayerPrefebsInt("USE_PEA_GREEN") + _num);
		WritePlayerPrefebsInt("USE_5_PEACE_GREEN", ReadPlayerPrefebsInt("USE_5_PEACE_GREEN") + _num);
	}

	/// <summary>
	/// Each hero keeps its own zero-based form index; a missing key reads as 0.
	/// </summary>
	public static int getCurrentSSJ()
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			return ReadPlayerPrefebsInt("NUMBER_SSJ_SONGOKU");
		}
		return ReadPlayerPrefebsInt("NUMBER_SSJ_VEGETA");
	}

	/// <summary>
	/// The path uses the zero-based index directly, e.g. index 2 loads "SSJ_" + hero type + "/SSJ2"
	/// while getPlayer names that form SSJ3; Resources.Load returns null when no sprite exists at
	/// the path.
	/// </summary>
	public static Sprite getImgHero()
	{
		return Resources.Load<Sprite>("SSJ_" + getTypeHero() + "/SSJ" + getCurrentSSJ());
	}

	/// <summary>
	/// Per-hero progress: any hero type that is not SONGOKU reads and writes the VEGETA keys, here
	/// and in the three methods below.
	/// </summary>
	public static int getLevelPlayNormal()
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			return ReadPlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL");
		}
		return ReadPlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL");
	}

	public static int getLevelPlayAdvance()
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			return ReadPlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE");
		}
		return ReadPlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE");
	}

	public static void setLevelPlayNormal(int lv)
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL", lv);
		}
		else
		{
			WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL", lv);
		}
	}

	public static void setLevelPlayAdvance(int lv)
	{
		if (getTypeHero().Equals(DEFINE.SONGOKU))
		{
			WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE", lv);
		}
		else
		{
			WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE", lv);
		}
	}

	/// <summary>
	/// Adds to the same ARCHIVEMENT counter as addArchivement.
	/// </summary>
	public static void addTaskComplete(int num)
	{
		WritePlayerPrefebsInt("ARCHIVEMENT", ReadPlayerPrefebsInt("ARCHIVEMENT") + num);
	}

	/// <summary>
	/// Maps numSSJ to 0–4 through fixed sets checked in order; 9 returns 2, and any value not
	/// listed, such as 2 or 6, falls through to 4.
	/// </summary>
	public static int returnChildEnd()
	{
		if (numSSJ == 0 || numSSJ == 18 || numSSJ == 19)
		{
			return 0;
		}
		if (numSSJ == 1 || numSSJ == 12 || numSSJ == 16)
		{
			return 1;
		}
		if (numSSJ == 3 || numSSJ == 9 || numSSJ == 20)
		{
			return 2;
		}
		if (numSSJ == 4 || numSSJ == 5 || numSSJ == 10 || numSSJ == 11 || numSSJ == 17)
		{
			return 3;
		}
		return 4;
	}

	/// <summary>
	/// checkWaitDialog acts only if both static dialog flags are already set at this point; when it
	/// does, checkShowWaitDialog then sees notCallCheckWaitDialog and shows nothing.
	/// </summary>
	public static void testDialog()
	{
		DialogController.ins.showDialogNewGame();
		DialogController.ins.showDialogRate();
		checkWaitDialog();
		checkShowWaitDialog();
		Debug.Log("testtttttttttttttttt____________");
	}
}
