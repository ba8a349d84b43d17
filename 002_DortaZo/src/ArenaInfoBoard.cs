/*
 * Fills the info popup for one arena level. It reads the level chosen through
 * ArenaBoardMgr.OpenInfoBoard, then looks up that level's competitive data and the
 * "ArenaVictoryNum" config. It sets the title, victory gold and reward-count labels, then sets up
 * six chest slots and four donation rows. Clicking a chest slot moves the shared ArenaChestInfo
 * popup to that slot's info point and fills it with that chest's item data. The mask and the close
 * button both close the board through the manager.
 */
using System;
using UnityEngine;
using CUIFrame;

/// <summary>
/// 錦標賽的箱子監看界面
/// </summary>
public class ArenaInfoBoard : UIBase
{
    [SerializeField]
    private GameObject btn_mask;

    [SerializeField]
    private GameObject btn_close;

    [SerializeField]
    private ArenaChestInfo chestInfo;

    [SerializeField]
    private SimpleChestItem FreeChest;

    [SerializeField]
    private SimpleChestItem CommonChest;

    [SerializeField]
    private SimpleChestItem GoldenChest;

    [SerializeField]
    private SimpleChestItem EpicChest;

    [SerializeField]
    private SimpleChestItem RareChest;

    [SerializeField]
    private SimpleChestItem SilverChest;

    [SerializeField]
    private SimpleRequestDonaInfo rd_requestNormal;

    [SerializeField]
    private SimpleRequestDonaInfo rd_requestRare;

    [SerializeField]
    private SimpleRequestDonaInfo rd_donaNormal;

    [SerializeField]
    private SimpleRequestDonaInfo rd_donaRare;

    [SerializeField]
    private UILabel lb_title;

    [SerializeField]
    private UILabel lb_goldReward;

    [SerializeField]
    private UILabel lb_rewardTimes;

    /// <summary>
    /// Copied from ArenaBoardMgr.openedInfoLevel when the board opens.
    /// </summary>
    private int arenaLevel;

    private TD_CompetitiveLevelData data;

    /// <summary> 寶箱類型 </summary>
    private BattleChestType type;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    private void Init()
    {
        arenaLevel = ArenaBoardMgr.Instance.openedInfoLevel;

        lb_title.text = string.Format(LocalizationManager.ArenaLevel, arenaLevel);
        TD_CommonConfigData vTimes = null;

        // A lookup failure is logged with the level and the exception text. The method does not
        // return early.
        try
        {
            data = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(arenaLevel);
            vTimes = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("ArenaVictoryNum");
        }
        catch (Exception e)
        {
            GameLog.LogError(GameLog.GameLogType.TBD, "[Error] CompetitiveData Not Found Level = " + arenaLevel + " = " + e);
        }
        
        lb_goldReward.text = GetGoldValue(data.VictoryGold);
        lb_rewardTimes.text = string.Format(LocalizationManager.VictoryRewardTimes, vTimes.Value);


        UIEventListener.Get(btn_mask).onClick = (go) =>
        {
            ArenaBoardMgr.Instance.CloseInfoBoard();
        };

        UIEventListener.Get(btn_close).onClick = (go) =>
        {
            ArenaBoardMgr.Instance.CloseInfoBoard();
        };

        SetChestItems();
    }

    /// <summary>
    /// 顯示金幣數量
    /// </summary>
    /// <param name="dataValue"></param>
    /// <returns></returns>
    private string GetGoldValue(string dataValue)
    {
        // Splits on the first character of AppConst.Separator and keeps the last piece. If the
        // separator were ',', "2,300" would give "300"; a value with no separator comes back
        // whole.
        var vals = dataValue.Split(AppConst.Separator[0]);
        return vals[vals.Length -1];
    }

    /// <summary>
    /// 設置寶箱的道具
    /// </summary>
    private void SetChestItems()
    {
        // The chest calls do not depend on one another; each one looks up its own item id in the
        // level record.
        SetEpicChestInfo();
        SetFreeChestInfo();
        SetCommonChestInfo();
        SetGoldChestInfo();
        SetRareChestInfo();
        SetSilverChestInfo();

        // The four donation rows receive raw fields from the level record.
        rd_requestNormal.SetInfo(data.RequireCommonDonation);
        rd_requestRare.SetInfo(data.RequireRareDonation);
        rd_donaNormal.SetInfo(data.CommonDonation);
        rd_donaRare.SetInfo(data.RareDonation);
    }

    /// <summary>
    /// info button
    /// </summary>
    /// <param name="sci"></param>
    /// <param name="idata"></param>
    private void SetInfoBtn(SimpleChestItem sci, TD_ItemData idata)
    {
        // The lambda captures sci and idata, so each chest opens the popup with its own data. The
        // popup is placed at the slot's info point before SetInfo fills and sizes it.
        UIEventListener.Get(sci.gameObject).onClick = (go) =>
        {
            chestInfo.transform.position = sci.GetInfoPoint().position;
            chestInfo.gameObject.SetActive(true);
            chestInfo.SetInfo(idata);
        };
    }

    private void SetFreeChestInfo()
    {
        // The local data shadows the field: this.data is the level record, and data is the chest's
        // item record. A null item leaves the slot without a count or a click handler.
        var data = TD_ItemDataManage.Instance.GetTD_ItemData(this.data.FreeChest);

        if(data != null)
        {
            // Drop key ItemDropType.Card must exist and hold an integer, or this throws.
            FreeChest.Setup(int.Parse(data.GetDropInfo()[(int)ItemDropType.Card]));
            SetInfoBtn(FreeChest, data);
        }
        
    }

    private void SetCommonChestInfo()
    {
        var data = TD_ItemDataManage.Instance.GetTD_ItemData(this.data.CommonChest);

        if (data != null)
        {
            CommonChest.Setup(int.Parse(data.GetDropInfo()[(int)ItemDropType.Card]));

            SetInfoBtn(CommonChest, data);
        }

    }

    private void SetGoldChestInfo()
    {
        var data = TD_ItemDataManage.Instance.GetTD_ItemData(this.data.GoldChest);
        if (data != null)
        {
            GoldenChest.Setup(int.Parse(data.GetDropInfo()[(int)ItemDropType.Card]));
            SetInfoBtn(GoldenChest, data);
        }
    }

    private void SetRareChestInfo()
    {
        var data = TD_ItemDataManage.Instance.GetTD_ItemData(this.data.RareChest);

        if (data != null)
        {
            RareChest.Setup(int.Parse(data.GetDropInfo()[(int)ItemDropType.Card]));
            SetInfoBtn(RareChest, data);
        }
    }

    private void SetEpicChestInfo()
    {
        var data = TD_ItemDataManage.Instance.GetTD_ItemData(this.data.EpicChest);

        if (data != null)
        {
            EpicChest.Setup(int.Parse(data.GetDropInfo()[(int)ItemDropType.Card]));
            SetInfoBtn(EpicChest, data);
        }
    }

    private void SetSilverChestInfo()
    {
        var data = TD_ItemDataManage.Instance.GetTD_ItemData(this.data.SilverChest);

        if (data != null)
        {
            SilverChest.Setup(int.Parse(data.GetDropInfo()[(int)ItemDropType.Card]));
            SetInfoBtn(SilverChest, data);
        }
    }
}
