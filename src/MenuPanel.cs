/*
 * Drives the main menu. Awake picks the canvas scaling mode from the screen aspect, prepares the
 * sign component and wires each button to a handler that plays the click sound, then opens another
 * panel or calls an AppManager helper. Play, Weapon and Back hide this panel before showing the
 * next one, while Set and the shop-related buttons open their panel on top of it. Show turns on
 * the camera blur, reloads the coin, medikit and grenade counters from PlayerManager and can open
 * the sign panel once, depending on a GameRoot flag. The panel passes itself as the
 * IGetCoinsUpdate target of the free-coin video request, and UpdateCoins shows a message and
 * rewrites the coin text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class MenuPanel : PanelBase<MenuPanel>, IGetCoinsUpdate
{
    #region 变量

    public BlurOptimized CamerBlurOptimized;
    public Sign sign;

    public Button btnSet;
    public Button btnBack;
    public Button btnPlay;
    public Button btnRate;
    public Button btnShare;
    public Button btnGetFreeCoins;
    public Button btnGetMedikit;
    public Button btnGetGrenade;

    public Button btnWeapon;
    public Button btnShop;
    public Button btnSign;
    public Button btnFree;


    public Text txtPlayerCoins;
    public Text txtPlayerMedikit;
    public Text txtPlayerGrenade;

    private bool fristShow = true;


    #endregion

    #region Awake Start、OnEnable、OnDisable、OnDestroy、注册按钮组件

    public override void Awake()
    {
        base.Awake();
        // The reference aspect is 854 by 480, about 1.779. A screen narrower than this gets a
        // wantedAspect above zero, while a screen as wide or wider leaves it at 0.
        float aspect = 854.0f / 480.0f;
        float _width = Screen.width;
        float _height = Screen.height;
        float wantedAspect = 0;
        float currentAspect = _width / _height;
        if (currentAspect < aspect)
        {
            wantedAspect = aspect / currentAspect;
        }
        // The parent must hold the CanvasScaler. For example, a 1024x768 screen has aspect 1.333,
        // so wantedAspect is about 1.33 and the scaler matches width (0). A 2160x1080 screen has
        // aspect 2.0, so wantedAspect stays 0 and the scaler matches height (1).
        CanvasScaler canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        if (wantedAspect == 0)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        // The sign is initialised in Awake, before btnSign is bound to sign.ShowSign below, so no
        // click can reach it earlier.
        sign.Init();


        RegisterBtn(btnPlay, OnBtnPlayClick);
        RegisterBtn(btnSet, OnBtnSetClick);
        RegisterBtn(btnRate, OnBtnRateClick);
        RegisterBtn(btnShare, OnBtnShareClick);
        RegisterBtn(btnGetFreeCoins, OnBtnGetFreeCoinsClick);
        RegisterBtn(btnWeapon, OnBtnWeaponClick);
        RegisterBtn(btnBack, OnBtnBackClick);
        RegisterBtn(btnShop, OnBtnShopClick);

        RegisterBtn(btnGetMedikit, OnBtnGetMedikitClick);
        RegisterBtn(btnGetGrenade, OnBtnGetGrenadeClick);
        RegisterBtn(btnSign, sign.ShowSign);

        RegisterBtn(btnFree, OnBtnFreeClick);
    }

    #endregion

    #region 按钮事件

    /// <summary>
    /// Hands GameRoot's GetFreecoins and this panel, as its IGetCoinsUpdate, to the video request.
    /// </summary>
    private void OnBtnFreeClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        GameRoot.Instance.WatchVedio(GameRoot.Instance.GetFreecoins, this);
    }

    /// <summary>
    /// Hides the menu first, then opens MapPanel.
    /// </summary>
    private void OnBtnPlayClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        Hide();
        MapPanel.Instance.Show();
    }

    private void OnBtnBackClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        Hide();
        StartPanel.Instance.Show();
    }

    private void OnBtnSetClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        SetPanel.Instance.Show();
    }

    private void OnBtnRateClick()
    {
        AppManager.RateGame();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    /// <summary>
    /// The medikit, grenade, free-coin and shop buttons all open the same ShopPanel without hiding
    /// the menu.
    /// </summary>
    private void OnBtnGetMedikitClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }

    private void OnBtnGetGrenadeClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }

    private void OnBtnShareClick()
    {
        AppManager.ShareOther();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    private void OnBtnGetFreeCoinsClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }

    private void OnBtnWeaponClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        Hide();
        WeaponPanel.Instance.Show();
    }

    private void OnBtnShopClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }

    #endregion

    #region UI展示与隐藏

    /// <summary>
    /// Each Show enables the blur and refreshes the counters. The GameRoot flag is cleared before
    /// ShowSign is called, so the sign panel opens by itself only on the first Show after that flag
    /// is set.
    /// </summary>
    public override void Show()
    {
        base.Show();
        CamerBlurOptimized.enabled = true;
        UpdateTop();
        if (GameRoot.Instance.fristShowSign)
        {
            GameRoot.Instance.fristShowSign = false;
            sign.ShowSign();
        }

    }

    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    #region 自定义方法

    /// <summary>
    /// Shows the fixed message and then rewrites only the coin label, leaving the medikit and
    /// grenade labels unchanged. showParticel does not change the outcome.
    /// </summary>
    public void UpdateCoins(bool showParticel)
    {
        if (showParticel)
        {
        }
        MessageWindow.Instance.ShowMessageTusi("GETED FREECOINS");
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
    }

    /// <summary>
    /// Reads all three counters from PlayerManager and writes each one's ToString text into its
    /// label.
    /// </summary>
    public void UpdateTop()
    {
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
        txtPlayerMedikit.text = PlayerManager.Instance.Medikit.ToString();
        txtPlayerGrenade.text = PlayerManager.Instance.Grenade.ToString();
    }
    #endregion
}
