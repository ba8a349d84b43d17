/*
 * Shows a hero's tower info and what its next level brings, with an optional use button. The
 * static Show opens the board through UIMgr on first use and keeps the instance in a static field,
 * then fills the board and wires its buttons. CloseEvent clears that field before closing, so the
 * next Show opens the board again.
 */
using CUIFrame;
using UnityEngine;

public class HeroInfoBoard : UIBase
{
    #region ●参数变数
    [SerializeField]
    private PlayerProfileTowerInfoArea _heroTowerInfo;
    [SerializeField]
    private UILabel _nextDropLabel;

    [SerializeField]
    private GameObject _closeBtn;
    [SerializeField]
    private GameObject _mask;
    [SerializeField]
    private UILabel _useBtn;

    [SerializeField]
    private GameObject _background;
    [SerializeField]
    private GameObject _infoBtn;//文案说明按钮

    private System.Action _useEvent;

    private static HeroInfoBoard _instance;
    private static HeroInfoBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                // Opened lazily. The cached instance is reused until CloseEvent sets it back to
                // null.
                _instance = UIMgr.Open<HeroInfoBoard>(UIBoardType.HeroInfoBoard);
            }
            return _instance;
        }
    }
    #endregion

    #region ●接口区
    /// <summary>
    /// 对外的窗口切换接口。
    /// </summary>
    /// <param name="heroID">当前英雄卡牌的ID。</param>
    /// <param name="useEvent">当前的使用按钮事件。传入Null则不会显示使用按钮。</param>
    public static void Show(int heroID, System.Action useEvent = null)
    {
        Instance.Init(heroID, useEvent);
    }
    private void Init(int heroID, System.Action useEvent = null)
    {
        // Stored before SetBtnEvent, which reads it to decide whether the use button is visible.
        _useEvent = useEvent;
        SetInfo(heroID);
        SetBtnEvent(heroID);
    }
    #endregion
    #region ●面板变更
    private void SetInfo(int heroID)
    {
        int lv = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I);
        var heroData = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(heroID);
        _heroTowerInfo.SetInfo(lv, heroData);
        _nextDropLabel.text = GetNextLevelDrop(heroID);
    }
    private void SetBtnEvent(int heroID)
    {
        _useBtn.text = LocalizationManager.GENERAL_BTN_USE;
        _useBtn.gameObject.SetActive(null != _useEvent);
        // The use action runs before the board closes. The close button and the mask only close.
        UIEventListener.Get(_useBtn.gameObject).onClick = (GameObject go) =>
        {
            if (_useEvent != null)
            {
                _useEvent();
            }
            CloseEvent();
        };
        UIEventListener.Get(_closeBtn).onClick = (GameObject go) => { CloseEvent(); };
        UIEventListener.Get(_mask).onClick = (GameObject go) => { CloseEvent(); };
        UIEventListener.Get(_infoBtn).onClick = (GameObject go) => 
        {
            MessageTips.Show("功能暂未开放");
        };
    }
    private string GetNextLevelTips(int heroID)
    {
        ObjectData heroData = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(heroID);
        string heroName = heroData.QueryString(GameTools.ToName(DisplayType.Name_S));
        string heroLevel = string.Format(LocalizationManager.Text_LevelSpace, heroData.QueryString(GameTools.ToName(DisplayType.Level_I)));
        string upgradeTip = LocalizationManager.Hero_General_Tips_01;
        string upgradeEffect = GetNextLevelDrop(heroID);
        // Name, level, tip and next-level effect, separated by blank lines.
        string content = string.Format("{0}\n\n{1}\n\n{2}\n\n{3}", heroName, heroLevel, upgradeTip, upgradeEffect);
        return content;
    }
    /// <summary>
    /// There are three outcomes. A hero not yet owned shows the level that unlocks it. A hero with
    /// no data for the next level shows the max-level text. Otherwise the next level's reward is
    /// shown as name*count, so a hero at level 3 reads level 4's reward for this hero. If no reward
    /// is found, the result is an empty string.
    /// </summary>
    private string GetNextLevelDrop(int heroID)
    {
        ObjectData heroData = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(heroID);
        int heroLevel = heroData.QueryInt(GameTools.ToName(DisplayType.Level_I));
        string upgradeEffect = string.Empty;
        if (heroData.QueryInt(GameTools.ToName(DisplayType.IsHave_I)) == 0)
        {
            upgradeEffect = string.Format(GameTools.ToLanguage("GENERAL_UNLOCK_HERO"), TD_LevelDataManage.Instance.GetHeroUnlockLevel(heroID));
            return upgradeEffect;
        }
        TD_HeroLevelData nextLevelData = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(heroLevel + 1);
        if (nextLevelData == null)
        {
            upgradeEffect = LocalizationManager.GENERAL_MAX_HERO_LEVEL;
            return upgradeEffect;
        }
        ObjectData nextLevelDropData = nextLevelData.GetRewardData(heroID);
        if (nextLevelDropData == null) { return string.Empty; }
        upgradeEffect = GameTools.ToLanguage("GENERAL_NEXT_DROP") + nextLevelDropData.QueryString(GameTools.ToName(DisplayType.Name_S))
            + "*" + nextLevelDropData.QueryString(GameTools.ToName(DisplayType.Count_I));
        return upgradeEffect;
    }
    #endregion
    private void CloseEvent()
    {
        _instance = null;
        UIMgr.Close(UIBoardType.HeroInfoBoard);
    }
}
