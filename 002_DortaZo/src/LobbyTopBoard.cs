/*
 * Keeps the lobby top bar labels in step with player data through two messages. Any game data
 * change rewrites every label from GameMgr. A reward effect sets one label to a new total and may
 * open the level-up board. Listeners are added and removed in UpdateEvent, so both handlers fire
 * only while the board is registered.
 */
using CUIFrame;
using Summoner;
using UnityEngine;

/// <summary>
/// 大厅顶栏：玩家名字、等级、经验、杯数、金币和钻石，玩家数据变化时刷新；获得经验升级时显示升级界面
/// </summary>
public class LobbyTopBoard : UIBase
{
    [SerializeField]
    private UILabel _nameLabel;

    [SerializeField]
    private UILabel _levelLabel;

    [SerializeField]
    private UILabel _expLabel;

    [SerializeField]
    private UILabel _trophyLabel;

    [SerializeField]
    private UILabel _goldLabel;

    [SerializeField]
    private UILabel _gemsLabel;

    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Messenger<string, object, object>.AddListener(GameTools.ToName(MsgName.Common_GameDataChange), GameDataChangeEvent);
            Messenger<DataType, Vector3, Vector3>.AddListener(GameTools.ToName(MsgName.LobbyTop_PlayGetEffect), PlayGetEffectEvent);
            // Refreshing on registration fills the labels at once instead of waiting for the first
            // data change.
            Refresh();
        }
        else
        {
            Messenger<string, object, object>.RemoveListener(GameTools.ToName(MsgName.Common_GameDataChange), GameDataChangeEvent);
            Messenger<DataType, Vector3, Vector3>.RemoveListener(GameTools.ToName(MsgName.LobbyTop_PlayGetEffect), PlayGetEffectEvent);
        }
    }

    private void GameDataChangeEvent(string propName, object newData, object oldData)
    {
        // The changed property and its values are ignored; every label is read again, so one
        // handler covers all fields.
        Refresh();
    }

    /// <summary>
    /// 获得金币、钻石、经验：value为(新总量, 旧值, 等级)，标签显示新总量；经验达到该等级的升级经验且有下一级时显示升级界面
    /// </summary>
    private void PlayGetEffectEvent(DataType type, Vector3 value, Vector3 pos)
    {
        // The float total is truncated to int before it is shown.
        int total = (int)value.x;
        switch (type)
        {
            case DataType.Gold_I:
                _goldLabel.text = total.ToString();
                break;
            case DataType.Gems_I:
                _gemsLabel.text = total.ToString();
                break;
            case DataType.Exp_L:
                _expLabel.text = total.ToString();
                int level = (int)value.z;
                TD_LevelData levelData = TD_LevelDataManage.Instance.GetTD_LevelData(level);
                // Example: at level 5 needing 100 exp, a total of 120 shows the level-up board for
                // level 6, but only if level 6 exists in the table, so the top level never
                // triggers it.
                if (null != levelData && total >= levelData.Exp && null != TD_LevelDataManage.Instance.GetTD_LevelData(level + 1))
                {
                    PlayerLevelUpBoard.Show(level + 1);
                }
                break;
        }
    }

    private void Refresh()
    {
        GameMgr gameMgr = SingletonMonoBehaviour<GameMgr>.Instance;
        _nameLabel.text = gameMgr.QueryString(DataType.Name_S);
        _levelLabel.text = gameMgr.QueryInt(DataType.Level_I).ToString();
        _expLabel.text = gameMgr.QueryInt(DataType.Exp_L).ToString();
        _trophyLabel.text = gameMgr.QueryInt(DataType.Trophy_I).ToString();
        _goldLabel.text = gameMgr.QueryInt(DataType.Gold_I).ToString();
        _gemsLabel.text = gameMgr.QueryInt(DataType.Gems_I).ToString();
    }
}
