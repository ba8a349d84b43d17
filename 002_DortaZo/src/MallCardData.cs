/*
 * Holds one card offered in the shop: its IDs, price, bought count and remaining count. It also
 * supplies a comparer that orders shop cards by rarity from the card table, then by template ID.
 */
using Summoner;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ProtoBuf;

public class MallCardData : IWithID
{
    public int ID
    {
        get;
        private set;
    }

    public int TID
    {
        get;
        private set;
    }

    public int Price
    {
        get;
        private set;
    }

    //已经购买的数量
    public int BuyNum
    {
        get;
        private set;
    }

    public int BeLefeNum
    {
        get;
        private set;
    }

    /// <summary>
    /// Each built entry is also written to the error log with all its fields.
    /// </summary>
    public static MallCardData GetData(DortaZo.MallCardShow data)
    {
        MallCardData entity = new MallCardData();
        entity.ID = data.cardId;
        entity.TID = data.cardTId;
        entity.Price = data.price;
        entity.BuyNum = data.buyNum;
        entity.BeLefeNum = data.beLeftNum;
        GameLog.LogError(GameLog.GameLogType.Getting, string.Format("ID = {0}\n Price = {1}\n BuyNum = {2}\n BeLefeNum = {3}\n TID = {4}\n", entity.ID, entity.Price, entity.BuyNum, entity.BeLefeNum, entity.TID));
        return entity;
    }
}

public class MallCardComparer : IComparer<MallCardData>
{
    /// <summary>
    /// Null sorts before any card, and lower rarity sorts first: x of rarity 1 against y of rarity
    /// 3 gives -1. Equal rarity falls back to ascending TID, and only the same TID returns 0. Both
    /// TIDs must exist in the card table.
    /// </summary>
    public int Compare(MallCardData x, MallCardData y)
    {
        if (x == null && y == null)
            return 0;
        if (x == null)
            return -1;
        if (y == null)
            return 1;
        TD_CardsData a = TD_CardsDataManage.Instance.GetTD_CardsData(x.TID);
        TD_CardsData b = TD_CardsDataManage.Instance.GetTD_CardsData(y.TID);

        // b is compared with a, so a positive result means y is rarer and x goes first.
        int rarityCm = b.Rarity.CompareTo(a.Rarity);
        if (rarityCm > 0)
        {
            return -1;
        }

        if (rarityCm < 0)
        {
            return 1;
        }

        if (x.TID > y.TID)
        {
            return 1;
        }
        if (x.TID < y.TID)
        {
            return -1;
        }
        return 0;

    }
}
