/*
 * Drives the weapon screen: Start pairs each list item with the weapon at the same index and
 * selects the current weapon, and the buttons buy, equip and upgrade the weapon held in
 * WeaponManager.Instance.CurrentWeapon. Each purchase goes through PlayerManager.Instance.GetCoins
 * and acts only when it returns true; otherwise a message window is shown with this panel passed
 * as the coin-update target, and some paths also open ShopPanel. ShowWeaponInfo decides which buy,
 * equip and upgrade controls are visible, and UpdateWeaponInfo redraws stat bars and level labels
 * after each change. The panel has two views, weapon selection and upgrade, switched by ShowUp and
 * the back button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponPanel : PanelBase<WeaponPanel>, IGetCoinsUpdate
{
    public Button btnGetFreeCoins;
    public Button btnGetMedikit;
    public Button btnGetGrenade;
    public Button btnBack;
    public Button btnBuyWeapon;
    public Button btnEqu;
    public Button btnFree;
    public Button btnUpOnceWeapon;

    public Button btnUpAccuracy;
    public Button btnUpDamage;
    public Button btnUpFireRate;
    public Button btnUpClipSize;
    public Button btnUpGrade;

    public Text txtWeaponName;
    public Text txtPrice;
    public Text txtPlayerCoins;
    public Text txtPlayerMedikit;
    public Text txtPlayerGrenade;

    public Text txtUpMaxPrice;
    public Text txtLevelAccuracy, txtUpAccuracyPrice;
    public Text txtLevelDamage, txtUpDamagePrice;
    public Text txtLevelFireRate, txtUpFireRatePrice;
    public Text txtLevelClipSize, txtUpClipSizePrice;

    public Image imgUp;
    public Image imgAccuracy;
    public Image imgDamage;
    public Image imgRateoffire;
    public Image imgClipsize;
    public Image imgLocked;
    public Image imgEqu;
    public Image imgPrice;
    public Image imgUpMaxPrice;

    public RectTransform weaponItemContiner;
    public SelectedWeapon selectedWeapon;
    /// <summary>
    /// Items are index-aligned with WeaponManager.Instance.weaponList; Start reads weaponList[i]
    /// for every item, so that list must be at least as long as this one.
    /// </summary>
    public List<WeaponInfoItem> itemTransformList;
    /// <summary>
    /// Shared with every item: selecting an item hides all of these and shows the one named after
    /// its weapon.
    /// </summary>
    public List<GameObject> weaponObjs;



   public override void Awake()
    {
        base.Awake();      
       RegisterBtn(btnBuyWeapon,OnBtnBuyWeaponClick);
       RegisterBtn(btnBack, OnBtnBackClick);
       RegisterBtn(btnEqu, OnBtnEquWeaponClick);
       RegisterBtn(btnGetFreeCoins, OnBtnGetFreeCoinsClick);
       RegisterBtn(btnGetMedikit, OnBtnGetMedikitClick);
       RegisterBtn(btnGetGrenade, OnBtnGetGrenadeClick);
       RegisterBtn(btnFree, OnBtnGetFreeClick);
       RegisterBtn(btnUpOnceWeapon, OnBtnUpWeaponToMax);
       RegisterBtn(btnUpGrade,ShowUp);
       RegisterBtn(btnUpAccuracy,UpAccuracy);
       RegisterBtn(btnUpDamage,UpDamage);
       RegisterBtn(btnUpFireRate,UpFireRate);
       RegisterBtn(btnUpClipSize,UpClipSize);

    }

    /// <summary>
    /// Runs after Awake has wired the buttons; the final SelectedCurrentWeapon call redraws the
    /// display and moves to the item of the weapon already current.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < itemTransformList.Count; i++)
        {
            itemTransformList[i].Init(WeaponManager.Instance.weaponList[i],weaponObjs, SelectedCurrentWeapon);
        }
        SelectedCurrentWeapon(WeaponManager.Instance.CurrentWeapon);
    }
    /// <summary>
    /// Raises the accuracy level of the current weapon by one: a maxed stat does nothing, a paid
    /// upgrade redraws bars and the coin count, and a failed charge opens the message window with
    /// this panel as the coin-update target. UpDamage, UpFireRate and UpClipSize follow the same
    /// steps for their own stat.
    /// </summary>
    void UpAccuracy()
    {
        if (!WeaponManager.Instance.CurrentWeapon.AccuracyMax)
        {
            if (PlayerManager.Instance.GetCoins(WeaponManager.Instance.CurrentWeapon.NextAccuracyPrice))
            {
                WeaponManager.Instance.CurrentWeapon.AccuracyLevel++;
                UpdateWeaponInfo(WeaponManager.Instance.CurrentWeapon);
                txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
                AudioSourceManager.Instance.PlayButtonSound("WeaponUpMax");
                MessageWindow.Instance.ShowMessageTusi("Upgrade successful");
            }
            else
            {                
                MessageWindow.Instance.ShowMessageTangKuang(null,this);
            }
        }

    }
    void UpDamage()
    {
        if (!WeaponManager.Instance.CurrentWeapon.DamageMax)
        {
            if (PlayerManager.Instance.GetCoins(WeaponManager.Instance.CurrentWeapon.NextDamagePrice))
            {
                WeaponManager.Instance.CurrentWeapon.DamageLevel++;
                UpdateWeaponInfo(WeaponManager.Instance.CurrentWeapon);
                AudioSourceManager.Instance.PlayButtonSound("WeaponUpMax");
                MessageWindow.Instance.ShowMessageTusi("Upgrade successful");
                txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
            }
            else
            {               
                MessageWindow.Instance.ShowMessageTangKuang(null,this);
            }
        }
           
    }
    void UpFireRate()
    {
        if (!WeaponManager.Instance.CurrentWeapon.FireRateMax)
        {
            if (PlayerManager.Instance.GetCoins(WeaponManager.Instance.CurrentWeapon.NextFireRatePrice))
            {
                WeaponManager.Instance.CurrentWeapon.FireRateLevel++;
                UpdateWeaponInfo(WeaponManager.Instance.CurrentWeapon);
                AudioSourceManager.Instance.PlayButtonSound("WeaponUpMax");
                MessageWindow.Instance.ShowMessageTusi("Upgrade successful");
                txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
            }
            else
            {            
                MessageWindow.Instance.ShowMessageTangKuang(null,this);
            }
        }
            
    }
    void UpClipSize()
    {
        if (!WeaponManager.Instance.CurrentWeapon.MagazineSizeMax)
        {
            if (PlayerManager.Instance.GetCoins(WeaponManager.Instance.CurrentWeapon.NextMagazineSizePrice))
            {
                WeaponManager.Instance.CurrentWeapon.MagazineSizeLevel++;
                UpdateWeaponInfo(WeaponManager.Instance.CurrentWeapon);
                txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
                AudioSourceManager.Instance.PlayButtonSound("WeaponUpMax");
                MessageWindow.Instance.ShowMessageTusi("Upgrade successful");
            }
            else
            {               
                MessageWindow.Instance.ShowMessageTangKuang(null,this);
            }
        }
            
    }
    /// <summary>
    /// Enters the upgrade view: the upgrade panel replaces the weapon carousel, and the button that
    /// opened it stays hidden until the back button or a redraw of the weapon restores it.
    /// </summary>
    void ShowUp()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        btnUpGrade.gameObject.SetActive(false);
        imgUp.gameObject.SetActive(true);
        selectedWeapon.gameObject.SetActive(false);
    }
    void OnBtnGetFreeClick()
    {
        GameRoot.Instance.WatchVedio(null,this);
    }
    /// <summary>
    /// A locked weapon skips the equip step entirely; only the display is redrawn.
    /// </summary>
    void OnBtnEquWeaponClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        if (WeaponManager.Instance.CurrentWeapon.Locked)
        {
        }
        else
        {
            // equWeapons holds at most two weapons in equip order: with A and B equipped,
            // equipping C dequeues A, clears its Equ flag and enqueues C, leaving B and C.
            if (WeaponManager.Instance.equWeapons.Count >= 2)
            {
                Weapon w = WeaponManager.Instance.equWeapons.Dequeue();
                w.Equ = false;
                WeaponManager.Instance.equWeapons.Enqueue(WeaponManager.Instance.CurrentWeapon);
                WeaponManager.Instance.CurrentWeapon.Equ = true;
            }
            else
            {
                WeaponManager.Instance.equWeapons.Enqueue(WeaponManager.Instance.CurrentWeapon);
                WeaponManager.Instance.CurrentWeapon.Equ = true;            
            }
            if (!WeaponManager.Instance.CurrentWeapon.AllMax)
            {
                btnUpGrade.gameObject.SetActive(true);
            }
            else
            {
                btnUpGrade.gameObject.SetActive(false);
            }
          
        }
        // ShowWeaponInfo hides btnUpGrade first and then recomputes it, giving the same result as
        // the branch above, and swaps the equip button for the equipped badge.
        ShowWeaponInfo(WeaponManager.Instance.CurrentWeapon);

    }

    /// <summary>
    /// Buys every remaining stat upgrade at once for UpMaxPrice; a weapon that is already AllMax
    /// returns before any charge.
    /// </summary>
    void OnBtnUpWeaponToMax()
    {
        // A fully upgraded weapon has nothing left to buy: nothing is charged or shown.
        if (WeaponManager.Instance.CurrentWeapon.AllMax)
        {
            return;
        }
        // On a failed charge both the message window and the shop are shown.
        if (!PlayerManager.Instance.GetCoins(WeaponManager.Instance.CurrentWeapon.UpMaxPrice))
        {        
            MessageWindow.Instance.ShowMessageTangKuang(null,this);
            ShopPanel.Instance.Show();
        }
        else
        {
            WeaponManager.Instance.CurrentWeapon.UpToMax();
            AudioSourceManager.Instance.PlayButtonSound("WeaponUpMax"); 
            MessageWindow.Instance.ShowMessageTusi("Upgrade successful");
            UpdateWeaponInfo(WeaponManager.Instance.CurrentWeapon);
            UpdateCoins(false);
        }
    }
    /// <summary>
    /// The coin, medikit and grenade buttons all open the same shop panel.
    /// </summary>
    void OnBtnGetFreeCoinsClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        ShopPanel.Instance.Show();
    }
    void OnBtnGetMedikitClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        ShopPanel.Instance.Show();
    }
    void OnBtnGetGrenadeClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        ShopPanel.Instance.Show();
    }
    /// <summary>
    /// Back works on two levels: from the upgrade view it returns to weapon selection, showing the
    /// upgrade button again only when some stat can still be raised; from selection it hides this
    /// panel and shows the menu.
    /// </summary>
    void OnBtnBackClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        if (imgUp.gameObject.activeSelf)
        {
            selectedWeapon.gameObject.SetActive(true);
            imgUp.gameObject.SetActive(false);
            btnUpGrade.gameObject.SetActive(!WeaponManager.Instance.CurrentWeapon.AllMax);
        }
        else
        {
            Hide();
            MenuPanel.Instance.Show();
        }
    }
    /// <summary>
    /// Unlocking costs Price; on success Locked is cleared, and ShowWeaponInfo replaces the lock
    /// image and buy button with the equip button.
    /// </summary>
    void OnBtnBuyWeaponClick()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        if (PlayerManager.Instance.GetCoins(WeaponManager.Instance.CurrentWeapon.Price))
        {           
            WeaponManager.Instance.CurrentWeapon.Locked = false;
            ShowWeaponInfo(WeaponManager.Instance.CurrentWeapon);
            txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
        }
        else
        {
            MessageWindow.Instance.ShowMessageTangKuang(null,this);
            ShopPanel.Instance.Show();
        }
    }


    /// <summary>
    /// The coin, medikit and grenade counts are read from PlayerManager each time the panel opens.
    /// </summary>
    public override void Show()
    {
        base.Show();
        ShowWeaponInfo(WeaponManager.Instance.CurrentWeapon);

        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
        txtPlayerMedikit.text = PlayerManager.Instance.Medikit.ToString();
        txtPlayerGrenade.text = PlayerManager.Instance.Grenade.ToString();
    }
    /// <summary>
    /// Given to every item as its callback and also called by Start: makes info the current weapon,
    /// redraws it, then finds its item to pass thevalue to selectedWeapon.SetPageIndex and show its
    /// scene object. If no item holds info, only the current weapon and the display change.
    /// </summary>
    public void SelectedCurrentWeapon(Weapon info)
    {
       
        WeaponManager.Instance.CurrentWeapon = info;
        ShowWeaponInfo(WeaponManager.Instance.CurrentWeapon);
        for (int i = 0; i < itemTransformList.Count; i++)
        {
            if (itemTransformList[i].weapon == info)
            {
                selectedWeapon.SetPageIndex(itemTransformList[i].thevalue);
                itemTransformList[i].obj.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Hides the upgrade button and upgrade view first, so each call starts in the selection view;
    /// the upgrade button and the max-upgrade button come back only for an equipped weapon that is
    /// not AllMax. Locked weapons show the lock image and buy button, while unlocked ones show
    /// either the equip button or the equipped badge, never both.
    /// </summary>
    void ShowWeaponInfo(Weapon info)
    {
        btnUpGrade.gameObject.SetActive(false);
        imgUp.gameObject.SetActive(false);
        // The price icon for the whole-weapon upgrade copies the unlock price icon.
        imgUpMaxPrice.sprite = imgPrice.sprite;
        txtWeaponName.text = info.WeaponName;
        txtPrice.text = info.Price.ToString();
        txtUpMaxPrice.text = info.UpMaxPrice.ToString();
        UpdateWeaponInfo(info);
        if (info.Locked)
        {
            imgLocked.gameObject.SetActive(true);
            btnBuyWeapon.gameObject.SetActive(true);
            imgEqu.gameObject.SetActive(false);
            btnEqu.gameObject.SetActive(false);
        }
        else
        {
            imgLocked.gameObject.SetActive(false);
            btnBuyWeapon.gameObject.SetActive(false);
            btnEqu.gameObject.SetActive(!info.Equ);
            imgEqu.gameObject.SetActive(info.Equ);
        }
        if (info.Equ)
        {
            if (!info.AllMax)
            {
                btnUpOnceWeapon.gameObject.SetActive(true);
                btnUpGrade.gameObject.SetActive(true);
            }
            else
            {
                btnUpOnceWeapon.gameObject.SetActive(false);
            }

        }
        else
        {
            btnUpOnceWeapon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Bars use fixed scales: damage 50 fills 0.5, accuracy 5 fills 0.5 and magazine size 25 fills
    /// 0.5, while fire rate is inverted, so a value of 0.1 gives 1 / 0.1 / 20 = 0.5 and lower
    /// values fill more.
    /// </summary>
    void UpdateWeaponInfo(Weapon info)
    {
        imgDamage.fillAmount = info.CurrentDamage / 100f;
        imgAccuracy.fillAmount = info.CurrentAccuracy / 10f;
        imgRateoffire.fillAmount = 1f / info.CurrentFireRate / 20f;
        imgClipsize.fillAmount = info.CurrentMagazineSize / 50f;

        // A maxed stat shows MAX, hides its price and disables its button; otherwise the label
        // shows the stored level plus one, so AccuracyLevel 2 reads Lv.3. The other three stats
        // follow the same pattern.
        if (info.AccuracyMax)
        {
            txtLevelAccuracy.text = "MAX";
            txtUpAccuracyPrice.gameObject.SetActive(false);
            btnUpAccuracy.interactable = false;
        }
        else
        {
            txtUpAccuracyPrice.gameObject.SetActive(true);
            txtLevelAccuracy.text = "Lv." + (info.AccuracyLevel + 1).ToString();
            txtUpAccuracyPrice.text = info.NextAccuracyPrice.ToString();
            btnUpAccuracy.interactable = true;
        }
        if (info.DamageMax)
        {
            txtLevelDamage.text = "MAX";
            txtUpDamagePrice.gameObject.SetActive(false);
            btnUpDamage.interactable = false;
        }
        else
        {
            txtUpDamagePrice.gameObject.SetActive(true);
            txtLevelDamage.text = "Lv." + (info.DamageLevel + 1).ToString();
            txtUpDamagePrice.text = info.NextDamagePrice.ToString();
            btnUpDamage.interactable = true;
        }
        if (info.FireRateMax)
        {
            txtLevelFireRate.text = "MAX";
            txtUpFireRatePrice.gameObject.SetActive(false);
            btnUpFireRate.interactable = false;
        }
        else
        {
            txtUpFireRatePrice.gameObject.SetActive(true);
            txtLevelFireRate.text = "Lv." + (info.FireRateLevel + 1).ToString();
            txtUpFireRatePrice.text = info.NextFireRatePrice.ToString();
            btnUpFireRate.interactable = true;
        }
        if (info.MagazineSizeMax)
        {
            txtLevelClipSize.text = "MAX";
            txtUpClipSizePrice.gameObject.SetActive(false);
            btnUpClipSize.interactable = false;
        }
        else
        {
            txtUpClipSizePrice.gameObject.SetActive(true);
            txtLevelClipSize.text = "Lv." + (info.MagazineSizeLevel + 1).ToString();
            txtUpClipSizePrice.text = info.NextMagazineSizePrice.ToString();
            btnUpClipSize.interactable = true;
        }
    }
    /// <summary>
    /// Redraws the coin label from PlayerManager and plays the click sound; the whole-weapon
    /// upgrade calls it after a successful purchase.
    /// </summary>
    public void UpdateCoins(bool showParticel)
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
    }
}
