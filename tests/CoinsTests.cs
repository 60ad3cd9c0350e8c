/*
 * Drives whole runs through Game.Play and checks how coins are earned and spent: the daily
 * sign-in, the rewarded video behind each free button, shop buys with the dialog that opens when
 * coins run short, and the toast that follows a reward. Game.Start sets fresh game data before
 * each run, so every run starts at 1000 coins, and afterwards the tests read the counters from
 * PlayerManager.Instance.
 */
using System.Linq;
using Xunit;

public class CoinsTests
{
    [Fact]
    public void TodaysSignInIsClaimedOnce()
    {
        string output = Game.Play("StartPanel.btnPlay", "Sign.btnSign", "Sign.btnSign", "Sign.btnClose", "MenuPanel.btnSign");
        // The second sign-in tap finds the button disabled, so 1000 plus the 500 reward gives
        // 1500, not 2000.
        Assert.Contains("Sign.btnSign: disabled", output);
        Assert.Equal(1500, PlayerManager.Instance.Coins);
        Assert.Contains("MenuPanel: txtPlayerCoins=1500", Game.Screen(output));
        Assert.Contains("Sign: txtReward=500 | disabled: btnSign", Game.Screen(output));
    }

    [Fact]
    public void EveryFreeButtonPlaysTheVideoAndShowsTheCoins()
    {
        // Five routes to a free button; each run starts over, so the video's 3000 on top of 1000
        // gives 4000 every time.
        foreach (string[] taps in new[]
        {
            new[] { "MenuPanel.btnFree" }, new[] { "MenuPanel.btnShop", "ShopPanel.btnFree" }, new[] { "MenuPanel.btnShop", "ShopPanel.btnGetCoins" },
            new[] { "MenuPanel.btnPlay", "MapPanel.btnFree" }, new[] { "MenuPanel.btnWeapon", "WeaponPanel.btnFree" },
        })
        {
            string output = Game.Play(new[] { "StartPanel.btnPlay", "Sign.btnClose" }.Concat(taps).ToArray());
            Assert.Contains("video rewardedVideo played to the end", output);
            Assert.Equal(4000, PlayerManager.Instance.Coins);
            Assert.Contains("txtPlayerCoins=4000", Game.Screen(output));
        }
    }

    [Fact]
    public void TheShopSellsForCoinsAndOpensTheDialogWhenTheyAreShort()
    {
        string output = Game.Play("StartPanel.btnPlay", "Sign.btnClose", "MenuPanel.btnShop", "ShopPanel.btnGetMedikit", "ShopPanel.btnGetGrenade",
            "ShopPanel.btnGetGrenadeAndMedikit");
        // The single buys take 700 of the 1000 for two of each; the 300 left cannot pay for the
        // pair, so the dialog is listed first on the screen.
        Assert.StartsWith("== Menu, time 1, matching height, sound on, music BGM on ==\nMessageWindow: tangKuang | hidden: txtTusi\n", Game.Screen(output));
        Assert.Contains("ShopPanel: txtPlayerCoins=300 txtPlayerGrenade=2 txtPlayerMedikit=2", Game.Screen(output));

        // Here free coins from the dialog make 4000, and the pair buy then takes 2500 for five of
        // each, leaving 1500.
        output = Game.Play("StartPanel.btnPlay", "Sign.btnClose", "MenuPanel.btnShop", "ShopPanel.btnGetGrenadeAndMedikit",
            "MessageWindow.btnGetFreeCoins", "ShopPanel.btnGetGrenadeAndMedikit", "ShopPanel.btnBack");
        Assert.Contains("ShopPanel: txtPlayerCoins=4000", output);
        Assert.Equal((1500, 5, 5), (PlayerManager.Instance.Coins, PlayerManager.Instance.Medikit, PlayerManager.Instance.Grenade));
        Assert.DoesNotContain("ShopPanel", Game.Screen(output));
        Assert.Contains("\nMenuPanel: ", Game.Screen(output));
    }

    [Fact]
    public void TheToastLastsAFrameAndTheDialogCloses()
    {
        string output = Game.Play("StartPanel.btnPlay", "MenuPanel.btnShop", "ShopPanel.btnGetGrenadeAndMedikit", "MessageWindow.btnClose", "MenuPanel.btnFree", "Sign.btnClose");
        // Closing the dialog shows the menu at once, with no message window in front of it.
        Assert.Contains("> MessageWindow.btnClose\nsound ButtonClick\n== Menu, time 1, matching height, sound on, music BGM on ==\nMenuPanel", output);
        Assert.Contains("> MenuPanel.btnFree\nsound ButtonClick\nvideo rewardedVideo played to the end\n== Menu, time 1, matching height, sound on, music BGM on ==\nMessageWindow: txtTusi=GETED FREECOINS", output);
        Assert.DoesNotContain("MessageWindow", Game.Screen(output));
        // The shop panel, still listed under the menu, keeps the 1000 it showed before the free
        // coins arrived.
        Assert.Contains("ShopPanel: txtPlayerCoins=1000", Game.Screen(output));
    }
}
