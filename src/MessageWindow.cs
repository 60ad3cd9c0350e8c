/*
 * Shows a two-second toast and a short-of-coins dialog over the panels. Init must run first, since
 * it sets Instance, hides both and wires the dialog's buttons. ShowMessageTangKuang stores a
 * reward and a coins panel, and the free-coins button later hands them to GameRoot.WatchVedio, so
 * the pair from the latest call is the one used.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The toast and the short-of-coins dialog, shown over every panel. Init sets Instance.
/// </summary>
public class MessageWindow : MonoBehaviour
{
    public static MessageWindow Instance;

    public Text txtTusi;
    public GameObject tangKuang;
    public Button btnGetFreeCoins;
    public Button btnClose;

    private RegisterNull reward;
    private IGetCoinsUpdate panel;

    public void Init()
    {
        Instance = this;
        txtTusi.gameObject.SetActive(false);
        tangKuang.SetActive(false);
        btnGetFreeCoins.onClick.AddListener(OnBtnGetFreeCoinsClick);
        btnClose.onClick.AddListener(OnBtnCloseClick);
    }

    public void ShowMessageTusi(string message)
    {
        txtTusi.text = message;
        txtTusi.gameObject.SetActive(true);
        // Stopping the earlier timer restarts the two seconds, so a new toast is not hidden early
        // by the previous one's timer.
        StopAllCoroutines();
        StartCoroutine(HideTusi());
    }

    IEnumerator HideTusi()
    {
        yield return new WaitForSeconds(2f);
        txtTusi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the dialog. Its free-coins button plays the video for this reward and panel.
    /// </summary>
    public void ShowMessageTangKuang(RegisterNull reward, IGetCoinsUpdate panel)
    {
        // A null reward is kept as it is; WatchVedio then grants the free coins instead.
        this.reward = reward;
        this.panel = panel;
        tangKuang.SetActive(true);
    }

    private void OnBtnGetFreeCoinsClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        tangKuang.SetActive(false);
        GameRoot.Instance.WatchVedio(reward, panel);
    }

    private void OnBtnCloseClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        tangKuang.SetActive(false);
    }
}
