/*
 * Checks the weapon screen reached from the menu: picking a weapon, buying it, equipping up to
 * two, level upgrades and the upgrade to max, with the dialog and shop opening when coins fall
 * short, and how Back leaves the upgrade view.
 */
using System.Linq;
using Xunit;

public class WeaponTests
{
    /// <summary>
    /// Each run starts fresh with 1000 coins and closes the sign-in before opening the weapon
    /// screen.
    /// </summary>
    static string Play(params string[] lines) => Game.Play(new[] { "StartPanel.btnPlay", "Sign.btnClose", "MenuPanel.btnWeapon" }.Concat(lines).ToArray());

    [Fact]
    public void TheWeaponScreenShowsThePickedWeaponAndOnlyItsModel()
    {
        string output = Play("weapon 3");
        // Before the pick the screen shows the Rifle, free and equipped; the last screen shows the
        // Sniper, locked at 3000.
        Assert.Contains("WeaponPanel: txtWeaponName=Rifle txtPrice=0 txtPlayerCoins=1000 txtPlayerMedikit=0 txtPlayerGrenade=0 txtUpMaxPrice=2800 imgAccuracy=0.5 imgDamage=0.3 imgRateoffire=0.5 imgClipsize=0.6 imgEqu", output);
        Assert.Contains("WeaponPanel: txtWeaponName=Sniper txtPrice=3000 txtPlayerCoins=1000 txtPlayerMedikit=0 txtPlayerGrenade=0 txtUpMaxPrice=7600 imgAccuracy=0.8 imgDamage=0.8 imgRateoffire=0.05 imgClipsize=0.1 imgLocked", Game.Screen(output));
        Assert.Contains("WeaponInfoItem: txtWeaponName=Rifle | hidden: obj\nWeaponInfoItem: txtWeaponName=SMG | hidden: obj\nWeaponInfoItem: txtWeaponName=Shotgun | hidden: obj\nWeaponInfoItem: txtWeaponName=Sniper obj\n", Game.Screen(output));
    }

    [Fact]
    public void BuyingTakesThePriceOrOpensTheDialogAndTheShop()
    {
        // The SMG costs 600: 1000 becomes 400, and once the SMG is owned the buy and
        // upgrade-to-max buttons hide.
        string screen = Game.Screen(Play("weapon 1", "WeaponPanel.btnBuyWeapon"));
        Assert.Contains("txtPlayerCoins=400", screen);
        Assert.Contains("| hidden: btnBuyWeapon btnUpOnceWeapon", screen);
        Assert.False(WeaponManager.Instance.weaponList[1].Locked);

        // The Sniper's 3000 is more than the 1000 held, so the dialog opens over the shop and the
        // weapon stays locked.
        screen = Game.Screen(Play("weapon 3", "WeaponPanel.btnBuyWeapon"));
        Assert.Contains("MessageWindow: tangKuang", screen);
        Assert.Contains("\nShopPanel: txtPlayerCoins=1000", screen);
        Assert.True(WeaponManager.Instance.weaponList[3].Locked);
    }

    [Fact]
    public void EquippingAThirdWeaponDropsTheEarliest()
    {
        // The Rifle, then the SMG, then the Shotgun are equipped; with room for two, the Rifle is
        // dropped and its flag cleared.
        Play("weapon 1", "WeaponPanel.btnBuyWeapon", "WeaponPanel.btnEqu", "weapon 2", "WeaponPanel.btnBuyWeapon", "WeaponPanel.btnEqu");
        Assert.Equal(new[] { "SMG", "Shotgun" }, WeaponManager.Instance.equWeapons.Select(w => w.WeaponName));
        Assert.Equal(new[] { false, true, true, false }, WeaponManager.Instance.weaponList.Select(w => w.Equ));
        Assert.True(WeaponPanel.Instance.btnUpGrade.gameObject.activeSelf);
    }

    [Fact]
    public void UpgradesRiseALevelUntilMaxOrOpenTheDialog()
    {
        // These taps spend all 1000 coins; accuracy reaches MAX and a later accuracy tap is
        // refused, and with nothing left the last damage tap opens the dialog at Lv.3.
        string output = Play("WeaponPanel.btnUpGrade", "WeaponPanel.btnUpAccuracy", "WeaponPanel.btnUpAccuracy", "WeaponPanel.btnUpAccuracy", "WeaponPanel.btnUpAccuracy", "WeaponPanel.btnUpDamage", "WeaponPanel.btnUpDamage", "WeaponPanel.btnUpDamage");
        Assert.Contains("MessageWindow: txtTusi=Upgrade successful", output);
        Assert.Contains("WeaponPanel.btnUpAccuracy: disabled", output);
        Assert.Contains("txtLevelAccuracy=MAX txtLevelDamage=Lv.3 txtUpDamagePrice=400", Game.Screen(output));
        Assert.Contains("MessageWindow: tangKuang", Game.Screen(output));
        Assert.Equal(0, PlayerManager.Instance.Coins);
    }

    [Fact]
    public void UpgradeToMaxTakesItsPriceOrOpensTheDialogAndTheShop()
    {
        string screen = Game.Screen(Play("WeaponPanel.btnUpOnceWeapon"));
        Assert.Contains("MessageWindow: tangKuang", screen);
        Assert.Contains("\nShopPanel: ", screen);

        // The video raises coins to 4000, and the Rifle's max price of 2800 leaves 1200; only one
        // success message appears over both taps.
        string output = Play("WeaponPanel.btnFree", "WeaponPanel.btnUpOnceWeapon", "WeaponPanel.btnUpOnceWeapon", "WeaponPanel.btnUpGrade");
        screen = Game.Screen(output);
        Assert.Equal(2, output.Split("txtTusi=Upgrade successful").Length);
        Assert.Equal(1200, PlayerManager.Instance.Coins);
        Assert.True(WeaponManager.Instance.CurrentWeapon.AllMax);
        Assert.Contains("imgAccuracy=0.8 imgDamage=0.6 imgRateoffire=0.71 imgClipsize=0.8", screen);
    }

    [Fact]
    public void BackClosesTheUpgradeViewFirst()
    {
        // The first Back only closes the upgrade view and returns to the weapon list; the second
        // returns to the menu.
        string output = Play("WeaponPanel.btnUpGrade", "WeaponPanel.btnBack");
        Assert.Contains("hidden: btnBuyWeapon btnEqu btnUpGrade imgLocked selectedWeapon", output);
        Assert.Contains("WeaponInfoItem: txtWeaponName=Rifle obj", Game.Screen(output));
        Assert.Contains("\nMenuPanel: ", Game.Screen(Play("WeaponPanel.btnUpGrade", "WeaponPanel.btnBack", "WeaponPanel.btnBack")));
    }
}
