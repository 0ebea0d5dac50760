/// <summary>
/// Shared static counters for cupcakes, perfects and lottery plays, plus one public string
/// identifier per achievement. Every field is public and writable, so any code may read or replace
/// them.
/// </summary>
public static class Achievement
{
    /// <summary>
    /// These counters start at zero, the default for static ints. Nothing in this class changes
    /// them, so callers own all updates.
    /// </summary>
    public static int _cupcakesCount, _perfectsCount, _lotteryCount;

    public static string _achFirstCupcake = "ACH_FIRST_CUPCAKE_PLACEHOLDER";
    public static string _ach100Cupcakes = "ACH_100_CUPCAKES_PLACEHOLDER";
    public static string _ach1000Cupcakes = "ACH_1000_CUPCAKES_PLACEHOLDER";
    public static string _ach5000Cupcakes = "ACH_5000_CUPCAKES_PLACEHOLDER";
    public static string _ach10000Cupcakes = "ACH_10000_CUPCAKES_PLACEHOLDER";
    public static string _ach25Perfects = "ACH_25_PERFECTS_PLACEHOLDER";
    public static string _ach50Perfects = "ACH_50_PERFECTS_PLACEHOLDER";
    public static string _ach100Perfects = "ACH_100_PERFECTS_PLACEHOLDER";
    public static string _ach500Perfects = "ACH_500_PERFECTS_PLACEHOLDER";
    public static string _ach1000Perfects = "ACH_1000_PERFECTS_PLACEHOLDER";
    public static string _achFirstTimeLottery = "ACH_FIRST_LOTTERY_PLACEHOLDER";
    public static string _ach10Lottery = "ACH_10_LOTTERY_PLACEHOLDER";
    public static string _ach25Lottery = "ACH_25_LOTTERY_PLACEHOLDER";
    public static string _ach50Lottery = "ACH_50_LOTTERY_PLACEHOLDER";
    public static string _achFirstTimeLola = "ACH_FIRST_TIME_LOLA_PLACEHOLDER";
    public static string _achFirstTimeSherwood = "ACH_FIRST_TIME_SHERWOOD_PLACEHOLDER";
    public static string _achChangeSkate = "ACH_CHANGE_SKATE_PLACEHOLDER";
    public static string _achChangeHat = "ACH_CHANGE_HAT_PLACEHOLDER";
    public static string _achLevel1Complete = "ACH_LEVEL1_COMPLETE_PLACEHOLDER";
}
