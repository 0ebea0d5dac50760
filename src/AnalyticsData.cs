/// <summary>
/// Mutable static strings, ints and flags that any code can set, describing the current level, game
/// mode, scene and rewarded-video state.
/// </summary>
public static class AnalyticsData
{
    public static string _actualLevelName, _gameMode, _pushModeAsked, _resultEndGame, _typeDePrixCupcakeGagne, _typeOfInventory;
    public static string _typeOfRewardAsked, _typeOfScene, _versSceneDepuisLoto, _versSceneDepuisLotoTuto;
    public static int _actualLevelNumber, _compteurLotoGratuite, _compteurLotoPayante, _levelMax, _numberOfDeaths, _objectiveNumber;
    public static bool _rewardedVideoRegardee, _rewardedVideoRegardeePopUp;
}
