/*
 * Builds one currency shop entry from the server item. The cost comes from the cost item, and what
 * the entry gives is parsed from the dropShow text. It also carries the localized title and the
 * icon, effect and art resource names.
 */
using Summoner;
using UnityEngine;
using System;
using ProtoBuf;
public class MallMoneyData : IWithID
{
    public int ID
    {
        get;
        private set;
    }
    public int GemID
    {
        get;
        private set;
    }

    public DortaZo.ChangeItem CostItem
    {
        get;
        private set;
    }

    public int PriceCount
    {
        get;
        private set;
    }

    public ItemDropType CostMoneyType
    {
        get;
        private set;
    }

    public int GetMoneyCount
    {
        get;
        private set;
    }

    public ItemDropType GetMoneyType
    {
        get;
        private set;
    }
    public string TitleName
    {
        get;
        private set;
    }

    public string IconName
    {
        get;
        private set;
    }

    public string EffectName
    {
        get;
        private set;
    }

    public bool IsActiveityItem
    {
        get;
        set;
    }

    public string ArtsResourcesFile
    {
        get;
        private set;
    }

    public static MallMoneyData GetData(int index, DortaZo.ItemShow data)
    {
        MallMoneyData entity = new MallMoneyData();
        entity.ID = index;
        entity.GemID = data.id;
        entity.CostItem = data.cost;
        // The server name is a language key, turned into display text here.
        entity.TitleName = GameTools.ToLanguage(data.name);
        entity.IconName = data.icon;
        entity.EffectName = data.effect;
        entity.CostMoneyType = (ItemDropType)data.cost.type;
        entity.PriceCount = data.cost.num;
        entity.IsActiveityItem = data.activityFlag;
        entity.ArtsResourcesFile = data.ArtsResources;

        // dropShow holds the granted money type and amount, split by the first character of
        // AppConst.Separator. Fields "3" and "500" give type 3 and count 500.
        string[] show = data.dropShow.Split(AppConst.Separator[0]);
        if (show.Length>= 2)
        {
            int _costDropType = 0;
            // TryParse leaves 0 for a field that is not a number, so bad text yields type 0 or
            // count 0 instead of an exception.
            int.TryParse(show[0], out _costDropType);
            int _count = 0;
            int.TryParse(show[1], out _count);
            entity.GetMoneyType = (ItemDropType)_costDropType;
            entity.GetMoneyCount = _count;
        }
        else
        { 
            // With fewer than two fields, the error is logged and GetMoneyType and GetMoneyCount
            // keep their default 0.
            GameLog.LogError(GameLog.GameLogType.Getting, "[Error]MallMoneyData::GetData.data.dropShow can not split!");
        }

        return entity;
    }
}
