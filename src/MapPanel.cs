/*
 * Lists every map from MapManager as a grid of MapInfoItem cells, lets the player pick one, and
 * shows its description, reward range and the player's coin, grenade and medikit counts. Start
 * sizes the container and creates one cell per map, giving each SelectedMap as its click callback.
 * SelectedMap stores the pick in MapManager.currentMap, and ShowMap redraws the details from it.
 * ShowMap looks up cells in the list that Start fills, so Start must have run first. The shop,
 * free-coin, back and play buttons hand control to other panels or managers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MapPanel : PanelBase<MapPanel>,IGetCoinsUpdate
{
    public RectTransform mapContatiner;
    public MapInfoItem mapInfoItem;
    public Sprite[] sceneSprite;
    public Button btnFree, btnBack, btnPlay;
    public Button btnGetFreeCoins, btnGetGrenade, btnGetMedikit;
    public Image imgCurrentMap, imgSelected;
    public Text txtCurrentMapDes, txtCurrentReward;
    public Text txtPlayerCoins, txtPlayerGrenade, txtPlayerMedikit;
    public GameObject load;

    List<MapInfoItem> mapinfoitems = new List<MapInfoItem>();
    bool isFristSet = true;

    private void OnBtnGetFreeCoinsClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }
    private void OnBtnGetMedikitClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }
    private void OnBtnGetGrenadeClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        ShopPanel.Instance.Show();
    }
    private void OnBtnPlayClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        AppManager.LoadGame(() => {
            load.SetActive(true);
        });
    }
    private void OnBtnBackClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        Hide();
        MenuPanel.Instance.Show();
    }
    private void OnBtnFreeClick()
    {
        GameRoot.Instance.WatchVedio(GameRoot.Instance.GetFreecoins, this);
    }


    private void Start()
    {
        RegisterBtn(btnBack, OnBtnBackClick);
        RegisterBtn(btnPlay, OnBtnPlayClick);
        RegisterBtn(btnGetFreeCoins, OnBtnGetFreeCoinsClick);
        RegisterBtn(btnGetGrenade, OnBtnGetGrenadeClick);
        RegisterBtn(btnGetMedikit, OnBtnGetMedikitClick);
        RegisterBtn(btnFree, OnBtnFreeClick);

        // The height is rows of three cells, rounded up, times 164. Seven maps give 7/3 = 2, plus
        // 1, so 3 rows and a height of 492; six maps give exactly 2 rows and a height of 328.
        float h = 0;
        float ItemHeight = 164;
        if (MapManager.Instance.mapList.Count % 3 == 0)
        {
            h = MapManager.Instance.mapList.Count / 3f;
        }
        else
        {
            h = (MapManager.Instance.mapList.Count / 3) + 1;
        }
        h *= ItemHeight;
        mapContatiner.sizeDelta = new Vector2(mapContatiner.sizeDelta.x, h);

        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            MapInfoItem item = Instantiate(mapInfoItem, mapContatiner);
            mapinfoitems.Add(item);
            // Cells are created in mapList order, and ShowMap finds a cell by map Id, so each Id
            // must equal its map's position in the list.
            item.Init(MapManager.Instance.mapList[i], sceneSprite, SelectedMap);
        }
    }

    public override void Show()
    {
        base.Show();
        ShowMap(MapManager.Instance.currentMap);
        GameRoot.Instance.backPanel = BackPanel.No;
        UpdateTop();
    }

    void SelectedMap(int i)
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
        // A locked map can still be selected and previewed, but Play is disabled for it.
        if (MapManager.Instance.mapList[i].Locked)
        {
            btnPlay.interactable = false;
        }
        else
        {
            btnPlay.interactable = true;
        }
        ShowMap(MapManager.Instance.currentMap);
    }
    void ShowMap(Map currentMap)
    {
        imgCurrentMap.sprite = sceneSprite[currentMap.SceneID];
        txtCurrentMapDes.text = string.Format("KILL {0} TERRORISTS", currentMap.KillTarget);
        // Reward is shown as a low ~ high range, so it needs at least two entries.
        txtCurrentReward.text = string.Format("{0} ~ {1}", currentMap.Reward[0], currentMap.Reward[1]);
        // Moving the selection frame under the chosen cell and zeroing its local position centres
        // it on that cell.
        imgSelected.gameObject.transform.parent = mapinfoitems[currentMap.Id].transform;
        imgSelected.gameObject.transform.localPosition = Vector3.zero;
        // Only the first display scrolls the list to the selection; later picks leave the scroll
        // where the player put it.
        if (isFristSet)
        {
            StartCoroutine(SetMapContainerPos());
        }
    }

    IEnumerator SetMapContainerPos()
    {
        // Yielding a non-null value such as 1f waits one frame, not one second, so the layout has
        // placed the cells before their positions are read.
        yield return 1f;
        // The container moves by this vertical gap so that the selected cell lines up with the
        // panel's own y position.
        float dis = UIGameObject.transform.position.y - imgSelected.gameObject.transform.parent.transform.position.y;
        mapContatiner.transform.position = mapContatiner.transform.position + new Vector3(0, dis, 0);
        isFristSet = false;
    }

    /// <summary>
    /// This is the IGetCoinsUpdate callback, and it refreshes only the coin count.
    /// </summary>
    public void UpdateCoins(bool showParticel)
    {
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();

    }

    void UpdateTop()
    {
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
        txtPlayerMedikit.text = PlayerManager.Instance.Medikit.ToString();
        txtPlayerGrenade.text = PlayerManager.Instance.Grenade.ToString();
    }

}
