/*
 * Shows the hero card with an experience bar and two lists of tower stats, one for the king tower
 * and one for the arena towers. Both lists are computed by TowerInfo from the player level and the
 * hero's TID, and each entry is rendered by a TowerInfoItem cloned from a template.
 */
using UnityEngine;

/// <summary>
/// Class: PlayerProfileTowerInfoArea
/// 
/// Created: 2016/11/3 14:38
/// 
/// Description:玩家信息界面塔信息区
/// </summary>
public class PlayerProfileTowerInfoArea : MonoBehaviour
{
    /// <summary>
    /// Item limit and cell width and height, passed unchanged to both UIList constructors.
    /// </summary>
    [SerializeField] private int _countLimit;
    [SerializeField] private int _width;
    [SerializeField] private int _height;
    [SerializeField] private SlotBase _heroSlot;
    [SerializeField] private UISlider _heroExpSlider;
    [SerializeField] private Transform _kingTowerRoot;
    [SerializeField] private Transform _arenaTowersRoot;
    [SerializeField] private TowerInfoItem _kingTowerInfoItemTemplate;
    [SerializeField] private TowerInfoItem _arenaTowerInfoItemTemplate;

    private UIList<TowerInfoItem, ICardInfo> _kingTowerInfoItem;

    private UIList<TowerInfoItem, ICardInfo> _arenaTowerInfoItem;

    private UIList<TowerInfoItem, ICardInfo> KingTowerInfoItem
    {
        get
        {
            // Created on first use from the king tower template. Later calls reuse the same list.
            return _kingTowerInfoItem ?? (_kingTowerInfoItem = new UIList<TowerInfoItem, ICardInfo>(_kingTowerInfoItemTemplate, _countLimit, _width, _height));
        }
    }

    private UIList<TowerInfoItem, ICardInfo> ArenaTowerInfoItem
    {
        get
        {
            return _arenaTowerInfoItem ?? (_arenaTowerInfoItem = new UIList<TowerInfoItem, ICardInfo>(_arenaTowerInfoItemTemplate, _countLimit, _width, _height));
        }
    }

    public void SetInfo(int playerLevel, ObjectData heroData)
    {
        // Without hero data the method logs an error and returns, leaving the previous display
        // unchanged.
        if (heroData == null)
        {
            Debug.LogError("[Error]PlayerProfileTowerInfoArea::SetInfo. heroData is not exist!");
            return;
        }
        int heroTID = heroData.QueryInt(GameTools.ToName(DisplayType.TID));
        this.SetHeroInfo(heroData);
        // The king tower is filled before the arena towers. Each list item receives one info entry
        // through TowerInfoItem.SetInfo.
        var kingTowerInfo = TowerInfo.GetKingTowerInfo(playerLevel, heroTID);
        KingTowerInfoItem.SetInfo(kingTowerInfo, (slot, info, index) => slot.SetInfo(info));
        var arenaTowerInfo = TowerInfo.GetArenaTowerInfo(playerLevel, heroTID);
        ArenaTowerInfoItem.SetInfo(arenaTowerInfo, (slot, info, index) => slot.SetInfo(info));
    }

    private void SetHeroInfo(ObjectData heroData)
    {
        this._heroSlot.SetInfo(heroData);
        float count = heroData.QueryFloat(GameTools.ToName(DisplayType.Count_I));
        float maxCount = heroData.QueryFloat(GameTools.ToName(DisplayType.MaxCount_I));
        // The bar is filled from count over maxCount and capped at 1. Examples: 30 of 50 gives
        // 0.6, 60 of 50 gives 1, and a maxCount of 0 or less shows a full bar.
        if (maxCount > 0)
        {
            float percent = GameTools.SafeDivide(count, maxCount);
            this._heroExpSlider.value = percent >= 1 ? 1 : percent;
        }
        else
        {
            this._heroExpSlider.value = 1;
        }
    }
}
