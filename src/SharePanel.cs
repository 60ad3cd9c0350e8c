/*
 * A confirmation panel that is shown and closed through UIGameObject rather than Show and Hide. No
 * closes it and Yes quits the application.
 */
using UnityEngine.UI;

public class SharePanel : PanelBase<SharePanel>
{
    public Button btnYes;
    public Button btnNo;

    public override void Awake()
    {
        base.Awake();

        RegisterBtn(btnNo, HidePanel);
        RegisterBtn(btnYes, UnityEngine.Application.Quit);
    }

    public void ShowPanelAndMore()
    {
        // ShowPanel turns the buttons on and HideYesNo then turns them off, so the panel ends up
        // with no Yes or No button.
        ShowPanel();
        HideYesNo();    
    }

    public void ShowPanel()
    {
        UIGameObject.SetActive(true);
        ShowYesNo();
    }

    public void ShowYesNo()
    {
        btnYes.gameObject.SetActive(true);
        btnNo.gameObject.SetActive(true);
    }

    public void HideYesNo()
    {
        btnYes.gameObject.SetActive(false);
        btnNo.gameObject.SetActive(false);
    }

    public void HidePanel()
    {
        UIGameObject.SetActive(false);
    }
}
