/*
 * Runs the shop overlay, which trades coins for medikits and grenades and offers free coins
 * through a video. Each purchase asks PlayerManager.GetCoins for the price, and only when it
 * returns true are the items added and the three counters refreshed; otherwise the message box
 * opens with this panel. The coins and free buttons both start the same video request with
 * GetFreecoins. Show refreshes the counters, and Back only hides the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopPanel : PanelBase<ShopPanel>, IGetCoinsUpdate
{
    #region 变量
    public Button btnGetMedikit;
    public Button btnGetGrenade;
    public Button btnGetGrenadeAndMedikit;
    public Button btnGetCoins;
    public Button btnFree;
    public Button btnBack;

    public Text txtPlayerCoins;
    public Text txtPlayerGrenade;
    public Text txtPlayerMedikit;
    #endregion

    #region Awake Start、OnEnable、OnDisable、OnDestroy、注册按钮组件

    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnGetMedikit, OnBtnGetMedikit);
        RegisterBtn(btnGetGrenade, OnBtnGetGrenade);
        RegisterBtn(btnGetGrenadeAndMedikit, OnBtnGetGrenadeAndMedikit);
        RegisterBtn(btnGetCoins, OnBtnGetCoins);
        // Both buttons share one handler.
        RegisterBtn(btnFree, OnBtnGetCoins);
        RegisterBtn(btnBack, OnBtnBackClick);
    }

    #endregion

    #region 按钮事件

    private void OnBtnGetMedikit()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // 500 coins buy 2 medikits.
        if (PlayerManager.Instance.GetCoins(500))
        {
            PlayerManager.Instance.AddMedikit(2);
            UpdateTop();
        }
        else
        {
            MessageWindow.Instance.ShowMessageTangKuang(null,this);
        }
    }

    private void OnBtnGetGrenade()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // 200 coins buy 2 grenades.
        if (PlayerManager.Instance.GetCoins(200))
        {
            PlayerManager.Instance.AddGrenade(2);
            UpdateTop();
        }
        else
        {
            MessageWindow.Instance.ShowMessageTangKuang(null, this);
        }
    }

    private void OnBtnGetGrenadeAndMedikit()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // 2500 coins buy 5 grenades and 5 medikits under a single coin check.
        if (PlayerManager.Instance.GetCoins(2500))
        {
            PlayerManager.Instance.AddGrenade(5);
            PlayerManager.Instance.AddMedikit(5);
            UpdateTop();
        }
        else
        {
            MessageWindow.Instance.ShowMessageTangKuang(null, this);
        }
    }

    private void OnBtnGetCoins()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        GameRoot.Instance.WatchVedio(GameRoot.Instance.GetFreecoins, this);
    }

    private void OnBtnBackClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        Hide();
    }
    #endregion


    #region UI展示与隐藏
    public override void Show()
    {
        base.Show();
        UpdateTop();
    }
    #endregion

    #region 自定义方法


    /// <summary>
    /// Does the same counter refresh as MenuPanel.UpdateTop, kept private here.
    /// </summary>
    private void UpdateTop()
    {
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
        txtPlayerMedikit.text = PlayerManager.Instance.Medikit.ToString();
        txtPlayerGrenade.text = PlayerManager.Instance.Grenade.ToString();
    }

    public void UpdateCoins(bool showParticel)
    {
        if (showParticel)
        {
        }
        // Shows a fixed message and then refreshes only the coin label; showParticel does not
        // change the outcome.
        MessageWindow.Instance.ShowMessageTusi("Geted 3000 freecoins");
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
    }
    #endregion
}
