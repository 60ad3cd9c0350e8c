using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every panel. Show and Hide switch UIGameObject, the panel's UI root, so the script's own
/// object stays active while the panel is hidden.
/// </summary>
public class PanelBase<T> : MonoBehaviour where T : PanelBase<T>
{
    public static T Instance;

    public GameObject UIGameObject;

    public virtual void Awake()
    {
        Instance = (T)this;
    }

    public virtual void Show()
    {
        UIGameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        UIGameObject.SetActive(false);
    }

    public void RegisterBtn(Button btn, RegisterNull action)
    {
        btn.onClick.AddListener(() => action());
    }
}
