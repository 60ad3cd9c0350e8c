/// <summary>
/// The result of a game, made by the game at its end for the results screen.
/// </summary>
public class OverArgs
{
    public bool isWin;
    public int killedNum, killedTarget;
    public int headShootNum, headTarget;
    public int time, timeTarget;
    public int RewardCoins;
    public bool killedFinish, headShootFinish, timeFinish;
}
