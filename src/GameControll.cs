/// <summary>
/// The game's control. It holds the result of the game that ended.
/// </summary>
public class GameControll
{
    public OverArgs overArgs;

    /// <summary>
    /// Adds the result's reward to the player's coins and unlocks the map after the current one.
    /// </summary>
    public void GetGameReward()
    {
        PlayerManager.Instance.AddCoins(overArgs.RewardCoins);
        int next = MapManager.Instance.currentMap.Id + 1;
        if (next < MapManager.Instance.mapList.Count)
        {
            MapManager.Instance.mapList[next].Locked = false;
        }
    }
}
