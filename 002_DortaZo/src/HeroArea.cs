/*
 * Runs the hero section of the lobby card board: the current team's hero, a row of hero slots and
 * a floating select menu with Use and Details buttons. Init subscribes to hero, team and
 * card-selection messages, and UnInit removes the same ones; any hero or team change rebuilds all
 * slots through RefreshUI. Clicking a slot toggles the select menu under it, and _lastSelectHeroID
 * tracks which hero the menu belongs to. Use sends the hero-use request for the current team,
 * Details opens the hero info board, and both close the menu.
 */
using UnityEngine;
using System.Collections.Generic;
using Summoner;

public class HeroArea : CUIFrame.UIMonoBehaviour
{
    [SerializeField]
    private SlotBase _currentHeroSlot;
    [SerializeField]
    private SlotBase[] _heroSlots;
    [SerializeField]
    private SlotBase _selectBtn;
    [SerializeField]
    private UISprite _selectBackground;
    [SerializeField]
    private UILabel _useHeroLabel;
    [SerializeField]
    private UILabel _detailsBtnLabel;
    [SerializeField]
    private UITexture _heroMask;
    /// <summary>
    /// The first instance to wake keeps this; later ones do not replace it.
    /// </summary>
    public static HeroArea Instance;

    [SerializeField]
    private GameObject _leftBtn;
    [SerializeField]
    private GameObject _rightBtn;

    private int _lastSelectHeroID;

    void Awake()
    {
        if(null == Instance)
        {
            Instance = this;
        }   
    }

    public override void Init()
    {
        _useHeroLabel.text = LocalizationManager.GENERAL_BTN_USE;
        _detailsBtnLabel.text = GameTools.ToLanguage("GENERAL_BTN_INFO");
        // The mask covers the area while fewer than two heroes are unlocked; RefreshUI repeats
        // this check.
        _heroMask.gameObject.SetActive(SingletonMonoBehaviour<GameMgr>.Instance.GetUnlockHeroIDList().Count < 2);
        Messenger<string, System.Object, System.Object>.AddListener(MsgName.Common_GameDataChange.ToName(), GameDataChangeEvent);
        Messenger.AddListener(MsgName.Common_HaveHeroChange.ToName(), RefreshUI);
        Messenger.AddListener(MsgName.Common_TeamHeroChange.ToName(), RefreshUI);
        Messenger.AddListener(MsgName.CardsArea_CancelSelect.ToName(), CancelSelectEvent);
        Messenger.AddListener(MsgName.CardsArea_SelectCardChange.ToName(), CancelSelectEvent);

        _leftBtn.SetActive(false);
        _rightBtn.SetActive(false);

        RefreshUI();

        // Hidden after RefreshUI so the menu starts closed.
        _selectBtn.gameObject.SetActive(false);

    }

    public override void UnInit()
    {
        Messenger<string, System.Object, System.Object>.RemoveListener(MsgName.Common_GameDataChange.ToName(), GameDataChangeEvent);
        Messenger.RemoveListener(MsgName.Common_HaveHeroChange.ToName(), RefreshUI);
        Messenger.RemoveListener(MsgName.Common_TeamHeroChange.ToName(), RefreshUI);
        Messenger.RemoveListener(MsgName.CardsArea_CancelSelect.ToName(), CancelSelectEvent);
        Messenger.RemoveListener(MsgName.CardsArea_SelectCardChange.ToName(), CancelSelectEvent);
    }

    private void GameDataChangeEvent(string propName = null, System.Object newValue = null,System.Object oldValue = null)
    {
        // Only a change of the current team triggers a rebuild; other game data changes are
        // ignored.
        if (propName == DataType.CurTeamID_I.ToString())
        {
            RefreshUI();
        }
    }
    
    private void RefreshUI()
    {
        List<int> heroIDList = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroIDList();
        _heroMask.gameObject.SetActive(SingletonMonoBehaviour<GameMgr>.Instance.GetUnlockHeroIDList().Count < 2);

        // Slots past the hero count are cleared and lose their click handler, so with 3 heroes and
        // 5 slots the last two are empty.
        int count = heroIDList.Count;

        // Captured once per rebuild; RefreshUI runs again on a team change, so the Use handlers
        // never keep an old team.
        var teamID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I);
        for (int i = 0; i < _heroSlots.Length; i++)
        {
            SlotBase slot = _heroSlots[i];
            if (i < count) 
            {
                int heroID = heroIDList[i];
                ObjectData heroData = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(heroID);
                slot.SetInfo(heroData);
                UIEventListener.Get(slot.gameObject).onClick = delegate (GameObject go)
                {
                    // Ownership is read at click time, so each click reflects the current data.
                    var isHave = heroData.QueryInt(DisplayType.IsHave_I.ToName()) == 1;
                    SetSelectBtnEvent(slot.transform, heroData, isHave);
                    _useHeroLabel.gameObject.SetActive(isHave);
                    if (isHave)
                    {
                        // Use is wired only for owned heroes, and the scroll view is moved to the
                        // clicked slot.
                        UIEventListener.Get(_useHeroLabel.gameObject).onClick = (GameObject go1) => {
                            UseEvent(teamID, heroID);
                        };

                        Singleton<LobbyCardBoardManager>.Instance.RefreshScrollViewPosition(go.transform);
                    }
                    // Details passes a use callback for owned heroes only; unowned heroes get
                    // null, so the info board offers no use action.
                    UIEventListener.Get(_detailsBtnLabel.gameObject).onClick = delegate (GameObject go1)
                    {
                        if(isHave)
                        {
                            DetailsEvent(heroID, () => {
                                UseEvent(teamID, heroID);
                            });
                        }
                        else
                        {
                            DetailsEvent(heroID, null);
                        }
                    };
                };
            }
            else
            {
                slot.SetInfo(null);
                UIEventListener.Get(slot.gameObject).onClick = null;
            }
        }


        UIEventListener.Get(_selectBtn.gameObject).onClick = delegate(GameObject go)
        {
            CancelSelectEvent();
        };

        SetCurrentHeroInfo();
    }

    private void SetSelectBtnEvent(Transform parent, ObjectData heroData, bool isHave)
    {
        // Clicking the hero that already has the menu closes it and clears the selection, so
        // clicking hero 5 twice opens the menu and then closes it.
        var isShow = _lastSelectHeroID != heroData.ID;

        _selectBtn.gameObject.SetActive(isShow);

        if (!isShow)
        {
            _lastSelectHeroID = 0;
            return;
        }
        // Other areas are told a hero is now selected before the menu moves.
        Messenger.Broadcast(MsgName.CardsArea_HeroSelectChange.ToName());
        // Reparenting under the slot and then resetting scale and position places the menu on that
        // slot.
        _selectBtn.transform.parent = parent;
        _selectBtn.transform.localScale = Vector3.one;
        _selectBtn.transform.localPosition = Vector3.zero;
        _selectBtn.SetInfo(heroData);
        _lastSelectHeroID = heroData.ID;
        // Owned heroes get the taller background (408 vs 310).
        _selectBackground.height = isHave ? 408 : 310;
        

    }

    private void CancelSelectEvent()
    {
        // Runs for card cancel and card selection changes, so picking a card closes the hero menu;
        // nothing happens when no hero is selected.
        if (_lastSelectHeroID > 0)
        {
            _lastSelectHeroID = 0;
            _selectBtn.gameObject.SetActive(false);
        }
    }

    private void SetCurrentHeroInfo()
    {
        // Looks up the hero of the current team; its click opens details without a use callback.
        int currentTeamHeroID = SingletonMonoBehaviour<GameMgr>.Instance.GetTeamHeroID(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I));
        ObjectData currentHeroData = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(currentTeamHeroID);
        _currentHeroSlot.SetInfo(currentHeroData);

        UIEventListener.Get(_currentHeroSlot.gameObject).onClick = (GameObject go) => {
            DetailsEvent(currentTeamHeroID);
        };
    }



    private void DetailsEvent(int heroID, System.Action useEvent = null)
    {
        // Closes the menu after opening the board.
        HeroInfoBoard.Show(heroID, useEvent);
        CancelSelectEvent();
    }

    private void UseEvent(int teamID, int heroID)
    {
        HttpProtocol.Send_C2SHeroUse(teamID, heroID);
        CancelSelectEvent();
    }

    public void SelectFirstHero()
    {
        // These three helpers act on slot 0 only when it holds an owned hero; otherwise they do
        // nothing.
        var firstHeroSlot = _heroSlots[0];
        if (null != firstHeroSlot && firstHeroSlot.Data != null && firstHeroSlot.Data.QueryInt(DisplayType.IsHave_I.ToName()) == 1)
        {
            SetSelectBtnEvent(firstHeroSlot.transform, firstHeroSlot.Data, true);
        }
    }

    public void ShowFirstHeroDetails()
    {
        var firstHeroSlot = _heroSlots[0];
        if (null != firstHeroSlot && firstHeroSlot.Data != null && firstHeroSlot.Data.QueryInt(DisplayType.IsHave_I.ToName()) == 1)
        { 
            // An empty callback is passed rather than null.
            DetailsEvent(firstHeroSlot.Data.ID, () => {
            });
        }   
    }

    public void UseFirstHero()
    {
        var firstHeroSlot = _heroSlots[0];
        if (null != firstHeroSlot && firstHeroSlot.Data != null && firstHeroSlot.Data.QueryInt(DisplayType.IsHave_I.ToName()) == 1)
        {
            UseEvent(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I), firstHeroSlot.Data.ID);
        }
    }
}
