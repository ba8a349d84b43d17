/*
 * Shows the player-level-up board: the new level, growth rows for the king and arena towers, and,
 * when that level unlocks a hero, the hero and its head-portrait icon. Show opens the board lazily
 * through the static Instance and runs Init. The next button closes it and clears the cached
 * instance. Each tower row is a LevelUpTowerInfoItem that maps an info type to a growth value from
 * the common config.
 */
using System.Collections.Generic;

using UnityEngine;

using DortaZo;

using CUIFrame;
using Summoner;

public class LevelUpTowerInfoItem : MonoBehaviour
{
    [SerializeField]
    private UISprite _iconSprite;

    [SerializeField]
    private UILabel _titleLabel;

    [SerializeField]
    private UILabel _valueLabel;

    /// <summary>
    /// Picks the config key from the info type and from whether the row belongs to the king tower;
    /// Spawn_Level uses a single key for both towers.
    /// </summary>
    public void SetInfo(ICardInfo info, bool isKingTower)
    {
        TD_CommonConfigData commonData = null; 
        string commonConfigKey = string.Empty;

        switch (info.Type)
        {
            case CardInfoType.HP:
                commonConfigKey = !isKingTower ? "Hero_Secondary_GrowthRate_HP" : "Hero_Primary_GrowthRate_HP";
                break;
            case CardInfoType.Harm:
                commonConfigKey = !isKingTower ? "Hero_Secondary_GrowthRate_Harm" : "Hero_Primary_GrowthRate_Harm";
                break;
            case CardInfoType.AreaHarm:
                commonConfigKey = !isKingTower ? "Hero_Secondary_GrowthRate_AreaHarm" : "Hero_Primary_GrowthRate_AreaHarm";
                break;
            case CardInfoType.Spawn_Level:
                commonConfigKey = "Hero_Primary_GrowthRate_Creature";
                break;
            default:
                // Unknown types are logged and the row's icon and labels are left as they were.
                GameLog.LogError(GameLog.GameLogType.Action, "[Error]LevelUpTowerInfoItem::SetInfo info.type is not recognized type = " + info.Type);
                return;
        }

        commonData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData(commonConfigKey);

        _iconSprite.spriteName = info.Icon;
        _titleLabel.text = info.Info;
        // Values get a percent sign except for Spawn_Level, so a stored value of 10 on an HP row
        // shows "10%".
        _valueLabel.text = commonData.Value + (info.Type != CardInfoType.Spawn_Level ? "%" : string.Empty);
    }
}

public class PlayerLevelUpBoard : UIBase
{
    #region 字段
    [SerializeField]
    private Transform _infoRoot;
    [SerializeField]
    private Transform _heroSlotRoot;

    [SerializeField]
    private GameObject _nextBtn;

    [SerializeField]
    private UILabel _playerLevelLabel;

    [SerializeField]
    private SlotBase _heroSlot;
    [SerializeField]
    private UISprite _unlockHeroIcon;
    [SerializeField]
    private GameObject _nextLabel;

    [SerializeField]
    private LevelUpTowerInfoItem _kingTowerInfoItemTemplate;
    [SerializeField]
    private LevelUpTowerInfoItem _arenaTowerInfoItemTemplate;

    [SerializeField]
    private Animation _boardAnimation;

    private bool _isUnlockHero;

    private UIList<LevelUpTowerInfoItem, ICardInfo> _kingTowerInfoItem;
    private UIList<LevelUpTowerInfoItem, ICardInfo> _arenaTowerInfoItem;
    #endregion

    #region 属性

    UIList<LevelUpTowerInfoItem, ICardInfo> KingTowerInfoItem
    {
        // Both lists are created on first use from their templates and reused by later Show calls.
        get { return _kingTowerInfoItem ?? (_kingTowerInfoItem = new UIList<LevelUpTowerInfoItem, ICardInfo>(_kingTowerInfoItemTemplate, 2, 240, 77, 0)); }
    }

    UIList<LevelUpTowerInfoItem, ICardInfo> ArenaTowerInfoItem
    {
        get { return _arenaTowerInfoItem ?? (_arenaTowerInfoItem = new UIList<LevelUpTowerInfoItem, ICardInfo>(_arenaTowerInfoItemTemplate, 2, 240, 77, 0)); }
    }

    private static PlayerLevelUpBoard _instance;
    private static PlayerLevelUpBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<PlayerLevelUpBoard>(UIBoardType.PlayerLevelUpBoard);
            }

            return _instance;
        }
    }
    #endregion

    #region UI关闭
    private static void CloseEvent()
    {
        // Clearing the cached instance first means the next Show opens a fresh board through
        // UIMgr.
        _instance = null;
        UIMgr.Close(UIBoardType.PlayerLevelUpBoard);
    }
    #endregion

    public static void Show(int showLevel)
    {
        Instance.Init(showLevel);
    }

    void Init(int showLevel)
    {
        // The hero slot is hidden at the start of each Init; SetHeroInfo fills it only when the
        // level unlocks a hero.
        _heroSlot.gameObject.SetActive(false);
        SetLabel(showLevel);
        SetTowerInfo(showLevel);
        SetBtnEvent();

        // The clip depends on the result: _1 when a hero was set up, _2 otherwise, including after
        // any failed lookup.
        if (SetHeroInfo(showLevel))
        {
            _boardAnimation.Play("PlayerLevelUpBoard_1");
        }
        else
        {
            _boardAnimation.Play("PlayerLevelUpBoard_2");
        }
    }

    private void SetBtnEvent()
    {
        UIEventListener listen = UIEventListener.Get(_nextBtn);
        listen.onClick = go => { CloseEvent(); };
    }

    private void SetLabel(int showLevel)
    {
        _playerLevelLabel.text = showLevel.ToString();
    }

    private void SetTowerInfo(int showLevel)
    {
        // Both tower lists are computed for the current team hero at the shown level.
        int heroID = GameMgr.Instance.GetCurrentTeamHero().ID;
        List<ICardInfo> kingList = TowerInfo.GetLevelUpKingTowerInfo(showLevel, heroID);
        List<ICardInfo> arenaList = TowerInfo.GetLevelUpArenaTowerInfo(showLevel, heroID);

        KingTowerInfoItem.SetInfo(kingList,
                                  (slot, info, index) =>
                                  {
                                      slot.SetInfo(info, true);
                                  });
        ArenaTowerInfoItem.SetInfo(arenaList,
                                   (slot, info, index) =>
                                   {
                                       slot.SetInfo(info, false);
                                   });
    }

    private bool SetHeroInfo(int showLevel)
    {
        var tdLevel = TD_LevelDataManage.Instance.GetTD_LevelData(showLevel);
        if (tdLevel == null)
        {
            Debug.LogError("[Error]PlayerLevelUpBoard::SetHeroInfo. levelData is not exist!");
            return false;
        }

        int tdHeroID = tdLevel.ActiveHeroId;
        // A non-positive ActiveHeroId means this level unlocks no hero; this returns false without
        // logging.
        if (tdHeroID <= 0)
        {
            return false;
        }

        var tdHeroData = TD_HeroDataManage.Instance.GetTD_HeroData(tdHeroID);
        if (tdHeroData == null)
        {
            Debug.LogError("[Error]PlayerLevelUpBoard::SetHeroInfo. heroData is not exist!");
            return false;
        }

        // Hero-level data is read at level 1 to get the rewards listed for this hero.
        var tdHeroLevelData = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(1);
        if (tdHeroLevelData == null)
        {
            Debug.LogError("[Error]PlayerLevelUpBoard::SetHeroInfo. heroLevelData is not exist!");
            return false;
        }

        List<ChangeItem> rewards = tdHeroLevelData.GetHeroLevelUpRewards(tdHeroID);
        // Finds the first ICON reward, and if there is none, count stays 0 and the first reward is
        // used. Rewards [GOLD, ICON] give index 1, and [GOLD, CARD] give index 0.
        int count = 0;
        for (int i = 0, max = rewards.Count; i < max; ++i)
        {
            if (rewards[i].type == CHANGETYPE.ICON)
            {
                count = i;
                break;
            }
        }

        var _icon = rewards[count];

        var tdHeadPortrait = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(_icon.id);

        if (tdHeadPortrait == null)
        {
            Debug.LogError("[Error]PlayerLevelUpBoard::SetHeroInfo. headPortraitData is not exist!");
            return false;
        }

        _unlockHeroIcon.spriteName = tdHeadPortrait.IconName;

        // The hero slot is filled from the hero table row, converted by Formatfactory.
        _heroSlot.SetInfo(Formatfactory.GetHeroData(tdHeroData));
        

        return true;
    }
}
