/*
 * Runs the in-match pause menu for sound, music and look sensitivity. Sensitivity is held in a
 * local field while the panel is open. Show loads it from SetManager and sets the slider, the
 * slider listener rescales each change, and the value is written back on Replay, Resume and Hide
 * and before the menu scene loads. Resume also calls TouchRotate.SetF, hides the panel and resumes
 * the game through GameMgr.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PausePanel : PanelBase<PausePanel>
{
    #region 变量

    public Button btnSound;//声音
    public Button btnMusic;//音乐
    public Button btnMenu;
    public Button btnReplay;
    public Button btnResume;

    public Image imgSound;
    public Image imgMusic;
    public Text txtSound;
    public Text txtMusic;

    public Slider SensitivitySlider;
    /// <summary>
    /// Holds the slider value multiplied by 0.2.
    /// </summary>
    private float sensitivity;
    #endregion

    #region Awake Start、OnEnable、OnDisable、OnDestroy、注册按钮组件

    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnSound, OnBtnSoundClick);
        RegisterBtn(btnMusic, OnBtnMusicClick);
        RegisterBtn(btnMenu, OnBtnMenuClick);
        RegisterBtn(btnReplay, OnBtnReplayClick);
        RegisterBtn(btnResume, OnBtnResumeClick);
        SensitivitySlider.onValueChanged.AddListener(OnSensitivitySliderChange);

    }

    #endregion

    #region 按钮事件

    private void OnBtnMenuClick()
    {
        // Plays no click sound; AppManager.ExitMenu receives LoadMenuScene as its callback.
        AppManager.ExitMenu(LoadMenuScene);
        
    }

    private void OnBtnReplayClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        SetManager.Instance.Sensitivity = sensitivity;
        // Reloads the active scene by its name, which restarts the current level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private void OnBtnResumeClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        SetManager.Instance.Sensitivity = sensitivity;
        TouchRotate.Instance.SetF();
        Hide();
        GameMgr.Instance.ResumeGame();
    }

    private void OnBtnSoundClick()
    {
        // The icon is visible while sound is not muted. SetButtonSound applies the flipped flag
        // before the click sound is played.
        SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
        imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
        SetManager.Instance.SetButtonSound();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    private void OnBtnMusicClick()
    {
        SetManager.Instance.MusicMute = !SetManager.Instance.MusicMute;
        imgMusic.gameObject.SetActive(!SetManager.Instance.MusicMute);
        SetManager.Instance.SetBackGroundMusic();
        AudioSourceManager.Instance.PlayBackGroundMusic("BGM");
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    private void OnSensitivitySliderChange(float s)
    {
        // A slider value of 2 gives a sensitivity of 0.4.
        sensitivity = s * 0.2f;
    }
    #endregion

    #region UI展示与隐藏

    public override void Show()
    {
        base.Show();
        sensitivity = SetManager.Instance.Sensitivity;
        // Reverses the listener's scaling, so a stored 0.4 sets the slider to 2. When this changes
        // the slider's value, onValueChanged fires and recomputes the field. A stored value
        // outside the slider's range is clamped, and the field then takes the clamped value.
        SensitivitySlider.value = sensitivity / 0.2f;
        imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
        imgMusic.gameObject.SetActive(!SetManager.Instance.MusicMute);
    }

    public override void Hide()
    {
        base.Hide();
        SetManager.Instance.Sensitivity = sensitivity;
    }
    #endregion

    #region 自定义方法

    private void LoadMenuScene()
    {
        SetManager.Instance.Sensitivity = sensitivity;
        SceneManager.LoadScene(0);
    }
    #endregion
}
