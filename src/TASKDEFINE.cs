/*
 * Defines string ids for achievements and daily tasks and builds the GameArchie lists wrapped in
 * an Archie. getListArchie builds the same 42 fixed entries on every call. getListArchie_Daily
 * picks one of four sets of four entries from an int saved under the key NUM_MISSIONDAILY. Each
 * entry comes from a private static factory that pairs an id constant with the count it is given
 * and with a gold label and amount fixed in that factory.
 */
using System.Collections.Generic;
/// <summary>
/// Only the Collect_SSJ factories read the private SSJ ids; other code can use the public ids as
/// TASKDEFINE.NAME. Because they are const, their values are copied into any code compiled against
/// them, so changing one means rebuilding that code too.
/// </summary>
public class TASKDEFINE
{
    //id coin
    private const string SSJ1 = "COLLECT_SSJ1";
    private const string SSJ2 = "COLLECT_SSJ2";
    private const string SSJ3 = "COLLECT_SSJ3";
    private const string SSJ4 = "COLLECT_SSJ4";
    private const string SSJ5 = "COLLECT_SSJ5";
    private const string SSJ6 = "COLLECT_SSJ6";
    private const string SSJ7 = "COLLECT_SSJ7";
    private const string SSJ8 = "COLLECT_SSJ8";
    private const string SSJ9 = "COLLECT_SSJ9";
    private const string SSJ10 = "COLLECT_SSJ10";
    private const string SSJ11 = "COLLECT_SSJ11";
    private const string SSJ12 = "COLLECT_SSJ12";
    private const string SSJ13 = "COLLECT_SSJ13";
    private const string SSJ14 = "COLLECT_SSJ14";
    private const string SSJ15 = "COLLECT_SSJ15";
    private const string SSJ16 = "COLLECT_SSJ16";
    private const string SSJ17 = "COLLECT_SSJ17";
    private const string SSJ18 = "COLLECT_SSJ18";
    private const string SSJ19 = "COLLECT_SSJ19";
    private const string SSJ20 = "COLLECT_SSJ20";

    //id play
    public const string PLAY_MATCH = "PLAY_MATCH";
    public const string KILL_BOSS = "KILL_BOSS";
    public const string COLLECT_GOLD = "COLLECT_GOLD";
    public const string USE_PEA_GREEN = "USE_PEA_GREEN";
    public const string WIN = "WIN";
    public const string LOSE = "LOSE";
    public const string KILL = "KILL";

    //id upgrade
    public const string UPGRADE_KILLMAX_1 = "UPGRADE_KILLMAX_1";
    public const string UPGRADE_KILLMAX_2 = "UPGRADE_KILLMAX_2";
    public const string UPGRADE_KILLMAX_3 = "UPGRADE_KILLMAX_3";
    public const string UPGRADE_KILLMAX_4 = "UPGRADE_KILLMAX_4";
    public const string UPGRADE_KILLMAX_5 = "UPGRADE_KILLMAX_5";

    /// <summary>
    /// Both lucky-wheel entries carry this same id and differ only in count and reward, so the id
    /// alone does not tell the two apart.
    /// </summary>
    public const string ROTATE_LUCKY_WHEEL = "ROTATE_LUCKY_WHEEL";
    public const string WATCH_VIDEO = "WATCH_VIDEO";
    /// <summary>
    /// The WatchVideo factories use WATCHVIDEO, which differs from WATCH_VIDEO by the underscore,
    /// so the two are separate ids and those entries carry only this one.
    /// </summary>
    public const string WATCHVIDEO = "WATCHVIDEO";
    public const string COMPLETE_TASK_DAILY = "COMPLETE_TASK_DAILY";

    /// <summary>
    /// Each gameplay gold id backs a single entry built with count 1; the 1000, 2000 or 3000 in the
    /// entry text is written into the factory, not taken from the count.
    /// </summary>
    public const string COLLECT_1000_GOLD_IN_GAMEPLAY = "COLLECT_1000_GOLD_IN_GAMEPLAY";
    public const string COLLECT_2000_GOLD_IN_GAMEPLAY = "COLLECT_2000_GOLD_IN_GAMEPLAY";
    public const string COLLECT_3000_GOLD_IN_GAMEPLAY = "COLLECT_3000_GOLD_IN_GAMEPLAY";

    //day
    public const string DAY_COLLECT_1000_GOLD = "DAY_COLLECT_1000_GOLD";
    /// <summary>
    /// These are the daily ids; each daily factory has its own id, and DAY_WIN_15 is the only one
    /// that appears in two of the daily sets.
    /// </summary>
    public const string PLAY_10_MATCH = "PLAY_10_MATCH";
    public const string WIN_10_MATCH = "WIN_10_MATCH";
    public const string USE_5_PEACE_GREEN = "USE_5_PEACE_GREEN";
    public const string DAY_COLLECT_5000_GOLD = "DAY_COLLECT_5000_GOLD";
    public const string DAY_PLAY_15_MATCH = "DAY_PLAY_15_MATCH";
    public const string DAY_SPIN_10 = "DAY_SPIN_10";
    public const string DAY_WATCH_VIDEO_10 = "DAY_WATCH_VIDEO_10";
    public const string DAY_COLLECT_10000_GOLD = "DAY_COLLECT_10000_GOLD";
    public const string DAY_WIN_15 = "DAY_WIN_15";
    public const string DAY_USE_ARMOR_5 = "DAY_USE_ARMOR_5";
    public const string DAY_WATCH_VIDEO_15 = "DAY_WATCH_VIDEO_15";
    public const string DAY_PLAY_15 = "DAY_PLAY_15";
    public const string DAY_SPIN_15 = "DAY_SPIN_15";
    public const string DAY_WATCH_VIDEO_20 = "DAY_WATCH_VIDEO_20";

    /// <summary>
    /// Returns an Archie over the daily set chosen by the saved NUM_MISSIONDAILY value, building a
    /// fresh list and fresh GameArchie objects on each call.
    /// </summary>
    public static Archie getListArchie_Daily()
    {
        List<GameArchie> l = new List<GameArchie>();
        int numberMissionDaily = GameSave.ReadPlayerPrefebsInt("NUM_MISSIONDAILY");
        // Only the values 1 to 4 have a case and there is no default, so with 0, 5 or any other
        // value nothing is added and the Archie wraps an empty list. Each case adds four entries,
        // and where an entry's text holds a number, the count passed matches it; for example, case
        // 1 passes 1000 to Day_Collect_1000_gold.
        switch (numberMissionDaily)
        {
            case 1:
                l.Add(Day_Collect_1000_gold(1000));
                l.Add(Day_play_10_match(10));
                l.Add(Day_win_10_match(10));
                l.Add(Day_use_5_peace(5));
                break;
            case 2:
                l.Add(Day_Collect_5000_gold(5000));
                l.Add(Day_play_15_match(15));
                l.Add(Day_Spin_10(10));
                l.Add(Day_Watch_10(10));
                break;
            case 3:
                l.Add(Day_Collect_10000_gold(10000));
                l.Add(Day_win_15_match(15));
                l.Add(Day_use_5_armor(5));
                l.Add(Day_Watch_15(15));
                break;
            // Set 4 reuses Day_win_15_match from set 3, so both sets hold an entry with the
            // DAY_WIN_15 id, a count of 15 and a reward of 500.
            case 4:
                l.Add(Day_Play_15(15));
                l.Add(Day_win_15_match(15));
                l.Add(Day_Spin_15(15));
                l.Add(Day_Watch_20(20));
                break;
        }
        return new Archie(l);

    }

    /// <summary>
    /// Returns an Archie over the 42 long-term entries in a fixed order: 20 SSJ collections, then
    /// play, kill, pea green, upgrade, spin, video, daily-task and gameplay-gold entries.
    /// </summary>
    public static Archie getListArchie()
    {
        List<GameArchie> l = new List<GameArchie>();



        // Each SSJ entry takes a count of 1 and rewards 100 times its number, so SSJ1 gives 100
        // and SSJ20 gives 2000.
        l.Add(Collect_SSJ1(1));
        l.Add(Collect_SSJ2(1));
        l.Add(Collect_SSJ3(1));
        l.Add(Collect_SSJ4(1));
        l.Add(Collect_SSJ5(1));
        l.Add(Collect_SSJ6(1));
        l.Add(Collect_SSJ7(1));
        l.Add(Collect_SSJ8(1));
        l.Add(Collect_SSJ9(1));
        l.Add(Collect_SSJ10(1));
        l.Add(Collect_SSJ11(1));
        l.Add(Collect_SSJ12(1));
        l.Add(Collect_SSJ13(1));
        l.Add(Collect_SSJ14(1));
        l.Add(Collect_SSJ15(1));
        l.Add(Collect_SSJ16(1));
        l.Add(Collect_SSJ17(1));
        l.Add(Collect_SSJ18(1));
        l.Add(Collect_SSJ19(1));
        l.Add(Collect_SSJ20(1));

        // From here, several entries share one id and differ only in count. PLAY_MATCH, KILL,
        // USE_PEA_GREEN and ROTATE_LUCKY_WHEEL each appear twice, and WATCHVIDEO and
        // COMPLETE_TASK_DAILY three times, so the id alone does not pick out one entry.
        l.Add(Play_Match_100(100));
        l.Add(Play_Match_500(500));

        l.Add(Kill_Boss_100(100));
        l.Add(Kill_Boss_500(500));

        l.Add(Use_Pea_Green_100(100));
        l.Add(Use_Pea_Green_500(500));

        // Each upgrade entry takes a count of 1, and rewards rise by 5000 per skill, from 10000
        // for skill 1 to 30000 for skill 5.
        l.Add(Upgrade_Skill_Max_1(1));
        l.Add(Upgrade_Skill_Max_2(1));
        l.Add(Upgrade_Skill_Max_3(1));
        l.Add(Upgrade_Skill_Max_4(1));
        l.Add(Upgrade_Skill_Max_5(1));

        l.Add(Spin_LuckyWheel_100(100));
        l.Add(Spin_LuckyWheel_500(500));

        // The video entries are added as 100, 200 and then 50, so they are not sorted by count;
        // the 50-video entry sits at index 35 of the list.
        l.Add(WatchVideo_100(100));
        l.Add(WatchVideo_200(200));
        l.Add(WatchVideo_50(50));
        l.Add(Complete_TaskDaily_10(10));
        l.Add(Complete_TaskDaily_50(50));
        l.Add(Complete_TaskDaily_100(100));

        l.Add(Collect_1000_gameplay(1));
        l.Add(Collect_2000_gameplay(1));
        l.Add(Collect_3000_gameplay(1));
     

        return new Archie(l);
    }



    /// <summary>
    /// The Collect_SSJ factories differ only in id, text and reward. The count goes through
    /// unchanged as the fourth argument, and the fifth and sixth arguments give the same gold
    /// amount as a label and as a number, e.g. "100_GOLD" and 100 here.
    /// </summary>
    static GameArchie Collect_SSJ1(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ1", SSJ1, number, "100_GOLD", 100);
    }
    static GameArchie Collect_SSJ2(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ2", SSJ2, number, "200_GOLD", 200);
    }
    static GameArchie Collect_SSJ3(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ3", SSJ3, number, "300_GOLD", 300);
    }
    static GameArchie Collect_SSJ4(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ4", SSJ4, number, "400_GOLD", 400);
    }
    static GameArchie Collect_SSJ5(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ5", SSJ5, number, "500_GOLD", 500);
    }
    static GameArchie Collect_SSJ6(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ6", SSJ6, number, "600_GOLD", 600);
    }
    static GameArchie Collect_SSJ7(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ7", SSJ7, number, "700_GOLD", 700);
    }
    static GameArchie Collect_SSJ8(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ8", SSJ8, number, "800_GOLD", 800);
    }
    static GameArchie Collect_SSJ9(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ9", SSJ9, number, "900_GOLD", 900);
    }
    static GameArchie Collect_SSJ10(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ10", SSJ10, number, "1000_GOLD", 1000);
    }
    static GameArchie Collect_SSJ11(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ11", SSJ11, number, "1100_GOLD", 1100);
    }
    static GameArchie Collect_SSJ12(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ12", SSJ12, number, "1200_GOLD", 1200);
    }
    static GameArchie Collect_SSJ13(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ13", SSJ13, number, "1300_GOLD", 1300);
    }
    static GameArchie Collect_SSJ14(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ14", SSJ14, number, "1400_GOLD", 1400);
    }
    static GameArchie Collect_SSJ15(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ15", SSJ15, number, "1500_GOLD", 1500);
    }
    static GameArchie Collect_SSJ16(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ16", SSJ16, number, "1600_GOLD", 1600);
    }
    static GameArchie Collect_SSJ17(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ17", SSJ17, number, "1700_GOLD", 1700);
    }
    static GameArchie Collect_SSJ18(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ18", SSJ18, number, "1800_GOLD", 1800);
    }
    static GameArchie Collect_SSJ19(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ19", SSJ19, number, "1900_GOLD", 1900);
    }
    static GameArchie Collect_SSJ20(int number)
    {
        return new GameArchie("COLLECT", "Collect SSJ20", SSJ20, number, "2000_GOLD", 2000);
    }

    /// <summary>
    /// The count sets the target and also appears in the text, while the reward is fixed per
    /// factory. Play_Match_100(100) gives "Play match 100" with 1000 gold, but a call with 50 would
    /// give "Play match 50" and still 1000.
    /// </summary>
    static GameArchie Play_Match_100(int number)
    {
        return new GameArchie("PLAY", "Play match " + number, PLAY_MATCH, number, "1000_GOLD", 1000);
    }
    static GameArchie Play_Match_500(int number)
    {
        return new GameArchie("PLAY", "Play match " + number, PLAY_MATCH, number, "5000_GOLD", 5000);
    }

    /// <summary>
    /// Both kill entries use the KILL id and the text "Kill Enemy " plus the count, so
    /// Kill_Boss_500(500) yields "Kill Enemy 500", worth 5000.
    /// </summary>
    static GameArchie Kill_Boss_100(int number)
    {
        return new GameArchie("KILL", "Kill Enemy " + number, KILL, number, "1000_GOLD", 1000);
    }
    static GameArchie Kill_Boss_500(int number)
    {
        return new GameArchie("KILL", "Kill Enemy " + number, KILL, number, "5000_GOLD", 5000);
    }

    static GameArchie Use_Pea_Green_100(int number)
    {
        return new GameArchie("USE", "Use pea green " + number, USE_PEA_GREEN, number, "1000_GOLD", 1000);
    }
    static GameArchie Use_Pea_Green_500(int number)
    {
        return new GameArchie("USE", "Use pea green " + number, USE_PEA_GREEN, number, "5000_GOLD", 5000);
    }

    /// <summary>
    /// The text carries no count, so an upgrade entry reads the same whatever number is passed;
    /// getListArchie always passes 1.
    /// </summary>
    static GameArchie Upgrade_Skill_Max_1(int number)
    {
        return new GameArchie("UPGRADE", "Upgrade Skill 1 Max Level ", UPGRADE_KILLMAX_1, number, "10000_GOLD", 10000);
    }
    static GameArchie Upgrade_Skill_Max_2(int number)
    {
        return new GameArchie("UPGRADE", "Upgrade Skill 2 Max Level ", UPGRADE_KILLMAX_2, number, "15000_GOLD", 15000);
    }
    static GameArchie Upgrade_Skill_Max_3(int number)
    {
        return new GameArchie("UPGRADE", "Upgrade Skill 3 Max Level ", UPGRADE_KILLMAX_3, number, "20000_GOLD", 20000);
    }
    static GameArchie Upgrade_Skill_Max_4(int number)
    {
        return new GameArchie("UPGRADE", "Upgrade Skill 4 Max Level ", UPGRADE_KILLMAX_4, number, "25000_GOLD", 25000);
    }
    static GameArchie Upgrade_Skill_Max_5(int number)
    {
        return new GameArchie("UPGRADE", "Upgrade Skill 5 Max Level ", UPGRADE_KILLMAX_5, number, "30000_GOLD", 30000);
    }

    /// <summary>
    /// The text has two spaces before the count, so Spin_LuckyWheel_500(500) gives "Spin Lucky
    /// Wheel  500" with a reward of 100000.
    /// </summary>
    static GameArchie Spin_LuckyWheel_100(int number)
    {
        return new GameArchie("SPIN", "Spin Lucky Wheel  " + number, ROTATE_LUCKY_WHEEL, number, "30000_GOLD", 30000);
    }
    static GameArchie Spin_LuckyWheel_500(int number)
    {
        return new GameArchie("SPIN", "Spin Lucky Wheel  " + number, ROTATE_LUCKY_WHEEL, number, "100000_GOLD", 100000);
    }

    /// <summary>
    /// WatchVideo_50(50) yields "Watch Video  50" for 5000; the 100 and 200 factories give 7000 and
    /// 10000 under the same WATCHVIDEO id.
    /// </summary>
    static GameArchie WatchVideo_50(int number)
    {
        return new GameArchie("WATCH", "Watch Video  " + number, WATCHVIDEO, number, "5000_GOLD", 5000);
    }
    static GameArchie WatchVideo_100(int number)
    {
        return new GameArchie("WATCH", "Watch Video  " + number, WATCHVIDEO, number, "7000_GOLD", 7000);
    }
    static GameArchie WatchVideo_200(int number)
    {
        return new GameArchie("WATCH", "Watch Video  " + number, WATCHVIDEO, number, "10000_GOLD", 10000);
    }
    /// <summary>
    /// Counts of 10, 50 and 100 completed daily tasks give 1000, 10000 and 15000, all under the
    /// COMPLETE_TASK_DAILY id.
    /// </summary>
    static GameArchie Complete_TaskDaily_10(int number)
    {
        return new GameArchie("COMPLETE", "Complete Task Daily " + number, COMPLETE_TASK_DAILY, number, "1000_GOLD", 1000);
    }
    static GameArchie Complete_TaskDaily_50(int number)
    {
        return new GameArchie("COMPLETE", "Complete Task Daily " + number, COMPLETE_TASK_DAILY, number, "10000_GOLD", 10000);
    }
    static GameArchie Complete_TaskDaily_100(int number)
    {
        return new GameArchie("COMPLETE", "Complete Task Daily " + number, COMPLETE_TASK_DAILY, number, "15000_GOLD", 15000);
    }


    /// <summary>
    /// The 1000 in the text is a literal, so the text stays "Collect 1000 gold in gameplay"
    /// whatever count is passed; getListArchie passes 1, and the reward is 500.
    /// </summary>
    static GameArchie Collect_1000_gameplay(int number)
    {
        return new GameArchie("COMPLETE", "Collect " + 1000 + " gold in gameplay", COLLECT_1000_GOLD_IN_GAMEPLAY, number, "500_GOLD", 500);
    }
    static GameArchie Collect_2000_gameplay(int number)
    {
        return new GameArchie("COMPLETE", "Collect " + 2000 + " gold in gameplay", COLLECT_2000_GOLD_IN_GAMEPLAY, number, "1000_GOLD", 1000);
    }
    static GameArchie Collect_3000_gameplay(int number)
    {
        return new GameArchie("COMPLETE", "Collect " + 3000 + " gold in gameplay", COLLECT_3000_GOLD_IN_GAMEPLAY, number, "2000_GOLD", 2000);
    }








    /// <summary>
    /// Daily factories use the same argument order; here set 1's count of 1000 becomes the target,
    /// while the text is fixed and the reward is 200.
    /// </summary>
    static GameArchie Day_Collect_1000_gold(int number)
    {
        return new GameArchie("COLLECT", "Collect 1000 Gold", DAY_COLLECT_1000_GOLD, number, "200_GOLD", 200);
    }
    static GameArchie Day_play_10_match(int number)
    {
        return new GameArchie("COLLECT", "Play 10 match", PLAY_10_MATCH, number, "200_GOLD", 200);
    }
    static GameArchie Day_win_10_match(int number)
    {
        return new GameArchie("COLLECT", "Win 10 match", WIN_10_MATCH, number, "500_GOLD", 500);
    }
    static GameArchie Day_use_5_peace(int number)
    {
        return new GameArchie("COLLECT", "Use 5 peace green", USE_5_PEACE_GREEN, number, "1000_GOLD", 1000);
    }

    static GameArchie Day_Collect_5000_gold(int number)
    {
        return new GameArchie("COLLECT", "Collect 5000 Gold", DAY_COLLECT_5000_GOLD, number, "500_GOLD", 500);
    }
    static GameArchie Day_play_15_match(int number)
    {
        return new GameArchie("COLLECT", "Play 15 match", DAY_PLAY_15_MATCH, number, "300_GOLD", 300);
    }
    /// <summary>
    /// The spin text has no count, so Day_Spin_10 and Day_Spin_15 show the same text and are told
    /// apart only by their ids.
    /// </summary>
    static GameArchie Day_Spin_10(int number)
    {
        return new GameArchie("SPIN", "Spin Lucky Wheel ", DAY_SPIN_10, number, "500_GOLD", 500);
    }
    static GameArchie Day_Watch_10(int number)
    {
        return new GameArchie("WATCH", "Watch Video 10 ", DAY_WATCH_VIDEO_10, number, "500_GOLD", 500);
    }

    static GameArchie Day_Collect_10000_gold(int number)
    {
        return new GameArchie("COLLECT", "Collect 10000 Gold", DAY_COLLECT_10000_GOLD, number, "500_GOLD", 500);
    }
    static GameArchie Day_win_15_match(int number)
    {
        return new GameArchie("COLLECT", "Win 15 match", DAY_WIN_15, number, "500_GOLD", 500);
    }
    static GameArchie Day_use_5_armor(int number)
    {
        return new GameArchie("USE", "Use 5 armor", DAY_USE_ARMOR_5, number, "500_GOLD", 500);
    }
    static GameArchie Day_Watch_15(int number)
    {
        return new GameArchie("WATCH", "Watch Video 15 ", DAY_WATCH_VIDEO_15, number, "700_GOLD", 500);
    }

    static GameArchie Day_Play_15(int number)
    {
        return new GameArchie("PLAY", "Play 15 match ", DAY_PLAY_15, number, "700_GOLD", 500);
    }
    static GameArchie Day_Spin_15(int number)
    {
        return new GameArchie("SPIN", "Spin Lucky Wheel ", DAY_SPIN_15, number, "700_GOLD", 700);
    }
    static GameArchie Day_Watch_20(int number)
    {
        return new GameArchie("WATCH", "Watch Video 20 ", DAY_WATCH_VIDEO_20, number, "700_GOLD", 1000);
    }

}
