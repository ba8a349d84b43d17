/*
 * Holds the arena, player and enemy names and a close callback for the battle-start board. The
 * names are filled either from current battle data or from given strings, and then the board is
 * opened. Close shuts the board and runs the stored callback.
 */
using System;
using UnityEngine;
using CUIFrame;

public class BattleStartMgr : Singleton<BattleStartMgr>
{
    private string _arenaName;
    private string _playerName;
    private string _enemyName;    
	private System.Action _closeEvent;

    public string AreanaName
    {
        get { return _arenaName; }
    }

    public string PlayerName
    {
        get { return _playerName; }
    }

    public string EnemyName
    {
        get { return _enemyName; }
    }
	
    public void Open(Action closeEvent = null)
    {
        var myPlayerData    = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData();
        var enemyPlayerData = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData();

        var tlevelData = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(SingletonMonoBehaviour<BattleManager>.Instance.MapLevel);

        // The entry music plays only when the map level has a level-data row.
        if (null != tlevelData )
            GameTools.PlaySound(tlevelData.EnterSceneMusic, 1f, 1f);

        // No level data gives an empty name. A Level above zero formats GENERAL_ARENA_LV with
        // MapLevel. Otherwise the level's own Name is localized.
        _arenaName  = null == tlevelData ? string.Empty : tlevelData.Level > 0 ? string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"), SingletonMonoBehaviour<BattleManager>.Instance.MapLevel) : GameTools.ToLanguage(tlevelData.Name);
        _playerName = myPlayerData.Name;
        _enemyName  = enemyPlayerData.Name;       
		_closeEvent = closeEvent;

	
		// The names are stored before opening, because the board reads them through these
		// properties when it initialises.
		UIMgr.Open(UIBoardType.BattleStartBoard);
    }

    public void Open(string areana, string player, string enemy, Action closeEvent = null)
    {
        _arenaName  = areana;
        _playerName = player;
        _enemyName  = enemy;
		_closeEvent = closeEvent;
		UIMgr.Open(UIBoardType.BattleStartBoard);
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.BattleStartBoard);

        if(null != _closeEvent)
        {
            _closeEvent();
        }
    }
}
