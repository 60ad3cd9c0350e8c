/*
 * Checks the map screen: how the map list is laid out and marked, that a locked map can be picked
 * but not played, and that Play enters the map's scene and the menu later comes back on the map
 * screen.
 */
using Xunit;

public class MapTests
{
    [Fact]
    public void TheMapScreenShowsTheCurrentMapAmongRowsOfThree()
    {
        string screen = Game.Screen(Game.Play("StartPanel.btnPlay", "Sign.btnClose", "MenuPanel.btnPlay"));
        Assert.Contains("MapPanel: imgCurrentMap=Scene0 imgSelected txtCurrentMapDes=KILL 10 TERRORISTS txtCurrentReward=500 ~ 1000", screen);
        Assert.Contains("MapInfoItem: imgMap=Scene0 +imgSelected | hidden: imgLocked\nMapInfoItem: imgMap=Scene1 imgLocked\n", screen);
        // Six map items, in rows of three, give the container a height of 328.
        Assert.Equal(6, screen.Split("MapInfoItem").Length - 1);
        Assert.Equal(328, MapPanel.Instance.mapContatiner.sizeDelta.y);
    }

    [Fact]
    public void ALockedMapIsShownButNotPlayed()
    {
        string output = Game.Play("StartPanel.btnPlay", "MenuPanel.btnPlay", "map 4", "MapPanel.btnPlay", "map 0", "MapPanel.btnBack");
        Assert.Contains("MapPanel: imgCurrentMap=Scene1 imgSelected txtCurrentMapDes=KILL 30 TERRORISTS txtCurrentReward=2000 ~ 3000", output);
        Assert.Contains("MapInfoItem: imgMap=Scene1 imgLocked +imgSelected", output);
        Assert.Contains("MapPanel.btnPlay: disabled", output);
        // Picking map 0 again leaves Play usable, even though the earlier tap on the locked map
        // was refused.
        Assert.True(MapPanel.Instance.btnPlay.interactable);
        Assert.Contains("\nMenuPanel: ", Game.Screen(output));
    }

    [Fact]
    public void PlayLoadsTheMapsSceneAndTheMenuComesBackOnTheMapScreen()
    {
        string output = Game.Play("StartPanel.btnPlay", "MenuPanel.btnPlay", "MapPanel.btnPlay", "pause", "PausePanel.btnMenu", "MapPanel.btnBack");
        Assert.Contains("txtPlayerMedikit=0 load\n", output);
        // The game scene matches width, while the menu matches height on the same screen.
        Assert.Contains("\n== Play0, time 1, matching width, sound on, music BGM on ==\n> pause", output);
        Assert.StartsWith("== Menu, time 1, matching height, sound on, music BGM on ==\nMapPanel: ", Game.Screen(output.Split("> MapPanel.btnBack")[0]));
        Assert.Contains("\nMenuPanel: ", Game.Screen(output));
    }
}
