/*
 * Holds static achievement identifier strings grouped by category, plus a static counter for each
 * of five categories: cupcakes, perfects, grinds, jumps and lottery. GPGManager.CheckAchievements
 * reads these counters. For each category it finds the highest threshold the counter reaches and
 * passes that identifier, and every lower one in the same category, to
 * SaveManager.AchievmentNotification. The counters are shared process-wide state, and nothing
 * shown here saves or loads them.
 */
using UnityEngine;

public class Achievement
{
    //First Time achievement
    public static string _achFirstTime = "ACHIEVEMENT_ID_FIRST_TIME";

    //Level achievement
    public static string _achLevel1Complete = "ACHIEVEMENT_ID_LEVEL1_COMPLETE";

    //Cupcakes
    public static string _achFirstCupcake = "ACHIEVEMENT_ID_FIRST_CUPCAKE";
    public static string _ach100Cupcakes = "ACHIEVEMENT_ID_100_CUPCAKES";
    public static string _ach1000Cupcakes = "ACHIEVEMENT_ID_1000_CUPCAKES";
    public static string _ach5000Cupcakes = "ACHIEVEMENT_ID_5000_CUPCAKES";
    public static string _ach10000Cupcakes = "ACHIEVEMENT_ID_10000_CUPCAKES";
    /// <summary>
    /// Starts at 0. CheckAchievements compares it against 1, 100, 1000, 5000 and 10000; for
    /// example, a value of 1200 reports the first, 100 and 1000 cupcake identifiers.
    /// </summary>
    public static int _cupcakesCount = 0;

    //Perfects
    public static string _ach25Perfects = "ACHIEVEMENT_ID_25_PERFECTS";
    public static string _ach50Perfects = "ACHIEVEMENT_ID_50_PERFECTS";
    public static string _ach100Perfects = "ACHIEVEMENT_ID_100_PERFECTS";
    public static string _ach500Perfects = "ACHIEVEMENT_ID_500_PERFECTS";
    public static string _ach1000Perfects = "ACHIEVEMENT_ID_1000_PERFECTS";
    /// <summary>
    /// Thresholds are 25, 50, 100, 500 and 1000, so a count below 25 reports nothing in this
    /// category.
    /// </summary>
    public static int _perfectsCount = 0 ;

    //Grinds
    public static string _ach50Grinds = "ACHIEVEMENT_ID_50_GRINDS";
    public static string _ach500Grinds = "ACHIEVEMENT_ID_500_GRINDS";
    public static string _ach1000Grinds = "ACHIEVEMENT_ID_1000_GRINDS";
    public static string _ach5000Grinds = "ACHIEVEMENT_ID_5000_GRINDS";
    /// <summary>
    /// Thresholds are 50, 500, 1000 and 5000; there is no first-grind identifier, so counts 1 to 49
    /// report nothing.
    /// </summary>
    public static int _grindsCount = 0;

    //Jumps
    public static string _achFirstJump = "ACHIEVEMENT_ID_FIRST_JUMP";
    public static string _ach50Jumps = "ACHIEVEMENT_ID_50_JUMPS";
    public static string _ach500Jumps = "ACHIEVEMENT_ID_500_JUMPS";
    public static string _ach1000Jumps = "ACHIEVEMENT_ID_1000_JUMPS";
    public static string _ach5000Jumps = "ACHIEVEMENT_ID_5000_JUMPS";
    /// <summary>
    /// Thresholds are 1, 50, 500, 1000 and 5000.
    /// </summary>
    public static int _jumpCount = 0;

    //Characters Achievement
    public static string _achFirstTimeLola = "ACHIEVEMENT_ID_FIRST_TIME_LOLA";// FirstTime Lola
    public static string _achFirstTimeSherwood = "ACHIEVEMENT_ID_FIRST_TIME_SHERWOOD";// FirstTime Sherwood
    public static string _achChangeSkate = "ACHIEVEMENT_ID_CHANGE_SKATE";// Change skate
    public static string _achChangeHat = "ACHIEVEMENT_ID_CHANGE_HAT";// Change hat
    
    //Loterry
    public static string _achFirstTimeLottery = "ACHIEVEMENT_ID_FIRST_LOTTERY";
    public static string _ach10Lottery = "ACHIEVEMENT_ID_10_LOTTERY";
    public static string _ach25Lottery = "ACHIEVEMENT_ID_25_LOTTERY";
    public static string _ach50Lottery = "ACHIEVEMENT_ID_50_LOTTERY";
    /// <summary>
    /// Thresholds are 1, 10, 25 and 50.
    /// </summary>
    public static int _lotteryCount = 0;
}
