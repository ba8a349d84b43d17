/*
 * Shows the PVP battle-end results panel, reading every value from the BattleEndMgr singleton.
 * Opening runs in two stages. When the opening starts, every result element is hidden. When it
 * ends, the close button is bound, texts, icons, stars, chest and hero reward are filled in, a
 * reveal coroutine starts and the result sound plays. The coroutine then lifts the info block,
 * shows the winner marker and switches on the gold, cup, hero and chest elements according to what
 * the manager holds.
 */
using System.Collections;
using DortaZo;
using UnityEngine;

public class BattleEndBoard : CUIFrame.UIBase
{
    private const string _modelTextureID = "BattleEndBoardChestID";

    [SerializeField]
    private UIWidget _root;
    [SerializeField]
    private GameObject _playerInfoRoot;
    [SerializeField]
    private GameObject _playerInfo;
    [SerializeField]
    private GameObject _enemyInfo;

	[SerializeField]
	private GameObject _playerWinnerEffect;
	[SerializeField]
	private GameObject _enemyWinnerEffect;

    [SerializeField]
    private UILabel _playerNameLab;
    [SerializeField]
    private UILabel _playerUnionLab;
    [SerializeField]
	private UISprite _playerUnionSpr;
    [SerializeField]
	private GameObject _playerWinner;
    [SerializeField]
    private GameObject[] _playerStarts;
    [SerializeField]
    private UILabel _enemyNameLab;
    [SerializeField]
    private UILabel _enemyUnionLab;
    [SerializeField]
	private UISprite _enemyUnionSpr;
    [SerializeField]
	private GameObject _enemyWinner;
    [SerializeField]
    private GameObject[] _enemyStarts;
    [SerializeField]
    private UILabel _drawLab;
    [SerializeField]
    private UILabel _goldLabel;
    [SerializeField]
    private UILabel _playerCupLab;

    [SerializeField]
	private GameObject _chestRoot;
    [SerializeField]
	private Model3DItem _chestModel;
    [SerializeField]
    private UILabel _chestArenaLevelLabel;
    [SerializeField]
    private UILabel _chestLab;

    [SerializeField]
    private UILabel _closeBtn;

    [SerializeField]
    private SlotBase _heroSlot;
    [SerializeField]
	private GameObject _heroLvUpLabel;
    [SerializeField]
	private UISprite _heroLvUpItemIcon;
    [SerializeField]
    private UILabel _heroLvUpItemCountLabel;

	/// <summary>
	/// Hides everything first, so nothing from an earlier result shows while the board animates in;
	/// filling happens later in EndOpenEvent.
	/// </summary>
	public override void StartOpenEvent()
	{
		base.StartOpenEvent();
        InitStartOpen();
	}
	public override void StartCloseEvent()
	{
		base.StartCloseEvent();
	}
	protected override void EndOpenEvent()
	{
		base.EndOpenEvent();
		InitEndOpen();
		
	}
    #region init

    private void InitStartOpen()
    {
        _root.alpha = 0;
        _playerInfoRoot.gameObject.SetActive(false);
        _playerCupLab.gameObject.SetActive(false);
        _chestRoot.gameObject.SetActive(false);
        _closeBtn.gameObject.SetActive(false);
		_playerWinner.SetActive(false);
		_enemyWinner.SetActive(false);
        _drawLab.gameObject.SetActive(false);
        // The hero slot and level-up icon stay hidden until PlayObject decides, for PVP only,
        // whether to show them.
        _heroSlot.gameObject.SetActive(false);
        _heroLvUpItemIcon.gameObject.SetActive(false);
    }

	void InitEndOpen()
	{
        // onClick is assigned, not added, so reopening the board replaces the handler instead of
        // stacking a second one.
        SetBtnEvent();

        InitActive();
        SetLabAndSpr();
        SetHeroLvUpChangeItem();
        StartCoroutine(PlayObject());

        PlaySound();
	}


    private void PlaySound()
    {
        // WinType is a plain int, so each enum case is cast; any value other than WIN, NEGA or
        // DRAW plays no sound.
        switch(Singleton<BattleEndMgr>.Instance.WinType)
        {
            case (int)BattlePK.WinType.WIN:
                GameTools.PlayCommonConfigSound("Sound_UI_Battle_Victory");
                break;
            case (int)BattlePK.WinType.NEGA:
                GameTools.PlayCommonConfigSound("Sound_UI_Battle_Defeat");
                break;
            case (int)BattlePK.WinType.DRAW:
                GameTools.PlayCommonConfigSound("Sound_UI_Battle_Draw");
                break;
            default:
            break;
        }
    }

    void SetBtnEvent()
    {
        UIEventListener.Get(_closeBtn.gameObject).onClick =
            go =>
        {
            // The board does not close itself; it broadcasts the OnCloseBattleEndBtn input and
            // leaves closing to whatever handles that event.
            Summoner.Messenger<GameInputType>.Broadcast(MsgName.GameFSMInputEvent.ToName(), GameInputType.OnCloseBattleEndBtn);
        };
    }

    void InitActive()
	{
        _playerInfoRoot.gameObject.SetActive(true);
        SetAllStartDisable(_playerStarts);
        SetAllStartDisable(_enemyStarts);
    }
    void SetLabAndSpr()
    {
        _playerNameLab.text = Singleton<BattleEndMgr>.Instance.Player.Name;
        _playerUnionLab.text = !string.IsNullOrEmpty(Singleton<BattleEndMgr>.Instance.Player.GuildName)
                                ? Singleton<BattleEndMgr>.Instance.Player.GuildName
                                : LocalizationManager.No_Guild;
        _playerCupLab.text = Singleton<BattleEndMgr>.Instance.Score.ToString();
        // The cup label moves to x = -56 when a gold reward exists and sits at x = 0 otherwise; y
        // and z are kept as they are.
        _playerCupLab.transform.localPosition = Singleton<BattleEndMgr>.Instance.GiveItem != null ? new Vector3(-56, _playerCupLab.transform.localPosition.y, _playerCupLab.transform.localPosition.z) : new Vector3(0, _playerCupLab.transform.localPosition.y, _playerCupLab.transform.localPosition.z);

        // With no reward the gold label gets empty text, and PlayObject also hides it in that
        // case.
        _goldLabel.text = Singleton<BattleEndMgr>.Instance.GiveItem != null ? Singleton<BattleEndMgr>.Instance.GiveItem.num.ToString() : string.Empty;
        _enemyNameLab.text = Singleton<BattleEndMgr>.Instance.Enemy.Name;
        _enemyUnionLab.text = !string.IsNullOrEmpty(Singleton<BattleEndMgr>.Instance.Enemy.GuildName) ? Singleton<BattleEndMgr>.Instance.Enemy.GuildName : LocalizationManager.No_Guild;

        // The hero slot shows the current team hero from GameMgr, not data from BattleEndMgr.
        _heroSlot.SetInfo(SingletonMonoBehaviour<GameMgr>.Instance.GetCurrentTeamHero());

        SetStarInfo();

        SetGuildIcon();

        SetChestInfo();
    }

    void SetGuildIcon()
    {
        // A guild icon id of 0 or below means no guild, so the id is replaced by the integer
        // stored in the Guild_Badge_NoGuild config entry; int.Parse throws if that value is not an
        // integer.
        var playerHeadId = Singleton<BattleEndMgr>.Instance.Player.GuildIconID <= 0 ? int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild").Value) : Singleton<BattleEndMgr>.Instance.Player.GuildIconID;
        var playerHead = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(playerHeadId);
        // A missing portrait entry leaves the sprite name empty instead of throwing.
        _playerUnionSpr.spriteName = playerHead != null ? playerHead.IconName : string.Empty;
        var enemyHeadId = Singleton<BattleEndMgr>.Instance.Enemy.GuildIconID <= 0 ? int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild").Value) : Singleton<BattleEndMgr>.Instance.Enemy.GuildIconID;
        var enemyHead = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(enemyHeadId);
        _enemyUnionSpr.spriteName = enemyHead != null ? enemyHead.IconName : string.Empty;
    }

    void SetStarInfo()
    {
        for (int index = 0, max = _playerStarts.Length; index < max; index++)
        {
            // Stars light from the left. With GetStar = 2 and three stars, index 0 passes (1 <=
            // 2), index 1 passes (2 <= 2) and index 2 fails (3 <= 2). The enemy row uses LostStar
            // in the same way.
            _playerStarts[index].SetActive(index + 1 <= Singleton<BattleEndMgr>.Instance.GetStar);
            _enemyStarts[index].SetActive(index + 1 <= Singleton<BattleEndMgr>.Instance.LostStar);
        }
    }

    void SetChestInfo()
    {
        // ChestData returns null when no chest id is set, and the chest widgets are then left
        // untouched; PlayObject keeps _chestRoot hidden in that case.
        var chestData = Singleton<BattleEndMgr>.Instance.ChestData;
        if(chestData == null)
        {
            return;
        }
        _chestModel.SetChestInfo(Singleton<BattleEndMgr>.Instance.ChestData.Model, ChestAnimationState.Wait);
        // GENERAL_ARENA_LV is a localized format string whose first placeholder receives the
        // chest's CompetitiveLevel.
        _chestArenaLevelLabel.text = string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"),
                                                    Singleton<BattleEndMgr>.Instance.ChestData.CompetitiveLevel);
        _chestLab.text = GameTools.ToLanguage(chestData.Name);
    }

    void SetWinner()
	{
        switch (Singleton<BattleEndMgr>.Instance.WinType)
        {
            case (int)BattlePK.WinType.WIN:
                _playerWinner.SetActive(true);
				_playerWinnerEffect.SetActive(true);
                break;
            case (int)BattlePK.WinType.NEGA:
                _enemyWinner.SetActive(true);
				_enemyWinnerEffect.SetActive(true);
                break;
            case (int)BattlePK.WinType.DRAW:
            // DRAW and any unrecognized WinType both show the draw label.
            default:
            	_drawLab.gameObject.SetActive(true);
                break;
        }
    }

    void SetAllStartDisable(GameObject[] startObj)
    {
        foreach (GameObject star in startObj)
        {
            star.SetActive(false);
        }
    }

    void SetHeroLvUpChangeItem()
    {
        // Nothing is filled when there is no level-up reward; PlayObject then hides the label and
        // icon.
        var changeItem = Singleton<BattleEndMgr>.Instance.HeroLvUpGiveItem;
        if(changeItem == null)
        {
            return;
        }

        switch (changeItem.type)
        {
            case CHANGETYPE.GOLD:
                _heroLvUpItemIcon.spriteName = "ItemIcon_100021";
                break;
            case CHANGETYPE.GEMS:
                _heroLvUpItemIcon.spriteName = "ItemIcon_100011";
                break;
            case CHANGETYPE.CARD:
                var tcData = TD_CardsDataManage.Instance.GetTD_CardsData(changeItem.id);
                if (tcData == null)
                {
                    GameLog.LogError(GameLog.GameLogType.Battle, string.Format("[Error]{0}::{1}.tcData is not exist! id = {2}", GetType().Name, "SetHeroLvUpChangeItem", changeItem.id));
                    // An unknown card id is logged, and the method returns before the count label
                    // is written, so that label keeps its previous text.
                    return;
                }
                _heroLvUpItemIcon.spriteName = tcData.Icon;
                break;
        }
        // The count reads as x followed by num; for example, num 5 gives x5.
        _heroLvUpItemCountLabel.text = "x" + changeItem.num;

    }

    #endregion

    /// <summary>
    /// First the info rows appear. After 1 s the info root tweens 150 units up over 0.2 s. After a
    /// matching 0.2 s wait, the winner and rewards appear, with the close button last.
    /// </summary>
    IEnumerator PlayObject()
	{
		_playerInfo.SetActive(true);
		_enemyInfo.SetActive(true);

		yield return new WaitForSeconds(1);

		// The target is 150 units above the root's position at the moment of the call, and z is
		// forced to 0.
		TweenPosition.Begin(_playerInfoRoot, 0.2f, new Vector3(_playerInfoRoot.transform.localPosition.x, _playerInfoRoot.transform.localPosition.y + 150, 0));
	
		yield return new WaitForSeconds(0.2f);

		SetWinner();

        _goldLabel.gameObject.SetActive(Singleton<BattleEndMgr>.Instance.GiveItem != null);

        // Cup count and hero slot appear only for PVP. SetInfo does not assign BattleEndType, so
        // it must be set on the manager separately before this point.
        if (Singleton<BattleEndMgr>.Instance.BattleEndType == BattleEndType.PVP)
        {
            _playerCupLab.gameObject.SetActive(true);
            _heroSlot.gameObject.SetActive(true);

            if (Singleton<BattleEndMgr>.Instance.HeroLvUpGiveItem == null)
            {
                _heroLvUpLabel.SetActive(false);
                _heroLvUpItemIcon.gameObject.SetActive(false);
                // Without a level-up reward the hero slot is centered at (0, -160). With one, the
                // slot moves to x = -100 and the reward icon to x = 90, so the two sit side by
                // side.
                _heroSlot.transform.localPosition = new Vector3(0, -160, 0);
            }
            else
            {
                _heroLvUpLabel.SetActive(true);
                _heroLvUpItemIcon.gameObject.SetActive(true);
                _heroSlot.transform.localPosition = new Vector3(-100, -160, 0);
                _heroLvUpItemIcon.transform.localPosition = new Vector3(90, -160, 0);
            }
        }

        _chestRoot.gameObject.SetActive(Singleton<BattleEndMgr>.Instance.ChestData != null);
        // The close button appears last, so the close event cannot be sent from this button before
        // the reveal finishes.
        _closeBtn.gameObject.SetActive(true);

    }

}
