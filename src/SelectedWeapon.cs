using UnityEngine;

/// <summary>
/// The weapon preview of the weapon screen, turned to the page of the weapon shown.
/// </summary>
public class SelectedWeapon : MonoBehaviour
{
    public float pageIndex;

    public void SetPageIndex(float index)
    {
        pageIndex = index;
    }
}
