/*
 * Shows the PVE battle-end panel from BattleEndMgr data, doing all of its setup when the opening
 * starts. It binds the close button, hides the winner markers, stars, chest and close button, then
 * fills names, guild icons, chest and stars. A coroutine then reveals the info, winner, chest and
 * close button while the result sound plays. Unlike the PVP board, the player's guild name and
 * icon come from values stored in GameMgr rather than from the battle player data, and there are
 * no gold, cup or hero elements.
 */
using System.Collections;
using UnityEngine;

public class BattleEndPveBoard : CUIFrame.UIBase
{
    private const string _modelTextureID = "BattleEndBoardChestID";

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
	private GameObject _chestRoot;
    [SerializeField]
	private Model3DItem _chestModel;
    [SerializeField]
	private UILabel _chestLabel;

    [SerializeField]
    private UILabel _drawLab;
    [SerializeField]
    private UILabel _closeBtn;

	public override void StartOpenEvent()
	{
		base.StartOpenEvent();
		// There is no EndOpenEvent step here, so data filling and the reveal start together with
		// the opening.
		Init();
    }
	public override void StartCloseEvent()
	{
		base.StartCloseEvent();
	}

    #region init
    private void Init()
	{
        SetBtnEvent();
        InitActive();
        SetLabAndSpr();
        StartCoroutine(PlayObject());

        PlaySound();
    }

    private void PlaySound()
    {
        switch (Singleton<BattleEndMgr>.Instance.WinType)
        {
            // Any WinType other than WIN, NEGA or DRAW plays no sound.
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
            // Closing goes through the FSM input event, not through the board itself.
            Summoner.Messenger<GameInputType>.Broadcast(MsgName.GameFSMInputEvent.ToName(), GameInputType.OnCloseBattleEndBtn);
        };
    }
    void InitActive()
	{
        _closeBtn.gameObject.SetActive(false);
        _chestRoot.gameObject.SetActive(false);
        _playerWinner.SetActive(false);
        _enemyWinner.SetActive(false);
        _drawLab.gameObject.SetActive(false);
        // SetAllStartEnable switches every star off; SetStarInfo then lights the earned ones at
        // once, with no staged reveal.
        SetAllStartEnable(_playerStarts);
        SetAllStartEnable(_enemyStarts);
    }

    void SetLabAndSpr()
    {
        _playerNameLab.text = Singleton<BattleEndMgr>.Instance.Player.Name;
        // The player's guild name is read from GameMgr's GuildName_S value, which is queried
        // twice; an empty or null value falls back to the localized no-guild text.
        _playerUnionLab.text = !string.IsNullOrEmpty(SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.GuildName_S)) 
                                ? SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.GuildName_S) 
                                : LocalizationManager.No_Guild;

        _enemyNameLab.text = Singleton<BattleEndMgr>.Instance.Enemy.Name;
        _enemyUnionLab.text = !string.IsNullOrEmpty(Singleton<BattleEndMgr>.Instance.Enemy.GuildName) 
                                ? Singleton<BattleEndMgr>.Instance.Enemy.GuildName 
                                : LocalizationManager.No_Guild;

        SetGuildIcon();
        SetChestInfo();
        SetStarInfo();
    }

    void SetGuildIcon()
    {
        // The player's sprite name is taken directly from GuildIcon_S, with no portrait lookup and
        // no no-guild fallback. The enemy's id goes through the portrait table and falls back to
        // the Guild_Badge_NoGuild config id when it is 0 or below.
        _playerUnionSpr.spriteName = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.GuildIcon_S);
        var enemyHeadId = Singleton<BattleEndMgr>.Instance.Enemy.GuildIconID <= 0 ? int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild").Value) : Singleton<BattleEndMgr>.Instance.Enemy.GuildIconID;
        var enemyHead = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(enemyHeadId);
        _enemyUnionSpr.spriteName = enemyHead != null ? enemyHead.IconName : string.Empty;
    }

    void SetChestInfo()
    {
        // Returns early when there is no chest; PlayObject then keeps the chest root hidden.
        var chestData = Singleton<BattleEndMgr>.Instance.ChestData;
        if (chestData == null)
        {
            return;
        }
        _chestModel.SetChestInfo(Singleton<BattleEndMgr>.Instance.ChestData.Model, ChestAnimationState.Wait);
        _chestLabel.text = GameTools.ToLanguage(chestData.Name);
    }

    void SetStarInfo()
    {
        // _enemyStarts must have at least as many entries as _playerStarts, since one index walks
        // both arrays; for example, LostStar = 1 lights only the first enemy star.
        for (int index = 0, max = _playerStarts.Length; index < max; index++)
        {
            _playerStarts[index].SetActive(index + 1 <= Singleton<BattleEndMgr>.Instance.GetStar);
            _enemyStarts[index].SetActive(index + 1 <= Singleton<BattleEndMgr>.Instance.LostStar);
        }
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
            // DRAW and any unrecognized value share the draw label.
            case (int)BattlePK.WinType.DRAW:
            default:
            	_drawLab.gameObject.SetActive(true);
                break;
        }
    }

    void SetAllStartEnable(GameObject[] startObj)
    {
        foreach (GameObject star in startObj)
        {
            star.SetActive(false);
        }
    }

    #endregion

    /// <summary>
    /// After the info rows appear, waits 1 s, lifts the info root 150 units over 0.2 s and waits
    /// out the tween. It then shows the winner, the chest if there is one, and finally the close
    /// button.
    /// </summary>
    IEnumerator PlayObject()
	{
		_playerInfo.SetActive(true);
		_enemyInfo.SetActive(true);

		yield return new WaitForSeconds(1);

		TweenPosition.Begin(_playerInfoRoot, 0.2f, new Vector3(_playerInfoRoot.transform.localPosition.x, _playerInfoRoot.transform.localPosition.y + 150, 0));
	
		yield return new WaitForSeconds(0.2f);

		SetWinner();

        _chestRoot.gameObject.SetActive(Singleton<BattleEndMgr>.Instance.ChestData != null);
        _closeBtn.gameObject.SetActive(true);
    }
}
