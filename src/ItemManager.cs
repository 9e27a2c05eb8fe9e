/*
 * Runs the item loadout screen. Tapping an item adds its fixed price to a running total and its
 * store ID to a shared equip list, and tapping it again takes both back out. Items are numbered 1
 * to 7, and each number picks one ItemPrice field, one UserInfo store ID and the flag
 * m_bItemUsedState[number - 1]. Start must run first, because ItemInit writes the prices that
 * every other method reads and clears the shared flags. The equip list, the flags and
 * m_iCurrentEquipItemPrice are static, so other scripts see the selection; MaxPrice only drives
 * this screen's total label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public enum ITEM_LIST { DAMAGE_UP, ATTACK_INCREASE, RECOVER, RANGE_INCREASE, SHILED, SUMMON_ARCHER, SUMMON_WIZARD }
    /// <summary>
    /// Store IDs of the selected items, in selection order. Being static, the list outlives this
    /// component, and it is cleared again both by Start here and by MainManager.Start.
    /// </summary>
    public static ArrayList arr_ItemEquip = new ArrayList();
    /// <summary>
    /// One flag per item, where slot = item number minus 1; the array is sized by
    /// Global.MaxItemCount when the class is first used.
    /// </summary>
    public static bool[] m_bItemUsedState = new bool[Global.MaxItemCount];

    public UILabel lbl_MaxPrice;
    public UILabel lbl_ItemName;
    public UILabel lbl_ItemPrice;
    public UILabel lbl_ItemDetail;
    /// <summary>
    /// Fixed price tags for items 1 to 7, filled once by ItemInit.
    /// </summary>
    public UILabel lbl_ItemPrice_01;
    public UILabel lbl_ItemPrice_02;
    public UILabel lbl_ItemPrice_03;
    public UILabel lbl_ItemPrice_04;
    public UILabel lbl_ItemPrice_05;
    public UILabel lbl_ItemPrice_06;
    public UILabel lbl_ItemPrice_07;

    public MainManager _mainManager;
    /// <summary>
    /// Running total for this screen only. It rises and falls together with the static
    /// m_iCurrentEquipItemPrice, but Start resets only this one to 0.
    /// </summary>
    int MaxPrice;
    /// <summary>
    /// ItemPrice is a struct stored in this field, so ItemInit's writes land directly in it and
    /// persist.
    /// </summary>
    public ItemPrice _itemPrice;

    /// <summary>
    /// Per-item effect amounts, exposed as statics for other scripts.
    /// </summary>
    public static int ITEM_INCLEASE_DAMAGE_VALUE = 50;
    public static float ITEM_INCLEASE_ATTACKSPEED_VALUE = 0.2f;
    public static int ITEM_INCLEASE_HP_VALUE = 100;
    public static float ITEM_INCLEASE_ATTACKDISTANCE_VALUE = 0.5f;

    /// <summary>
    /// Summed price of the selected items, shared beyond this screen. ItemDescription grows it and
    /// ItemSelectClear shrinks it.
    /// </summary>
    public static int m_iCurrentEquipItemPrice = 0;

    // Use this for initialization
    void Start()
    {
        // Prices must be set before MaxPrice is shown or any selection is priced.
        ItemInit();

        MaxPrice = 0;
        lbl_MaxPrice.text = Utility.SetComma(MaxPrice);

        arr_ItemEquip.Clear();
    }

    /// <summary>
    /// Selects item 1 to 7. It shows the item's localized name, price and details, adds its price
    /// to both totals and adds its store ID to arr_ItemEquip. Example: selecting 1 and then 5 gives
    /// MaxPrice 800 + 1200 = 2000. The flag is not checked first, so calling this twice for the
    /// same item counts its price twice and lists its ID twice.
    /// </summary>
    public void ItemDescription(int _itemIndex)
    {
        Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("equip");

        switch (_itemIndex)
        {
            case 1:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(87);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_01);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(88);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_01;
                MaxPrice += _itemPrice.ItemIndex_01;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_01);
                break;
            case 2:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(89);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_02);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(90);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_02;
                MaxPrice += _itemPrice.ItemIndex_02;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_02);
                break;
            case 3:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(91);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_03);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(92);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_03;
                MaxPrice += _itemPrice.ItemIndex_03;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_03);
                break;
            case 4:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(93);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_04);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(94);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_04;
                MaxPrice += _itemPrice.ItemIndex_04;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_04);
                break;
            case 5:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(95);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_05);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(96);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_05;
                MaxPrice += _itemPrice.ItemIndex_05;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_05);
                break;
            case 6:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(97);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_06);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(98);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_06;
                MaxPrice += _itemPrice.ItemIndex_06;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_06);
                break;
            case 7:
                lbl_ItemName.text = Cs_Localization.Instance.GetText(99);
                lbl_ItemPrice.text = Utility.SetComma(_itemPrice.ItemIndex_07);
                lbl_ItemDetail.text = Cs_Localization.Instance.GetText(100);
                m_iCurrentEquipItemPrice += _itemPrice.ItemIndex_07;
                MaxPrice += _itemPrice.ItemIndex_07;
                arr_ItemEquip.Add(UserInfo.Instance.STORE_ID_ITEM_07);
                break;
        }

        // This runs for any index, including one the switch skipped. Index 0 throws
        // IndexOutOfRangeException here, after the sound has already played.
        m_bItemUsedState[_itemIndex - 1] = true;
        lbl_MaxPrice.text = Utility.SetComma(MaxPrice);
    }

    /// <summary>
    /// Undoes ItemDescription for one item: it resets the detail panel to its empty state,
    /// subtracts the price from both totals and removes the store ID. ArrayList.Remove drops only
    /// the first matching ID and does nothing if the ID is absent, but the price is subtracted
    /// either way. Calling this for an unselected item can therefore push the totals below zero.
    /// </summary>
    public void ItemSelectClear(int _itemIndex)
    {
        Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("equip");

        lbl_ItemName.text = Cs_Localization.Instance.GetText(190);
        lbl_ItemPrice.text = "0";
        lbl_ItemDetail.text = string.Empty;
        switch (_itemIndex)
        {
            case 1:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_01;
                MaxPrice -= _itemPrice.ItemIndex_01;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_01);
                break;
            case 2:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_02;
                MaxPrice -= _itemPrice.ItemIndex_02;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_02);
                break;
            case 3:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_03;
                MaxPrice -= _itemPrice.ItemIndex_03;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_03);
                break;
            case 4:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_04;
                MaxPrice -= _itemPrice.ItemIndex_04;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_04);
                break;
            case 5:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_05;
                MaxPrice -= _itemPrice.ItemIndex_05;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_05);
                break;
            case 6:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_06;
                MaxPrice -= _itemPrice.ItemIndex_06;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_06);
                break;
            case 7:
                m_iCurrentEquipItemPrice -= _itemPrice.ItemIndex_07;
                MaxPrice -= _itemPrice.ItemIndex_07;
                arr_ItemEquip.Remove(UserInfo.Instance.STORE_ID_ITEM_07);
                break;
        }

        lbl_MaxPrice.text = Utility.SetComma(MaxPrice);
        m_bItemUsedState[_itemIndex-1] = false;
    }

    /// <summary>
    /// Sets the seven prices, writes each one into its shop label, blanks the detail panel and
    /// clears every used flag. For example, item 6's label is built from 1600.
    /// </summary>
    void ItemInit()
    {
        _itemPrice.ItemIndex_01 = 800;
        _itemPrice.ItemIndex_02 = 800;
        _itemPrice.ItemIndex_03 = 960;
        _itemPrice.ItemIndex_04 = 960;
        _itemPrice.ItemIndex_05 = 1200;
        _itemPrice.ItemIndex_06 = 1600;
        _itemPrice.ItemIndex_07 = 1600;

        lbl_ItemPrice_01.text = Utility.SetComma(_itemPrice.ItemIndex_01);
        lbl_ItemPrice_02.text = Utility.SetComma(_itemPrice.ItemIndex_02);
        lbl_ItemPrice_03.text = Utility.SetComma(_itemPrice.ItemIndex_03);
        lbl_ItemPrice_04.text = Utility.SetComma(_itemPrice.ItemIndex_04);
        lbl_ItemPrice_05.text = Utility.SetComma(_itemPrice.ItemIndex_05);
        lbl_ItemPrice_06.text = Utility.SetComma(_itemPrice.ItemIndex_06);
        lbl_ItemPrice_07.text = Utility.SetComma(_itemPrice.ItemIndex_07);

        lbl_ItemName.text = Cs_Localization.Instance.GetText(190);
        lbl_ItemPrice.text = "0";
        lbl_ItemDetail.text = string.Empty;
        for (int i = 0; i < Global.MaxItemCount; i++)
        {
            m_bItemUsedState[i] = false;
        }
        
    }

    /// <summary>
    /// Returns true when MY_GOLD covers this one item's price; it does not add MaxPrice or any
    /// other selection. Example: with 900 gold, item 1 (800) passes and item 3 (960) fails. Any
    /// number outside 1 to 7 falls through to true.
    /// </summary>
    public bool bHaveCheckMoney(int _itemIndex)
    {
        switch (_itemIndex)
        {
            case 1:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_01)
                    return false;
                break;
            case 2:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_02)
                    return false;
                break;
            case 3:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_03)
                    return false;
                break;
            case 4:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_04)
                    return false;
                break;
            case 5:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_05)
                    return false;
                break;
            case 6:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_06)
                    return false;
                break;
            case 7:
                if (UserInfo.Instance.MY_GOLD < _itemPrice.ItemIndex_07)
                    return false;
                break;
        }

        return true;
    }

    /// <summary>
    /// Holds one price per item number. As a struct it is copied on assignment, so writes must go
    /// through the _itemPrice field itself.
    /// </summary>
    public struct ItemPrice
    {
        public int ItemIndex_01;
        public int ItemIndex_02;
        public int ItemIndex_03;
        public int ItemIndex_04;
        public int ItemIndex_05;
        public int ItemIndex_06;
        public int ItemIndex_07;
    }
}
