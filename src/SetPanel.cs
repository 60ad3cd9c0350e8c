/*
 * Runs the settings panel opened from the menu, with sound and music toggles and a sensitivity
 * slider that work like PausePanel's. Show loads sensitivity from SetManager into a local field
 * and the slider, and the slider listener multiplies each change by 0.2 into that field. Only the
 * close button writes the field back to SetManager before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPanel : PanelBase<SetPanel>
{
    #region 变量

    public Button btnSound;
    public Button btnMusic;
    public Button btnSetClose;

    public Image imgSound;
    public Image imgMusic;
    public Text txtSound;
    public Text txtMusic;

    public Slider SensitivitySlider;
    private float sensitivity;

    public Sprite off;
    public Sprite on;
    #endregion

    #region Awake Start、OnEnable、OnDisable、OnDestroy、注册按钮组件

    public override void Awake()
    {
        base.Awake();

        // Adds the listeners directly on onClick instead of through RegisterBtn.
        btnSound.onClick.AddListener(OnBtnSoundClick);
        btnMusic.onClick.AddListener(OnBtnMusicClick);
        btnSetClose.onClick.AddListener(OnBtnSetCloseClick);
        SensitivitySlider.onValueChanged.AddListener( OnSensitivitySliderChange);
    }

    #endregion

    #region 按钮事件

    private void OnBtnSoundClick()
    {
        SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
        imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
        SetManager.Instance.SetButtonSound();
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    private void OnBtnMusicClick()
    {
        // Flips the music mute flag, applies it through SetManager and then starts "BGM" playback.
        SetManager.Instance.MusicMute = !SetManager.Instance.MusicMute;
        imgMusic.gameObject.SetActive(!SetManager.Instance.MusicMute);
        SetManager.Instance.SetBackGroundMusic();
        AudioSourceManager.Instance.PlayBackGroundMusic("BGM");
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
    }

    public void OnBtnSetCloseClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        // Writes the slider result back before Hide, because Hide itself stores nothing.
        SetManager.Instance.Sensitivity = sensitivity;
        Hide();
    }

    private void OnSensitivitySliderChange(float s)
    {
        sensitivity = s * 0.2f;
    }
    #endregion

    #region UI展示与隐藏

    public override void Show()
    {
        base.Show();
        sensitivity = SetManager.Instance.Sensitivity;
        // A stored sensitivity of 0.3 puts the slider at 1.5.
        SensitivitySlider.value = sensitivity / 0.2f;
        imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
        imgMusic.gameObject.SetActive(!SetManager.Instance.MusicMute);
    }

    public override void Hide()
    {
        base.Hide();
        if (MenuPanel.Instance.UIGameObject.activeSelf)
        {
        }
    }
    #endregion
}
