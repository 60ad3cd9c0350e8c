/*
 * Runs the title panel. On Start it shows itself, sets Time.timeScale to 1 and starts "BGM". Its
 * Show opens MapPanel instead when GameRoot.backPanel is MapPanel. Play swaps to MenuPanel, and
 * Exit passes ShowSharePanel, which opens SharePanel with its Yes and No buttons, to
 * AppManager.ExitGame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : PanelBase<StartPanel>
{
    public MessageWindow messageWindow;

    public Button btnPlay;
    public Button btnMore;
    public Button btnExit;

    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnPlay, OnBtnPlayClick);
        RegisterBtn(btnMore, OnBtnMoreClick);
        RegisterBtn(btnExit, OnBtnExitClick);
        // Initialises the message window during this panel's Awake.
        messageWindow.Init();
    }

    private void Start()
    {
        Show();
        Time.timeScale = 1;
        AudioSourceManager.Instance.PlayBackGroundMusic("BGM");
    }
    public override void Show()
    {
        if (GameRoot.Instance.backPanel == BackPanel.MapPanel)
        {
            MapPanel.Instance.Show();
        }
        else
        {
            base.Show();
        }
    }

    private void OnBtnPlayClick()
    {
        Hide();
        MenuPanel.Instance.Show();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    private void OnBtnExitClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        AppManager.ExitGame(ShowSharePanel);
    }

    /// <summary>
    /// Plays only the click sound.
    /// </summary>
    private void OnBtnMoreClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    private void ShowSharePanel()
    {
        SharePanel.Instance.ShowPanel();
    }
}
