using UnityEngine.Advertisements;

/// <summary>
/// State of the menus that outlives the scenes, and the rewarded video.
/// </summary>
public class GameRoot
{
    public static GameRoot Instance = new GameRoot();

    // True until the menu's first show, which opens the daily sign-in.
    public bool fristShowSign = true;
    public BackPanel backPanel = BackPanel.No;

    public void GetFreecoins()
    {
        PlayerManager.Instance.AddCoins(3000);
    }

    /// <summary>
    /// Plays a rewarded video. Once it has played to the end, the reward runs (the free coins when
    /// reward is null) and the panel shows the coins.
    /// </summary>
    public void WatchVedio(RegisterNull reward, IGetCoinsUpdate panel)
    {
        if (reward == null)
        {
            reward = GetFreecoins;
        }
        Advertisement.Show("rewardedVideo", new ShowOptions
        {
            resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    reward();
                    panel.UpdateCoins(true);
                }
            }
        });
    }
}
