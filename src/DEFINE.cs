/*
 * Holds shared game constants: hero names, level caps, gold and experience costs, and a long set
 * of string keys under which progress, settings, tutorials and rewards are stored. The keys feed
 * PlayerPrefs reads and writes, either directly as in getNumCurrentSSJ or through GameSave
 * helpers. Saved data is looked up by these exact strings, so changing a key's value leaves
 * anything stored under the old string unread.
 */
using UnityEngine;

public class DEFINE {

	/// <summary>
	/// These rate values and the fields through LEVELMAX2 are static but neither const nor
	/// readonly, so any code can reassign them at runtime and every later reader sees the new
	/// value.
	/// </summary>
	public static int FIRST_RATE = 3;
	public static int SECOND_RATE = 2;

	/// <summary>
	/// Because these hero names are not const, they cannot serve as switch case labels; compare
	/// against them with equality checks instead.
	/// </summary>
	public static string SONGOKU = "SONGOKU";
	public static string VEGETA = "VEGETA";

	public static int LEVELMAX = 40;
	public static int LEVELMAX2 = 36;

	//PREF
	public const string SHOW_UNLOCK_VEGETA = "SHOW_UNLOCK_VEGETA";
	/// <summary>
	/// Level-progress keys form a grid of hero by mode: GOKU and VEGETA, each with NORMAL and
	/// ADVANCE.
	/// </summary>
	public const string GOKU_LEVEL_PLAY_NORMAL = "GOKU_LEVEL_PLAY_NORMAL";
	public const string GOKU_LEVEL_PLAY_ADVANCE = "GOKU_LEVEL_PLAY_ADVANCE";

	public const string VEGETA_LEVEL_PLAY_NORMAL = "VEGETA_LEVEL_PLAY_NORMAL";
	public const string VEGETA_LEVEL_PLAY_ADVANCE = "VEGETA_LEVEL_PLAY_ADVANCE";


	public const string APPEAR_TUT_UPGRADE_HERO_1 = "APPEAR_TUT_UPGRADE_HERO_1";
	public const string APPEAR_TUT_UPGRADE_HERO_2 = "APPEAR_TUT_UPGRADE_HERO_2";
	public const string TYPEHERO ="TYPEHERO";
	public const string WAIT_DIALOG = "WAIT_DIALOG";
	public const string LEVEL_1_PASS_FIRST = "LEVEL_1_PASS_FIRST"; //unlock vegeta
	public const string CLICK_RATE = "CLICK_RATE";
	public const string NUM_MAP = "NUM_MAP";//so luong map choi vao o man choi
	public const string NUM_PLAY = "NUM_PLAY";//so luong play choi playgame
	public const string NUM_MISSIONDAILY = "NUM_MISSIONDAILY";
	public const string ISNEWMISSION = "ISNEWMISSION";
	public const string NAMEPLAYER = "NAMEPLAYER";
	//TUTORIALL		Done
	public const string DONE_TUT_UPGRADESKILL = "DONE_TUT_UPGRADESKILL";
	public const string DONE_TUT_SETNAME = "DONE_TUT_SETNAME";

	public const string LV_SELECT_MAXLV = "LV_SELECT_MAXLV";
	public const string NAME_MAP = "NAME_MAP";
	public const string MAX_LEVEL = "MAX_LEVEL";
	public const string DONE_TUT_PLAY = "DONE_TUT_PLAY";
	public const string DONE_TUT_SSJ = "DONE_TUT_SSJ";
	public const string DONE_TUT_KAIOKEN = "DONE_TUT_KAIOKEN";
	public const string DONE_TUT_DRAGON = "DONE_TUT_DRAGON";
	public const string DONE_TUT_HERO = "DONE_TUT_HERO";
	/// <summary>
	/// TutorialController writes "YES" under this key and under DONE_TUT_UPGRADESKILL, and shows
	/// the advance tutorial only while this key reads exactly "NO".
	/// </summary>
	public const string DONE_TUT_ADVANCE = "DONE_TUT_ADVANCE";

	public const string LV_SAVE = "LV_SAVE";


	public const string GOLD = "GOLD";
	public const string DIAMOND = "DIAMOND";
	public const string GAMEARCHIE = "GAMEARCHIE";
	public const string GAMEARCHIE_DAILY = "GAMEARCHIE_DAILY";
	public const string NUMBER_SSJ_SONGOKU="NUMBER_SSJ_SONGOKU";
	public const string NUMBER_SSJ_VEGETA="NUMBER_SSJ_VEGETA";
	public const string ISFIRST="ISFIRST";
	public const string ARMOR = "ARMOR";

	public const string PEACE_GREEN="PEACE_GREEN";
	public const string PEACE_BLUE="PEACE_BLUE";
	public const string PEACE_RED="PEACE_RED";

	public const string CONTROL_MUSIC="CONTROL_MUSIC";
	public const string CONTROL_SOUND="CONTROL_SOUND";
	public const string CONTROL_VIBRATE="CONTROL_VIBRATE";

	public const string CHECKIN_DAYGIFT= "CHECKIN_DAYGIFT";
	public const string WATCH_VIDEO = "WATCH_VIDEO";
	public const string NAVIGATE_UI = "NAVIGATE_UI";
	public const string LIKE_PAGE = "LIKE_PAGE";
	public const string RATEUS ="RATEUS";
	public const string LEVEL_GAME ="LEVEL_GAME";
	public const string FIRSTPLAY = "FIRSTPLAY";

	public const string TIME_WATCHVIDEO = "TIME_WATCHVIDEO";

	//mis
	public const string ARCHIVEMENT= "ARCHIVEMENT";
	public const string EXP= "EXP";
	public const string DONE_DAILY = "DONE_DAILY";

	public const string SPIN = "SPIN";
	public const string FREECOIN_WATCHVIDEO = "FREECOIN_WATCHVIDEO";

	public static int getNumCurrentSSJ(){
		// Reads only the Songoku counter, regardless of hero; PlayerPrefs.GetInt returns 0 when
		// the key was never written.
		return PlayerPrefs.GetInt (DEFINE.NUMBER_SSJ_SONGOKU);
	}

	public const string GIFT_SPIN = "GIFT_SPIN";
	public const string IS_BACKUP_SUCCESS= "IS_BACKUP_SUCCESS";

	/// <summary>
	/// These costs are plain ints, not keys. TutorialController's gold check compares against a
	/// literal 500 rather than GOLD_USE_PEACE_GREEN, so changing this value does not move that
	/// threshold.
	/// </summary>
	public const int GOLD_USE_PEACE_GREEN = 500;
	public const int GOLD_UPGRADE_SKILL = 1000;
	public const int EXP_UPGRADE_SKILL = 500;

	public const string RESULT_ENDGAME = "RESULT_ENDGAME";

	public const string RESULTGAME = "RESULTGAME";
	public const string NUM_BUY_DOWN_LEVEL = "NUM_BUY_DOWN_LEVEL";
	public const string NUM_NEWGAME = "NUM_NEWGAME";
	public const string NUM_RATE = "NUM_RATE";
	public const string NUM_DONE_RATE = "NUM_DONE_RATE";
	public const string NOTDOWNLEVEL = "NOTDOWNLEVEL";
	public const string TIME_BUY_DOWN_LEVEL = "TIME_BUY_DOWN_LEVEL";

	public const string DEFINE_099USD = "DEFINE_099USD";

	public const string DAY_1 = "DAY_1";
	public const string DAY_2 = "DAY_2";
	public const string DAY_3 = "DAY_3";
	public const string DAY_4 = "DAY_4";
	public const string DAY_5 = "DAY_5";
	public const string DAY_6 = "DAY_6";
	public const string DAY_7 = "DAY_7";
}
