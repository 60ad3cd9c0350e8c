using UnityEngine;

/// <summary>
/// The touch look control of the play scenes. Its turning factor is the stored sensitivity.
/// </summary>
public class TouchRotate : MonoBehaviour
{
    public static TouchRotate Instance;

    public float factor;

    void Awake()
    {
        Instance = this;
        SetF();
    }

    public void SetF()
    {
        factor = SetManager.Instance.Sensitivity;
    }
}
