using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily sign-in popup of the main menu: its coins can be taken once a calendar day.
/// </summary>
public class Sign : MonoBehaviour
{
    public Button btnSign;
    public Button btnClose;
    public Text txtReward;

    private const int SignCoins = 500;

    public void Init()
    {
        btnSign.onClick.AddListener(OnBtnSignClick);
        btnClose.onClick.AddListener(OnBtnCloseClick);
        txtReward.text = SignCoins.ToString();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The sign button is left disabled once today's coins are taken.
    /// </summary>
    public void ShowSign()
    {
        gameObject.SetActive(true);
        btnSign.interactable = PlayerManager.Instance.SignDay != DateTime.Today;
    }

    private void OnBtnSignClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        PlayerManager.Instance.SignDay = DateTime.Today;
        PlayerManager.Instance.AddCoins(SignCoins);
        btnSign.interactable = false;
        MenuPanel.Instance.UpdateTop();
    }

    private void OnBtnCloseClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        gameObject.SetActive(false);
    }
}
