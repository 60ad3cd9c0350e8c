/*
 * Shows the result screen for a finished match. Awake binds Replay, Menu and Next, and hides the
 * three mission icons at zero scale. ShowOverPanel takes an OverArgs, activates the panel,
 * restores those icons, fills the killed, head-shot and time lines as "value/target", picks a
 * finish or field sprite for each mission and switches the title and Next button by isWin. Replay
 * reloads the current map's play scene, Menu loads build index 0, and Next moves on through
 * MapManager or falls back to index 0, with each button first stopping this panel's coroutines.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OverPanel : PanelBase<OverPanel>
{
    #region 变量

    public Sprite finish;
    public Sprite field;
    public Button btnReplay;
    public Button btnMenu;
    public Button btnNext;

    public Text txtKilled;
    public Text txtHeadShoots;
    public Text txtTime;
    public Text txtReward;

    public Image imgOver;
    public Image imgTitleFinish;
    public Image imgTitleField;

    public Image imgKilledFinish;
    public Image imgHeadFinish;
    public Image imgTimeFinish;

    public GameObject load;

    #endregion

    #region Awake Start、OnEnable、OnDisable、OnDestroy、注册按钮组件

    public override void Awake()
    {
        base.Awake();
        RegisterBtn(btnReplay, OnBtnReplayClick);
        RegisterBtn(btnMenu, OnBtnMenuClick);
        RegisterBtn(btnNext, OnBtnNextClick);
        // The icons start hidden and at zero scale; ShowOverPanel makes them active and sets them
        // back to scale one.
        imgKilledFinish.gameObject.SetActive(false);
        imgHeadFinish.gameObject.SetActive(false);
        imgTimeFinish.gameObject.SetActive(false);
        imgKilledFinish.transform.localScale = Vector3.zero;
        imgHeadFinish.transform.localScale = Vector3.zero;
        imgTimeFinish.transform.localScale = Vector3.zero;
    }



    #endregion

    #region 按钮事件

    private void OnBtnReplayClick()
    {
        StopAllCoroutines();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // The scene name is "Play" followed by the current map's SceneID, so SceneID 3 loads
        // "Play3".
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.SceneID.ToString());
    }

    private void OnBtnMenuClick()
    {
        StopAllCoroutines();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    private void OnBtnNextClick()
    {
        StopAllCoroutines();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // NextMap's result picks the path. True loads the game through AppManager and turns on the
        // load object in its callback; false returns to scene index 0.
        if (MapManager.Instance.NextMap())
        {
            AppManager.LoadGame(()=> { load.SetActive(true); });
        }
        else
        {
            SceneManager.LoadScene(0);
        }


    }

    #endregion

    #region UI展示与隐藏

    public void ShowOverPanel(OverArgs oa)
    {
        // Activates UIGameObject directly rather than through Show.
        UIGameObject.SetActive(true);
        imgOver.gameObject.SetActive(true);
        imgKilledFinish.gameObject.SetActive(true);
        imgHeadFinish.gameObject.SetActive(true);
        imgTimeFinish.gameObject.SetActive(true);
        imgKilledFinish.transform.localScale = Vector3.one;
        imgHeadFinish.transform.localScale = Vector3.one;
        imgTimeFinish.transform.localScale = Vector3.one;
        btnNext.interactable = oa.isWin;
        //mission
        txtKilled.text = oa.killedNum + "/" + oa.killedTarget;
        txtHeadShoots.text = oa.headShootNum + "/" + oa.headTarget;
        txtTime.text = oa.time + "/" + oa.timeTarget;
        txtReward.text = oa.RewardCoins.ToString();
        // Each mission flag on its own chooses the finish or field sprite for its icon.
        if (oa.killedFinish)
        {
            imgKilledFinish.sprite = finish;
        }
        else
        {
            imgKilledFinish.sprite = field;
        }
        if (oa.headShootFinish)
        {
            imgHeadFinish.sprite = finish;
        }
        else
        {
            imgHeadFinish.sprite = field;
        }
        if (oa.timeFinish)
        {
            imgTimeFinish.sprite = finish;
        }
        else
        {
            imgTimeFinish.sprite = field;
        }

        if (oa.isWin)
        {
            imgTitleFinish.gameObject.SetActive(true);
            imgTitleField.gameObject.SetActive(false);
            // The game reward is requested every time a won result is shown here.
            GameMgr.Instance.gameControll.GetGameReward();
            btnNext.interactable = true;
        }
        else
        {
            imgTitleField.gameObject.SetActive(true);
            imgTitleFinish.gameObject.SetActive(false);
            btnNext.interactable = false;
        }
    }

    #endregion
}
