/*
 * One entry in a weapon list: Init binds it to a weapon and finds that weapon's scene object by
 * name, and a click hides every object in the shared list, shows its own, then passes the weapon
 * to the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponInfoItem : MonoBehaviour
{
    private Action<Weapon> Click;
    [HideInInspector]
    public Weapon weapon;
    public Text txtWeaponName;
    public Button btnClick;
    public GameObject obj;
    private List<GameObject> weaponObjs;
    public float thevalue;
    public void Init(Weapon weapon,List<GameObject> weaponObjs,Action<Weapon> action)
    {
        this.weapon = weapon;
        txtWeaponName.text = weapon.WeaponName;
        btnClick.onClick.AddListener(OnSelected);
        Click = action;
        this.weaponObjs = weaponObjs;
        for (int i = 0; i < weaponObjs.Count; i++)
        {
            // The first object whose name equals the weapon name wins; with no match, obj keeps
            // its inspector value.
            if (weaponObjs[i].name == weapon.WeaponName)
            {
                obj = weaponObjs[i];
                break;
            }
        }
    }
    public void OnSelected()
    {
        AudioSourceManager.Instance.PlayButtonSound("ButtonClick");	
        for(int i=0;i<weaponObjs.Count;i++)
        {
            weaponObjs[i].SetActive(false);
        }
        obj.SetActive(true);
        Click(weapon);
    }
}
