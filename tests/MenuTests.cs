/*
 * Checks the start screen and main menu by running the program with taps and reading the printed
 * screens: music and time at launch, the exit prompt, the share panel's show and hide calls, the
 * menu counters and one-time sign-in, screen matching, where each menu button leads, the store
 * links and the settings panel.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheGameOpensOnTheStartScreenWithMusicAndTimeRunning()
    {
        string output = Game.Play("StartPanel.btnMore", "StartPanel.btnPlay");
        // Music starts before the first screen is printed, and a tap that changes no screen still
        // plays the click.
        Assert.StartsWith("music BGM\n== Menu, time 1,", output);
        Assert.Contains("> StartPanel.btnMore\nsound ButtonClick\n", output);
        Assert.Contains("\nMenuPanel: ", Game.Screen(output));
        Assert.DoesNotContain("StartPanel: ", Game.Screen(output));
    }

    [Fact]
    public void ExitAsksFirstThenNoClosesAndYesQuits()
    {
        string output = Game.Play("StartPanel.btnExit", "SharePanel.btnNo", "StartPanel.btnExit", "SharePanel.btnYes", "StartPanel.btnPlay");
        Assert.Contains("> SharePanel.btnNo\n== Menu, time 1, matching height, sound on, music BGM on ==\nStartPanel: \n>", output);
        // Yes ends the program at once, so the tap after it is never read.
        Assert.EndsWith("> SharePanel.btnYes\nquit\n", output);
    }

    [Fact]
    public void SharePanelCanBeShownWithOrWithoutItsButtons()
    {
        // A run with no lines only starts the program, which puts SharePanel.Instance in place for
        // the direct calls below.
        Game.Play();
        SharePanel share = SharePanel.Instance;
        share.ShowPanelAndMore();
        Assert.True(share.UIGameObject.activeSelf);
        Assert.False(share.btnYes.gameObject.activeSelf || share.btnNo.gameObject.activeSelf);
        share.ShowYesNo();
        Assert.True(share.btnYes.gameObject.activeSelf && share.btnNo.gameObject.activeSelf);
        share.HideYesNo();
        Assert.False(share.btnYes.gameObject.activeSelf);
        share.HidePanel();
        Assert.False(share.UIGameObject.activeSelf);
    }

    [Fact]
    public void TheMenuShowsTheCountersAndOpensTheSignInOnItsFirstShowOnly()
    {
        string output = Game.Play("StartPanel.btnPlay", "Sign.btnClose", "MenuPanel.btnBack", "StartPanel.btnPlay");
        // Splitting on the tap marker makes element 1 the output of the first tap, which is the
        // menu's first showing.
        string first = output.Split("> ")[1];
        Assert.Contains("MenuPanel: txtPlayerCoins=1000 txtPlayerMedikit=0 txtPlayerGrenade=0", first);
        Assert.Contains("\nSign: ", first);
        Assert.DoesNotContain("\nSign: ", Game.Screen(output));
    }

    [Fact]
    public void TheMenuMatchesWidthOnNarrowerScreensAndHeightOtherwise()
    {
        // With no lines the run ends after the first screen; 1024x768 (ratio 1.33) matches width,
        // while 2340x1080 (2.17) matches height, as the default 854x480 (1.78) does.
        Assert.Contains("matching width", Game.Start(new[] { "--screen", "1024x768" }));
        Assert.Contains("Menu, time 1, matching height", Game.Start(new[] { "--screen", "2340x1080" }));
    }

    [Fact]
    public void TheMenuButtonsOpenTheirScreens()
    {
        // Each case gives the tap made after closing the sign-in, the panel that must be on the
        // last screen, and whether the menu is still listed under it.
        foreach (var (tap, opened, menuStays) in new[]
        {
            ("MenuPanel.btnPlay", "MapPanel", false), ("MenuPanel.btnWeapon", "WeaponPanel", false),
            ("MenuPanel.btnSet", "SetPanel", true), ("MenuPanel.btnShop", "ShopPanel", true),
            ("MenuPanel.btnGetFreeCoins", "ShopPanel", true), ("MenuPanel.btnGetMedikit", "ShopPanel", true),
            ("MenuPanel.btnGetGrenade", "ShopPanel", true), ("MenuPanel.btnBack", "StartPanel", false),
        })
        {
            string screen = Game.Screen(Game.Play("StartPanel.btnPlay", "Sign.btnClose", tap));
            Assert.Contains("\n" + opened + ": ", screen);
            Assert.Equal(menuStays, screen.Contains("\nMenuPanel: "));
        }
    }

    [Fact]
    public void RateAndShareOpenTheStorePage()
    {
        string output = Game.Play("StartPanel.btnPlay", "MenuPanel.btnRate", "MenuPanel.btnShare");
        // Rate prints the store page it would open, and Share prints a share page that carries
        // that store address percent-encoded.
        Assert.Contains("open market://details?id=com.example.shooter\n", output);
        Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.shooter\n", output);
    }

    [Fact]
    public void SettingsMuteAndStoreTheSensitivityOnCloseOnly()
    {
        // The first slider move is dropped when the panel is reopened without closing it; only the
        // move followed by btnSetClose is stored.
        string output = Game.Play("StartPanel.btnPlay", "Sign.btnClose", "MenuPanel.btnSet", "SetPanel.btnSound", "SetPanel.btnMusic",
            "slider SetPanel.SensitivitySlider 3", "MenuPanel.btnSet", "slider SetPanel.SensitivitySlider 3", "SetPanel.btnSetClose");
        Assert.Contains("> SetPanel.btnSound\nsound ButtonClick (muted)\n== Menu, time 1, matching height, sound off, music BGM on ==\nMenuPanel: txtPlayerCoins=1000 txtPlayerMedikit=0 txtPlayerGrenade=0 | hidden: sign\nSetPanel: imgMusic SensitivitySlider=2.5 | hidden: imgSound\n", output);
        Assert.Contains("> SetPanel.btnMusic\nmusic BGM (muted)\n", output);
        Assert.Contains("> MenuPanel.btnSet\nsound ButtonClick (muted)\n== Menu, time 1, matching height, sound off, music BGM off ==\nMenuPanel: txtPlayerCoins=1000 txtPlayerMedikit=0 txtPlayerGrenade=0 | hidden: sign\nSetPanel: SensitivitySlider=2.5", output);
        // A slider of 3 gives 0.6, and 4 gives 0.8 in the pause test; both are a fifth of the
        // slider value.
        Assert.Equal(0.6f, SetManager.Instance.Sensitivity, 5);
        // Two taps on sound turn it back on, so the next click prints unmuted.
        Assert.Contains("> MenuPanel.btnPlay\nsound ButtonClick\n", Game.Play("StartPanel.btnPlay", "MenuPanel.btnSet", "SetPanel.btnSound", "SetPanel.btnSound", "MenuPanel.btnPlay"));
    }
}
