using CUIFrame;
using Summoner;
using UnityEngine;

/// <summary>
/// 大厅顶栏：玩家名字、等级、经验、杯数、金币和钻石，玩家数据变化时刷新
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
            Refresh();
        }
        else
        {
            Messenger<string, object, object>.RemoveListener(GameTools.ToName(MsgName.Common_GameDataChange), GameDataChangeEvent);
        }
    }

    private void GameDataChangeEvent(string propName, object newData, object oldData)
    {
        Refresh();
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
