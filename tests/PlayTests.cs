/*
 * Checks a game in progress, reached from the start screen through the menu's Play and the map's
 * Play: the pause panel, and the results screen that an "over" line brings up, with its reward,
 * next-map unlock and buttons.
 */
using System.Linq;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Skips Sign.btnClose: leaving the sign-in open does not stop the taps that follow.
    /// </summary>
    static readonly string[] ToTheGame = { "StartPanel.btnPlay", "MenuPanel.btnPlay", "MapPanel.btnPlay" };

    static string Play(params string[] lines) => Game.Play(ToTheGame.Concat(lines).ToArray());

    [Fact]
    public void ThePauseScreenAppliesTheSensitivityAndResumes()
    {
        string output = Play("pause", "PausePanel.btnSound", "PausePanel.btnMusic", "slider PausePanel.SensitivitySlider 4", "PausePanel.btnResume");
        Assert.Contains("> pause\n== Play0, time 0, matching width, sound on, music BGM on ==\nPausePanel: imgSound imgMusic SensitivitySlider=2.5\n", output);
        Assert.Contains("> PausePanel.btnSound\nsound ButtonClick (muted)\n", output);
        Assert.Contains("> PausePanel.btnMusic\nmusic BGM (muted)\n", output);
        // Slider 4 gives TouchRotate's factor 0.8.
        Assert.Equal(0.8f, TouchRotate.Instance.factor, 5);
        // Resume brings time back to 1 and keeps the sound and music muted during the pause.
        Assert.EndsWith("> PausePanel.btnResume\nsound ButtonClick (muted)\n== Play0, time 1, matching width, sound off, music BGM off ==\n", output);
    }

    [Fact]
    public void ReplayReloadsTheSceneAndMenuLeavesIt()
    {
        Assert.EndsWith("PausePanel: imgSound imgMusic SensitivitySlider=2.5\n== Play0, time 1, matching width, sound on, music BGM on ==\n", Play("pause", "PausePanel.btnReplay"));
        Assert.StartsWith("== Menu", Game.Screen(Play("pause", "PausePanel.btnMenu")));
    }

    [Fact]
    public void AWinShowsTheResultsGrantsTheRewardOnceAndOpensTheNextMap()
    {
        // Kills of 10/10 and time of 80/90 show finish, while head shots of 3/5 show field.
        string output = Play("over win 10/10 3/5 80/90 1200");
        Assert.Contains("OverPanel: txtKilled=10/10 txtHeadShoots=3/5 txtTime=80/90 txtReward=1200 imgOver imgTitleFinish imgKilledFinish=finish imgHeadFinish=field imgTimeFinish=finish | hidden: imgTitleField load\n", output);
        // 1000 plus the 1200 reward makes 2200, and map 1 unlocks.
        Assert.Equal(2200, PlayerManager.Instance.Coins);
        Assert.False(MapManager.Instance.mapList[1].Locked);
        Assert.EndsWith("== Play1, time 1, matching width, sound on, music BGM on ==\n", Play("over win 10/10 3/5 80/90 1200", "OverPanel.btnNext"));
        // Next does not pay the reward again.
        Assert.Equal(2200, PlayerManager.Instance.Coins);
    }

    [Fact]
    public void ALossGrantsNothingAndDisablesNext()
    {
        // A loss marks every line field, keeps the coins at 1000 and map 1 locked, and the Next
        // tap is refused.
        string output = Play("over lose 5/15 1/5 100/90 0", "OverPanel.btnNext");
        Assert.Contains("OverPanel: txtKilled=5/15 txtHeadShoots=1/5 txtTime=100/90 txtReward=0 imgOver imgTitleField imgKilledFinish=field imgHeadFinish=field imgTimeFinish=field | hidden: imgTitleFinish load | disabled: btnNext\n", output);
        Assert.Contains("OverPanel.btnNext: disabled", output);
        Assert.Equal(1000, PlayerManager.Instance.Coins);
        Assert.True(MapManager.Instance.mapList[1].Locked);
    }

    [Fact]
    public void ReplayAndMenuLeaveTheResultsScreen()
    {
        Assert.EndsWith("== Play0, time 1, matching width, sound on, music BGM on ==\n", Play("over lose 5/15 1/5 100/90 0", "OverPanel.btnReplay"));
        Assert.StartsWith("== Menu, time 1, matching height, sound on, music BGM on ==\nMapPanel: ", Game.Screen(Play("over lose 5/15 1/5 100/90 0", "OverPanel.btnMenu")));
    }

    [Fact]
    public void NextOnTheLastMapGoesToTheMenu()
    {
        // Six wins, each followed by Next; the Next on the last map leads to the map screen in the
        // menu.
        string output = Play(new int[6].SelectMany(_ => new[] { "over win 40/40 5/5 80/90 100", "OverPanel.btnNext" }).ToArray());
        Assert.StartsWith("== Menu, time 1, matching height, sound on, music BGM on ==\nMapPanel: imgCurrentMap=Scene2 imgSelected txtCurrentMapDes=KILL 40 ", Game.Screen(output));
    }
}
