/*
 * Wraps one chest on sale together with its price. It looks up the chest's item table row at build
 * time and derives the title, icon and currency names from it.
 */
using Summoner;
using UnityEngine;
using System;
using ProtoBuf;

public class MallChestData : IWithID
{
    public int ID
    {
        get;
        private set;
    }

    public int ChestId
    {
        get;
        private set;
    }


    public int Price
    {
        get;
        private set;
    }

    TD_ItemData TItem
    {
        get;
        set;
    }

    public static MallChestData GetData(int index, DortaZo.MallChestShow mcData)
    {
        MallChestData entity = new MallChestData();
        entity.ID = index;
        entity.ChestId = mcData.chestId;
        entity.Price = mcData.price;
        // TItem is not checked here; TitleName and BuyMoneyTypeName need it to be non-null.
        entity.TItem = TD_ItemDataManage.Instance.GetTD_ItemData(entity.ChestId);

        return entity;

    }

    public string TitleName
    {
        get
        {
            return TItem.Name;
        }
    }

    public string IconName
    {
        get
        {
            return "ItemIcon_" + ChestId;
        }
    }


    public string BuyMoneyTypeName
    {
        get
        {
            // Price holds colon-separated fields and only the first is used, so "2:100" gives
            // "MoneyType_2".
            string[] tmpData = TItem.Price.Split(':');
            return "MoneyType_" + tmpData[0];
        }
    }
}
