using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One map of the map screen: its scene picture and, while locked, a lock mark. A tap selects it.
/// </summary>
public class MapInfoItem : MonoBehaviour
{
    public Image imgMap;
    public Image imgLocked;
    public Button btnSelect;

    public void Init(Map map, Sprite[] sceneSprite, Action<int> selected)
    {
        imgMap.sprite = sceneSprite[map.SceneID];
        imgLocked.gameObject.SetActive(map.Locked);
        btnSelect.onClick.AddListener(() => selected(map.Id));
    }
}
