/*
 * Drives a lobby deck screen that stacks three sections inside a scroll view: the battle-deck
 * slots, a grid of owned cards, and a grid of cards not yet found. All selection, team, sort and
 * swap state lives in the LobbyCardBoardManager singleton. This view subscribes to Messenger
 * events while registered, re-reads that shared state and redraws slots, labels and positions.
 * RefreshCardInfoAll fills the sections, then RefreshPosition stacks them by height and sizes the
 * safe frame below them. Swap, scroll and guide animations run as coroutines started by name, so
 * each can be stopped before it is restarted.
 */
using Summoner;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CUIFrame;

/// <summary>
/// A UI panel whose serialized fields are wired in the editor; setup runs from StartOpenEvent, and
/// every listener added by UpdateEvent(true) has a matching removal in UpdateEvent(false).
/// </summary>
public class LobbyCardBoard : UIBase
{
    [SerializeField]
    private UIWidget _safeFarmeWidget;
    [SerializeField]
    private GameObject _closeBtn;
    [SerializeField]
    private GameObject _cardPropTipsBtn;
    [SerializeField]
    private UILabel _hasCardSortBtn;
    [SerializeField]
    private UIWidget _battleCardAreaRoot;
    [SerializeField]
    private Transform _battleCardSlotsRoot;
    [SerializeField]
    private Transform _teamTabBtnRoot;
    [SerializeField]
    private UILabel _averageCostLabel;
    [SerializeField]
    private UIWidget _haveCardAreaRoot;
    [SerializeField]
    private HasCardSlot _hasCardItemTemplate;
    [SerializeField]
    private UILabel _haveCardCountLabel;
    /// <summary>
    /// Created lazily through HasCardItemList; it holds one slot per owned card ID that the manager
    /// reports.
    /// </summary>
    private UIList<HasCardSlot, int> _hasCardItem;
    [SerializeField]
    private UIScrollView _cardsView;
    [SerializeField]
    private UIScrollBar _cardsViewBar;
    [SerializeField]
    private HasCardSlot _useItem;
    [SerializeField]
    private Transform _useItemToAnchor;
    [SerializeField]
    private UIWidget _notHaveCardAreaRoot;
    [SerializeField]
    private NotHasCardsItem _notHasCardsItemTemplate;
    /// <summary>
    /// Created lazily through NotFoundCardsItemList; it holds one item per CardData in the
    /// manager's NotHasCards.
    /// </summary>
    private UIList<NotHasCardsItem, CardData> _notFoundCardsItem;
    [SerializeField]
    private SelectCardBtn _selectCardBtn;
    [SerializeField]
    private Transform _topAnchor;
    [SerializeField]
    private Transform _bottomAnchor;
    [SerializeField]
    private Transform _viewRoot;
    /// <summary>
    /// Row height used both by the two UIList grids and by the section height sums; with the
    /// default 205, each row of cards adds 205 units below a section's header widget.
    /// </summary>
    [SerializeField]
    private float _height = 205f;
    /// <summary>
    /// Columns per row, passed to both UIList grids and to ToRowCount when section heights are
    /// computed.
    /// </summary>
    [SerializeField]
    private int _countLimit = 4;
    [SerializeField]
    private float _width = 135f;
    /// <summary>
    /// Extra height added below the lowest section when RefreshPosition sizes the safe frame
    /// widget.
    /// </summary>
    [SerializeField]
    private float _safeframeHeight = 130f;
    /// <summary>
    /// Duration in seconds of each MoveScrollViewPosition animation.
    /// </summary>
    [SerializeField]
    private float _viewMoveTime = 0.3f;

    public LobbyCardBoard()
    {
    }

    public override void StartOpenEvent()
    {
        // The base open logic runs first, then Init fills and lays out the board.
        base.StartOpenEvent();
        this.Init();
    }

    public override void UpdateEvent(bool isRegister)
    {
        // The base call runs before this class adds or removes its own listeners.
        base.UpdateEvent(isRegister);
        if (isRegister)
        {
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_MoveToFirstEpicHaveCard), new Action(this.RefreshScrollViewPositionToFirstEpicCard));
            Messenger.AddListener(GameTools.ToName(MsgName.Common_TeamInfoChange), new Action(this.TeamInfoChangeEvent));
            Messenger.AddListener(GameTools.ToName(MsgName.Common_CardDataChange), new Action(this.RefreshCardInfoAll));
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_SelectCardChange), new Action(this.RefreshSelect));
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_OnClickUseCard), new Action(this.RefreshUseBtnEffect));
            // The use-card message has two handlers here, so the use effect and the select button
            // both refresh on the same click.
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_OnClickUseCard), new Action(this.RefreshSelect));
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_HeroSelectChange), new Action(this.CencalCardSelect));
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_MoveToHeroArea), new Action(this.MoveToHeroArea));
            Messenger.AddListener(GameTools.ToName(MsgName.CardsArea_HasCardSortChange), new Action(this.RefreshHasCardSort));
            // This one message carries the Transform to bring into view.
            Messenger<Transform>.AddListener(GameTools.ToName(MsgName.CardsArea_RefreshScrollViewPosition), new Action<Transform>(this.RefreshScrollViewPosition));
            Messenger<string, object, object>.AddListener(GameTools.ToName(MsgName.Common_GameDataChange), new Action<string, object, object>(this.GameDataChangeEvent));
        }
        else
        {
            // Removal builds new delegates over the same methods; C# delegate equality compares
            // target and method, so these match the ones added above.
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_MoveToFirstEpicHaveCard), new Action(this.RefreshScrollViewPositionToFirstEpicCard));
            Messenger.RemoveListener(GameTools.ToName(MsgName.Common_TeamInfoChange), new Action(this.TeamInfoChangeEvent));
            Messenger.RemoveListener(GameTools.ToName(MsgName.Common_CardDataChange), new Action(this.RefreshCardInfoAll));
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_SelectCardChange), new Action(this.RefreshSelect));
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_OnClickUseCard), new Action(this.RefreshUseBtnEffect));
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_OnClickUseCard), new Action(this.RefreshSelect));
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_HeroSelectChange), new Action(this.CencalCardSelect));
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_MoveToHeroArea), new Action(this.MoveToHeroArea));
            Messenger.RemoveListener(GameTools.ToName(MsgName.CardsArea_HasCardSortChange), new Action(this.RefreshHasCardSort));
            Messenger<Transform>.RemoveListener(GameTools.ToName(MsgName.CardsArea_RefreshScrollViewPosition), new Action<Transform>(this.RefreshScrollViewPosition));
            Messenger<string, object, object>.RemoveListener(GameTools.ToName(MsgName.Common_GameDataChange), new Action<string, object, object>(this.GameDataChangeEvent));
        }
    }

    public float GetBattleCardAreaHeight()
    {
        // The battle area has a fixed widget height; RefreshPosition uses it as the first offset.
        return (float)this._battleCardAreaRoot.height;
    }

    public float GetHaveCardAreaHeight()
    {
        // Header height plus rows times _height; the result is forced to 0 when there are no owned
        // cards, so the header is not counted and RefreshPosition hides the section.
        float height = this._haveCardAreaRoot.height + GameTools.ToRowCount(this.HasCardItemList.Count, this._countLimit) * this._height;
        if (this.HasCardItemList.Count <= 0)
        {
            height = 0f;
        }
        return height;
    }

    public float GetNotHaveCardAreaHeight()
    {
        // Same sum as the owned section, but for the not-found grid; an empty list yields 0 and
        // the section is hidden.
        float height = this._notHaveCardAreaRoot.height + GameTools.ToRowCount(this.NotFoundCardsItemList.Count, this._countLimit) * this._height;
        if (this.NotFoundCardsItemList.Count <= 0)
        {
            height = 0f;
        }
        return height;
    }

    private void Init()
    {
        // InitSortType runs before the refresh so the owned grid and the sort label reflect the
        // same sort type.
        this.Manager.InitSortType();
        this.SetBtnEvent();
        this.RefreshCardInfoAll();
        // The scroll view is reset only after RefreshCardInfoAll has filled and stacked the
        // sections, so the reset sees the final layout.
        this._cardsView.ResetPosition();
        this.RefreshSortBtnLabel();
        this.InitNovice();
    }

    private void InitNovice()
    {
        // Guide key 149 is read from the novice guide; 0 means this intro has not yet run.
        int value = SingletonMonoBehaviour<NoviceGuideManager>.Instance.GetValue(149);
        if (value == 0)
        {
            this.PlayFromBottomToTop();
            // Writing -1 back means the value no longer equals 0, so the bottom-to-top scroll
            // plays only on the first qualifying open.
            SingletonMonoBehaviour<NoviceGuideManager>.Instance.SetKeyValueToServer(149, -1);
        }
    }

    private void GameDataChangeEvent(string propName = null, object newValue = null, object oldValue = null)
    {
        // Only a change of the current team ID triggers a full redraw; other game data changes are
        // ignored here.
        if (propName == DataType.CurTeamID_I.ToString())
        {
            this.RefreshCardInfoAll();
        }
    }

    /// <summary>
    /// Animates a swap after a team change. It finds the battle slot whose ID equals DownItemID,
    /// clears that ID, and treats the slot as the card moving up. It then looks for the owned card
    /// whose ID equals UpItemID as the card moving down. Each card's target is read from its
    /// transform, while its RootTransform is what moves. UpItemID is cleared once the animation
    /// ends.
    /// </summary>
    private IEnumerator MoveItem()
    {
        HasCardSlot upItem = null;
        HasCardSlot downItem = null;
        Vector3 useItemPos = this._useItem.RootTransform.position;
        int count = this._battleCardSlotsRoot.childCount;
        int i = 0;
        while (i < count)
        {
            HasCardSlot slot = this._battleCardSlotsRoot.GetChild(i).GetComponent<HasCardSlot>();
            if (this.Manager.DownItemID != slot.ID)
            {
                i++;
            }
            else
            {
                this.Manager.DownItemID = 0;
                upItem = slot;
                break;
            }
        }
        count = this.HasCardItemList.Count;
        for (i = 0; i < count; i++)
        {
            if (this.Manager.UpItemID == this.HasCardItemList[i].ID)
            {
                downItem = this.HasCardItemList[i];
                break;
            }
        }
        // No owned slot matches UpItemID, so only the battle card moves, from the use-item
        // position to its own slot over 0.2 seconds.
        if (!(null != downItem))
        {
            Vector3 upPos = upItem.transform.position;
            count = this.HasCardItemList.Count;
            for (i = 0; i < count; i++)
            {
                // Every owned item is made active before the animation starts.
                this.HasCardItemList[i].gameObject.SetActive(true);
            }
            float time = 0f;
            float playTime = 0.2f;
            while (time < playTime)
            {
                time += Time.deltaTime;
                float progress = time / playTime;
                upItem.RootTransform.position = Vector3.Lerp(useItemPos, upPos, progress);
                yield return 0;
            }
            // Snaps to the exact target after the loop, so the end position does not depend on the
            // last frame's delta.
            upItem.RootTransform.position = upPos;
        }
        else
        {
            // Both cards are found, so their roots first trade places; the loop then brings the
            // battle card in from the use-item position and the owned card from the battle slot's
            // position back to its own, over 0.35 seconds.
            Vector3 upPos = upItem.transform.position;
            Vector3 downPos = downItem.transform.position;
            upItem.RootTransform.position = downPos;
            downItem.RootTransform.position = upPos;
            count = this.HasCardItemList.Count;
            for (i = 0; i < count; i++)
            {
                this.HasCardItemList[i].gameObject.SetActive(true);
            }
            float time = 0f;
            float playTime = 0.35f;
            while (time < playTime)
            {
                time += Time.deltaTime;
                float progress = time / playTime;
                upItem.RootTransform.position = Vector3.Lerp(useItemPos, upPos, progress);
                downItem.RootTransform.position = Vector3.Lerp(upPos, downPos, progress);
                yield return 0;
            }
            upItem.RootTransform.position = upPos;
            downItem.RootTransform.position = downPos;
        }
        this.Manager.UpItemID = 0;
    }

    /// <summary>
    /// Setting the bar to 0 is the same end value that FromBottomToTop scrolls toward.
    /// </summary>
    private void MoveToHeroArea()
    {
        this._cardsViewBar.value = 0f;
    }

    /// <summary>
    /// On true, fades the section roots forward, fills the floating use item from the card chosen
    /// for use with the new flag 0 and index -1, and flies it from the select button to its anchor.
    /// On false, the fades play in reverse and the use item is hidden.
    /// </summary>
    private void OnClickDownBtnEffect(bool isUse)
    {
        this.PlayRootTween(isUse);
        if (isUse)
        {
            CardData cardData = this.Manager.GetCardData(this.Manager.SelectUseCardID);
            ObjectData objectData = new ObjectData();
            Formatfactory.RefreshCardData(objectData, cardData.TID, cardData.Number, 0);
            this._useItem.SetInfo(objectData, -1);
            this.PlayUseItemTween(this._selectCardBtn.transform);
        }
        this._useItem.gameObject.SetActive(isUse);
    }

    /// <summary>
    /// Guide scroll: jumps the bar to 1, waits half a second, then lowers the value linearly over
    /// 2.5 seconds by 1 minus elapsed/2.5.
    /// </summary>
    private IEnumerator FromBottomToTop()
    {
        float time = 0f;
        float playTime = 2.5f;
        this._cardsViewBar.value = 1f;
        yield return new WaitForSeconds(0.5f);
        while (time < playTime)
        {
            time += Time.deltaTime;
            float progress = time / playTime;
            this._cardsViewBar.value = 1f - progress;
            yield return 0;
        }
    }

    /// <summary>
    /// Lowers the bar from its value at start by elapsed/0.5 each frame for half a second; for
    /// example, a start of 0.6 reads 0.1 after 0.25 seconds.
    /// </summary>
    private IEnumerator CurrentToTop()
    {
        float time = 0f;
        float playTime = 0.5f;
        float current = this._cardsViewBar.value;
        while (time < playTime)
        {
            time += Time.deltaTime;
            float progress = time / playTime;
            this._cardsViewBar.value = current - progress;
            yield return 0;
        }
    }

    private void PlayCurrentToTop()
    {
        // Started and stopped by name because Unity's StopCoroutine(string) stops only coroutines
        // that were started by name; this keeps a repeat call from running two scrolls at once.
        base.StopCoroutine("CurrentToTop");
        base.StartCoroutine("CurrentToTop");
    }

    private void PlayFromBottomToTop()
    {
        base.StopCoroutine("FromBottomToTop");
        base.StartCoroutine("FromBottomToTop");
    }

    private UIList<NotHasCardsItem, CardData> NotFoundCardsItemList
    {
        get
        {
            // The last constructor argument is passed as 0 to UIList; the same layout values are
            // used for the owned grid.
            return this._notFoundCardsItem ?? (this._notFoundCardsItem = new UIList<NotHasCardsItem, CardData>(this._notHasCardsItemTemplate, this._countLimit, this._width, this._height, 0));
        }
    }

    private void PlayMoveItem()
    {
        // A swap animation runs only while a battle card is marked to go down; otherwise team
        // changes redraw without motion.
        if (this.Manager.DownItemID > 0)
        {
            base.StopCoroutine("MoveItem");
            base.StartCoroutine("MoveItem");
        }
    }

    private void PlayRootTween(bool isForward)
    {
        // Both section roots must carry a TweenAlpha, and both are played in the same direction.
        TweenAlpha haveTweenAlpha = this._haveCardAreaRoot.GetComponent<TweenAlpha>();
        TweenAlpha notHaveTweenAlpha = this._notHaveCardAreaRoot.GetComponent<TweenAlpha>();
        haveTweenAlpha.Play(isForward);
        notHaveTweenAlpha.Play(isForward);
    }

    private void PlayUseItemTween(Transform from)
    {
        // A null start point skips the flight and leaves the tween untouched.
        if (null == from)
        {
            return;
        }
        TweenTransform tweenTransform = this._useItem.GetComponent<TweenTransform>();
        // The tween is rewound before from and to are reassigned, so each use starts from the
        // current select button position.
        tweenTransform.ResetToBeginning();
        tweenTransform.from = from;
        tweenTransform.to = this._useItemToAnchor;
        tweenTransform.PlayForward();
    }

    private void RefreshAverageCostInfo()
    {
        float cost = this.Manager.CurrentTeamCost();
        // The average cost is formatted to one decimal, so 3.46 shows as 3.5 after a fixed label
        // prefix.
        string str = cost.ToString("0.0");
        this._averageCostLabel.text = string.Concat("当前卡组平均消耗：", str);
    }

    private void RefreshCardInfoAll()
    {
        // The sections are filled and the tabs refreshed before RefreshPosition, because the
        // stacked offsets depend on the item counts just set.
        this.RefreshBattleCardItems();
        this.RefreshHaveCards();
        this.RefreshNotHaveCards();
        this.RefreshTabBtn();
        this.RefreshPosition();
    }

    private void RefreshHasCardSort()
    {
        // The label and grid update first; ChangeHasCardPosEffect then needs the new order to
        // animate from the old one.
        this.RefreshSortBtnLabel();
        this.RefreshHaveCards();
        this.ChangeHasCardPosEffect();
    }

    private void RefreshHaveCardCount()
    {
        // Shows valid found cards over all cards, for example 37/80.
        int allFoundCardsValidCount = SingletonMonoBehaviour<GameMgr>.Instance.GetAllFoundCardsValidCount();
        int allCardsCount = TD_CardsDataManage.Instance.AllCardsCount;
        this._haveCardCountLabel.text = string.Format("{0}/{1}", allFoundCardsValidCount, allCardsCount);
    }

    /// <summary>
    /// Stacks the sections downward from the battle area's local position. For example, with the
    /// battle area at y 0 and 300 high, the owned section goes to -300; if it is 500 high, the
    /// not-found section goes to -800; if that section is empty it adds 0, and the safe frame
    /// becomes 800 + 130 = 930 with the default _safeframeHeight.
    /// </summary>
    private void RefreshPosition()
    {
        Vector3 pos = this._battleCardAreaRoot.transform.localPosition;
        pos.y = pos.y - this.GetBattleCardAreaHeight();
        this._haveCardAreaRoot.transform.localPosition = pos;
        float haveCardAreaHeight = this.GetHaveCardAreaHeight();
        this._haveCardAreaRoot.gameObject.SetActive(haveCardAreaHeight > 0f);
        pos.y = pos.y - haveCardAreaHeight;
        this._notHaveCardAreaRoot.transform.localPosition = pos;
        float notHaveCardAreaHeight = this.GetNotHaveCardAreaHeight();
        this._notHaveCardAreaRoot.gameObject.SetActive(notHaveCardAreaHeight > 0f);
        pos.y = pos.y - notHaveCardAreaHeight;
        this._safeFarmeWidget.height = (int)(Mathf.Abs(pos.y) + this._safeframeHeight);
    }

    /// <summary>
    /// Scrolls only when the target lies outside the band between the two anchors. With the top
    /// anchor at y 1.0 and the target at 1.3, the view root's goal is 0.3 lower; with the bottom
    /// anchor at -1.0 and the target at -1.2, the goal is 0.2 higher. A target inside the band, or
    /// a null target, returns before a new scroll starts.
    /// </summary>
    private void RefreshScrollViewPosition(Transform targetTran)
    {
        if (null == targetTran)
        {
            return;
        }
        // Any running scroll is stopped first so two lerps never fight over the view root.
        base.StopCoroutine("MoveScrollViewPosition");
        Vector2 moveInfo = Vector2.zero;
        moveInfo.x = this._viewRoot.position.y;
        float topY = this._topAnchor.position.y;
        float y = this._bottomAnchor.position.y;
        if (targetTran.position.y > topY)
        {
            moveInfo.y = this._viewRoot.position.y - (targetTran.position.y - topY);
        }
        else if (targetTran.position.y >= y)
        {
            return;
        }
        else
        {
            moveInfo.y = this._viewRoot.position.y - (targetTran.position.y - y);
        }
        // Start and goal y values are packed into one Vector2 because StartCoroutine by name
        // passes a single argument.
        base.StartCoroutine("MoveScrollViewPosition", moveInfo);
    }

    private void RefreshScrollViewPositionToFirstEpicCard()
    {
        // The first purple card is looked up among the owned slots by instance ID.
        CardData firstPurpleCard = SingletonMonoBehaviour<GameMgr>.Instance.GetFirstPurpleCard();
        HasCardSlot hasCardSlot = null;
        int count = this.HasCardItemList.Count;
        for (int i = 0; i < count; i++)
        {
            if (this.HasCardItemList[i].ID == firstPurpleCard.ID)
            {
                hasCardSlot = this.HasCardItemList[i];
                break;
            }
        }
        if (null == hasCardSlot)
        {
            GameLog.LogError(GameLog.GameLogType.Exception, "[Error]LobbyCardBoard::RefreshScrollViewPositionToFirstEpicCard.slot is not exist!");
            return;
        }
        // The guide scroll is stopped so it does not keep lowering the bar while the view moves to
        // the found card.
        base.StopCoroutine("FromBottomToTop");
        this.RefreshScrollViewPosition(hasCardSlot.transform);
    }

    /// <summary>
    /// Lerps the view root's y from moveInfo.x to moveInfo.y over _viewMoveTime, leaving x and z as
    /// they are each frame, then sets the goal exactly.
    /// </summary>
    private IEnumerator MoveScrollViewPosition(Vector2 moveInfo)
    {
        float startY = moveInfo.x;
        float y = moveInfo.y;
        float time = 0f;
        while (time < this._viewMoveTime)
        {
            time += Time.deltaTime;
            Vector3 tempPos = this._viewRoot.position;
            tempPos.y = Mathf.Lerp(startY, y, time / this._viewMoveTime);
            this._viewRoot.position = tempPos;
            yield return 0;
        }
        Vector3 pos = this._viewRoot.position;
        pos.y = y;
        this._viewRoot.position = pos;
    }

    /// <summary>
    /// Places the select button on the selected card. Nothing selected, or a card chosen for use,
    /// hides it. Battle slots are searched first and mark the button with true; owned slots follow
    /// with false. If the ID is in neither list, the button's active state is left unchanged.
    /// </summary>
    private void RefreshSelect()
    {
        int currentSelectCardID = this.Manager.CurrentSelectCardID;
        int selectUseCardID = this.Manager.SelectUseCardID;
        if (currentSelectCardID <= 0 || selectUseCardID > 0)
        {
            this._selectCardBtn.gameObject.SetActive(false);
            return;
        }
        int childCount = this._battleCardSlotsRoot.childCount;
        int i = 0;
        while (i < childCount)
        {
            HasCardSlot slot = this._battleCardSlotsRoot.GetChild(i).GetComponent<HasCardSlot>();
            // Children without a HasCardSlot are skipped rather than stopping the search.
            if (null == slot || currentSelectCardID != slot.ID)
            {
                i++;
            }
            else
            {
                this._selectCardBtn.SetSelectBtnInfo(slot.transform, slot.ID, true);
                this._selectCardBtn.gameObject.SetActive(true);
                return;
            }
        }
        childCount = this.HasCardItemList.Count;
        int j = 0;
        while (j < childCount)
        {
            HasCardSlot slot = this.HasCardItemList[j];
            if (currentSelectCardID != slot.ID)
            {
                j++;
            }
            else
            {
                this._selectCardBtn.SetSelectBtnInfo(slot.transform, slot.ID, false);
                this._selectCardBtn.gameObject.SetActive(true);
                return;
            }
        }
    }

    private void RefreshSortBtnLabel()
    {
        // Any value other than Cost or Rarity shows the arena label.
        switch (this.Manager.HasCardSortType)
        {
            case LobbyCardBoardManager.SortType.Cost:
                this._hasCardSortBtn.text = GameTools.ToLanguage("GENERAL_CARD_ORDER_COST");
                break;
            case LobbyCardBoardManager.SortType.Rarity:
                this._hasCardSortBtn.text = GameTools.ToLanguage("GENERAL_CARD_ORDER_RARITY");
                break;
            case LobbyCardBoardManager.SortType.Arena:
            default:
                this._hasCardSortBtn.text = GameTools.ToLanguage("GENERAL_CARD_ORDER_ARNEA_LV");
                break;
        }
    }

    private void RefreshTabBtn()
    {
        // Tab i is on only when i + 1 equals the current team ID, so team 1 lights the first tab
        // and an ID outside 1..childCount lights none.
        int curTeamID = this.Manager.CurrentTeamID;
        int childCount = this._teamTabBtnRoot.childCount;
        for (int i = 0; i < childCount; i++)
        {
            this._teamTabBtnRoot.GetChild(i).GetComponent<UITabBtn>().Value = (i + 1 == curTeamID);
        }
    }

    private void RefreshUseBtnEffect()
    {
        // No card chosen for use: the use effect is reversed, and each battle slot's rotation
        // tween is stopped and its rotation reset.
        if (this.Manager.SelectUseCardID <= 0)
        {
            this.OnClickDownBtnEffect(false);
            int childCount = this._battleCardSlotsRoot.childCount;
            for (int i = 0; i < childCount; i++)
            {
                TweenRotation tweenRotation = this._battleCardSlotsRoot.GetChild(i).GetComponent<TweenRotation>();
                if (null != tweenRotation)
                {
                    tweenRotation.enabled = false;
                }
                this._battleCardSlotsRoot.GetChild(i).GetComponent<HasCardSlot>().ResetRotation();
            }
        }
        else
        {
            // A card chosen for use shows the floating item, scrolls the battle slots up to the
            // top anchor and starts each slot's rotation tween.
            this.OnClickDownBtnEffect(true);
            this.ResetCardsViewPosition();
            int childCount = this._battleCardSlotsRoot.childCount;
            for (int i = 0; i < childCount; i++)
            {
                TweenRotation tweenRotation = this._battleCardSlotsRoot.GetChild(i).GetComponent<TweenRotation>();
                if (null != tweenRotation)
                {
                    tweenRotation.Play(true);
                }
            }
        }
    }

    /// <summary>
    /// The goal shifts the view root so the first battle slot's y meets the top anchor; this needs
    /// at least one battle slot child.
    /// </summary>
    private void ResetCardsViewPosition()
    {
        Vector2 moveInfo = Vector2.zero;
        moveInfo.x = this._viewRoot.position.y;
        moveInfo.y = this._viewRoot.position.y - (this._battleCardSlotsRoot.GetChild(0).position.y - this._topAnchor.position.y);
        base.StopCoroutine("MoveScrollViewPosition");
        base.StartCoroutine("MoveScrollViewPosition", moveInfo);
    }

    private void SetBtnEvent()
    {
        this.SetTabBtnEvent();
        // Clicking the empty safe frame area cancels any selection.
        UIEventListener.Get(this._safeFarmeWidget.gameObject).onClick = (GameObject go) => this.Manager.CancelSelect();
        UIEventListener.Get(this._closeBtn).onClick = (GameObject go) => {
            this.Manager.CancelSelect();
            this.Manager.Close();
        };
        UIEventListener.Get(this._cardPropTipsBtn).onClick = (GameObject go) => CardPropTipsBoard.Show(go, new Vector2(0f, -80f));
        // The sort button cancels the selection, then cycles Arena to Rarity to Cost and back to
        // Arena; an unknown type moves to Rarity.
        UIEventListener.Get(this._hasCardSortBtn.gameObject).onClick = (GameObject go) => {
            this.Manager.CancelSelect();
            switch (this.Manager.HasCardSortType)
            {
                case LobbyCardBoardManager.SortType.Cost:
                    this.Manager.HasCardSortType = LobbyCardBoardManager.SortType.Arena;
                    break;
                case LobbyCardBoardManager.SortType.Rarity:
                    this.Manager.HasCardSortType = LobbyCardBoardManager.SortType.Cost;
                    break;
                case LobbyCardBoardManager.SortType.Arena:
                default:
                    this.Manager.HasCardSortType = LobbyCardBoardManager.SortType.Rarity;
                    break;
            }
        };
    }

    private UIList<HasCardSlot, int> HasCardItemList
    {
        get
        {
            // Built on first use from the template with the shared column count and cell size.
            return this._hasCardItem ?? (this._hasCardItem = new UIList<HasCardSlot, int>(this._hasCardItemTemplate, this._countLimit, this._width, this._height, 0));
        }
    }

    private LobbyCardBoardManager Manager
    {
        get
        {
            // Every read goes to the shared singleton, so state set by other views is seen here
            // directly.
            return Singleton<LobbyCardBoardManager>.Instance;
        }
    }

    private void CencalCardSelect()
    {
        // Clears the card selection only when one exists, so no change is written when none is
        // set.
        if (this.Manager.CurrentSelectCardID > 0)
        {
            this.Manager.CurrentSelectCardID = 0;
        }
    }

    private void TeamInfoChangeEvent()
    {
        // Both lists are refilled before PlayMoveItem, because MoveItem looks up its slots by ID
        // in these refreshed lists.
        this.RefreshBattleCardItems();
        this.RefreshHaveCards();
        this.PlayMoveItem();
    }

    /// <summary>
    /// With no battle card marked to go down, the click scrolls the slot into view; otherwise the
    /// clicked card's ID becomes UpItemID, which MoveItem reads as the card coming up. The manager
    /// then handles the click with the slot index.
    /// </summary>
    private void BattleCardOnClickEvent(int cardInstanceID, Transform slotTran, int index)
    {
        if (this.Manager.DownItemID <= 0)
        {
            this.RefreshScrollViewPosition(slotTran);
        }
        else
        {
            this.Manager.UpItemID = cardInstanceID;
        }
        this.Manager.OnClickCardSlot(cardInstanceID, index);
    }

    private void RefreshBattleCardItems()
    {
        // A null ID list leaves the slots and the average cost label as they were.
        List<int> currentBattleCardIDs = this.Manager.CurrentBattleCardIDs;
        if (currentBattleCardIDs == null)
        {
            return;
        }
        int count = currentBattleCardIDs.Count;
        int childCount = this._battleCardSlotsRoot.childCount;
        // Every child slot is visited, not just the ID count; slots past the count get null info
        // and ID 0, so they show as empty.
        for (int i = 0; i < childCount; i++)
        {
            // Per-iteration copies keep each click handler bound to its own slot, index and card
            // data.
            int index = i;
            HasCardSlot slot = this._battleCardSlotsRoot.GetChild(i).GetComponent<HasCardSlot>();
            CardData cData = null;
            int cardInstanceID = 0;
            if (index < count)
            {
                cData = this.Manager.GetCardData(currentBattleCardIDs[index]);
            }
            ObjectData objectData = new ObjectData();
            if (cData != null)
            {
                cardInstanceID = cData.ID;
                Formatfactory.RefreshCardData(objectData, cData.TID, cData.Number, (!cData.IsNew ? 0 : 1));
                slot.SetInfo(objectData, index);
            }
            else
            {
                slot.SetInfo(null, index);
            }
            // The new mark is cleared only when no card is chosen for use; CheckNew runs only for
            // a filled slot.
            UIEventListener.Get(slot.gameObject).onClick = (GameObject go) => {
                if (this.Manager.SelectUseCardID <= 0)
                {
                    slot.SetNewCheck(0);
                }
                if (cData != null)
                {
                    cData.CheckNew();
                }
                this.BattleCardOnClickEvent(cardInstanceID, slot.transform, index);
            };
        }
        this.RefreshAverageCostInfo();
    }

    private void RefreshHaveCards()
    {
        this.RefreshHaveCardCount();
        // Each owned ID is resolved to its card data and shown with index -1, which separates
        // owned slots from battle slots.
        this.HasCardItemList.SetInfo(this.Manager.CurrentHasCardIDs, (HasCardSlot slot, int data, int index) => {
            int cardID = data;
            CardData cardData = this.Manager.GetCardData(cardID);
            ObjectData objectData = new ObjectData();
            Formatfactory.RefreshCardData(objectData, cardData.TID, cardData.Number, (!cardData.IsNew ? 0 : 1));
            slot.SetInfo(objectData, -1);
            // Clicking an owned card scrolls to it, clears its new mark, reports it with index -1,
            // and zeroes both swap IDs so no swap animation is left pending.
            UIEventListener.Get(slot.gameObject).onClick = (GameObject go) => {
                this.RefreshScrollViewPosition(slot.transform);
                slot.SetNewCheck(0);
                this.Manager.OnClickCardSlot(cardID, -1);
                this.Manager.DownItemID = 0;
                this.Manager.UpItemID = 0;
                cardData.CheckNew();
            };
        });
    }

    /// <summary>
    /// Moves each item's root to the position of the slot at its old index, then lets
    /// ResetPosEffect carry it home. For example, a card that was at index 0 and is now at index 3
    /// starts at slot 0's position. Every current ID must be a key in OldHasCardIDs, or the
    /// dictionary indexer throws.
    /// </summary>
    private void ChangeHasCardPosEffect()
    {
        Dictionary<int, int> oldHasCardIDs = this.Manager.OldHasCardIDs;
        for (int i = 0; i < this.HasCardItemList.Count; i++)
        {
            this.HasCardItemList[i].RootTransform.position = this.HasCardItemList[oldHasCardIDs[this.HasCardItemList[i].ID]].transform.position;
            base.StartCoroutine(this.HasCardItemList[i].ResetPosEffect());
        }
    }

    private void RefreshNotHaveCards()
    {
        // Each not-found item is filled only from its CardData, with no click handler.
        this.NotFoundCardsItemList.SetInfo(this.Manager.NotHasCards, (NotHasCardsItem slot, CardData data, int index) => {
            slot.SetInfo(data);
        });
    }

    private void SetTabBtnEvent()
    {
        // Tabs are labeled 1..childCount; each handler captures its own teamID.
        int childCount = this._teamTabBtnRoot.childCount;
        for (int i = 0; i < childCount; i++)
        {
            int teamID = i + 1;
            UITabBtn tabBtn = this._teamTabBtnRoot.GetChild(i).GetComponent<UITabBtn>();
            tabBtn.SetBtnName(teamID.ToString());
            UIEventListener.Get(tabBtn.gameObject).onClick = (GameObject go) => {
                // Team changes are ignored while a battle card is marked to go down; otherwise the
                // manager switches teams and the view scrolls upward.
                if (this.Manager.DownItemID <= 0)
                {
                    this.Manager.CurrentTeamID = teamID;
                    this.PlayCurrentToTop();
                }
            };
        }
    }
}
