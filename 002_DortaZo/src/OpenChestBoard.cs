/*
 * Runs the chest-opening reward screen as a lazily opened single board. Show checks the chest
 * data, plays its sound, hides the reward panel, sets the chest model to Open, binds the close
 * button and then calls the optional request callback. The reward list arrives later through the
 * OpenChest_Show message handled by RefreshInfo, which filters and sorts the rewards, builds
 * card-overflow tips and starts a coroutine. That coroutine waits for the OnChestOpen message,
 * shows the first reward, then lets background clicks step through the rest. CloseEvent shows the
 * overflow tips, closes the board and clears the cached instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using DortaZo;

using CUIFrame;

public class OpenChestBoard : UIBase
{
    /// <summary>
    /// Rewards left after filtering and sorting, shown in order by SetInfo.
    /// </summary>
    private List<ChangeItem> _itemList = new List<ChangeItem>();

    #region 字段
    [SerializeField]
    private GameObject _closeBtn;
    [SerializeField]
    private GameObject _background;
    [SerializeField]
    private UISprite _cardIconSprite;
    [SerializeField]
    private UISprite _cardBackground;
    [SerializeField]
    private UILabel _getCountLabel;
    [SerializeField]
    private UILabel _typeNameLabel;
    [SerializeField]
    private UILabel _rarityLabel;

    [SerializeField]
    private GameObject _cardDisplayObject;
    [SerializeField]
    private GameObject _moneyDisplayObject;
    [SerializeField]
    private UISprite _cardCountSprite;
    [SerializeField]
    private GameObject _barEffect;
    [SerializeField]
    private UILabel _cardCountLabel;       // 当前英雄卡牌数量
    [SerializeField]
    private UILabel _levelLabel;           // 等级
    [SerializeField]
    private UILabel _upgradeAvailableLabel;// 可升级

    [SerializeField]
    private UILabel _goldTitleLabel;
    [SerializeField]
    private UILabel _goldCountLabel;

    [SerializeField]
    private Model3DItem _chestModel;
    [SerializeField]
    private UILabel _goodsCountLabel;

    [SerializeField]
    private UISprite _coinTypeSprite;
    [SerializeField]
    private Animator _rewardRoot;
    [SerializeField]
    private GameObject _uiEffectOpen;
    [SerializeField]
    private GameObject[] _uiCardRarityEffect;
    [SerializeField]
    private GameObject[] _uiChestCardRarityEffect;
    [SerializeField]
    private UISortBehavior _sortBehavior;

    /// <summary>
    /// Tip texts for cards that go past their rarity's maximum; they are shown when the board
    /// closes.
    /// </summary>
    private List<string> _cardFullInfoList;
    /// <summary>
    /// Index of the reward on screen; the background click handler advances it.
    /// </summary>
    private int _currentI;
    /// <summary>
    /// Rewards not yet shown, counted down as each one is displayed.
    /// </summary>
    private int _countdownI;
    /// <summary>
    /// Set by the OnChestOpen message; RefreshStart waits on it before showing the first reward.
    /// </summary>
    private bool _isOnChestOpen = false;
    #endregion

    #region 属性

    private static OpenChestBoard _instance;
    /// <summary>
    /// Opens the board through UIMgr on the first access after a close, so static callers get an
    /// instance without opening it themselves.
    /// </summary>
    private static OpenChestBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<OpenChestBoard>(UIBoardType.OpenChestBoard);
            }

            return _instance;
        }
    }
    #endregion

    #region 监听
    void OnEnable()
    {
        // Listening only while enabled ties the OnChestOpen subscription to the board's active
        // lifetime; add and remove use the same method so they pair up.
        Summoner.Messenger.AddListener(MsgName.OnChestOpen.ToName(), SetOnChestOpen);
    }

    void OnDisable()
    {
        Summoner.Messenger.RemoveListener(MsgName.OnChestOpen.ToName(), SetOnChestOpen);
    }

    private void SetOnChestOpen()
    {
        _isOnChestOpen = true;
    }
    #endregion
    /// <summary>
    /// true adds and false removes the static RefreshInfo handler for OpenChest_Show; being static,
    /// it can be registered before any board exists.
    /// </summary>
    public static void UpdateOpenChestEnvent(bool isEnter)
    {
        if (isEnter)
        {

            Summoner.Messenger<List<ChangeItem>>.AddListener(MsgName.OpenChest_Show.ToName(), RefreshInfo);
        }
        else
        {
            Summoner.Messenger<List<ChangeItem>>.RemoveListener(MsgName.OpenChest_Show.ToName(), RefreshInfo);
        }
    }

    public static void Show(int chestID, Action C2SEvent = null)
    {
        var tdData = TD_ItemDataManage.Instance.GetTD_ItemData(chestID);

        // An unknown chest ID logs and stops before any sound, board setup or callback.
        if (tdData == null)
        {
            Debug.LogError("[Error]OpenChestBoard::Show.tdData is not exist id = " + chestID);
            return;
        }
        
        string sound = TD_CommonConfigDataManage.Instance.GetOpenChestUISound(tdData.Quality);
        GameTools.PlaySound(sound, 1, 1);
        // The reward panel stays hidden until PlayAnimation re-enables it for the first reward.
        Instance._rewardRoot.gameObject.SetActive(false);
        Instance._chestModel.SetOpenChestInfo(tdData.Model, ChestAnimationState.Open);
        Instance.SetCloseBtnEvent();
        // The callback runs after the board is set up, so a reply handled by RefreshInfo finds the
        // instance ready.
        if (C2SEvent != null)
        {
            C2SEvent();
        }
    }

    public static void RefreshInfo(List<ChangeItem> itemList)
    {
        // Used as the message handler, which carries no chest ID.
        RefreshInfo(itemList, 100001); // 100001 为默认打开的宝箱
    }
    
    /// <summary>
    /// Works out, for each card reward, how many copies go past the rarity's maximum and turns them
    /// into tip texts. Example: 95 owned plus 10 received against a maximum of 100 gives 5 over; at
    /// an exchange rate of 20 the tip shows 5 cards and 100 gold. Non-card rewards, unknown cards
    /// and totals at or under the maximum add nothing.
    /// </summary>
    private List<string> GetFullCardInfo(List<ChangeItem> itemList)
    {
        List<string> list = new List<string>();
        for (int i = 0, max = itemList.Count; i < max; ++i)
        {
            var item = itemList[i];
            if (item.type == CHANGETYPE.CARD)
            {
                var cardData = SingletonMonoBehaviour< GameMgr>.Instance.GetCardDataByTID(item.id);
                if (cardData == null)
                {
                    continue;
                }
                var fullCount = (cardData.CurrentLevelAllCount + item.num) - cardData.TdRarityData.MaxCardCount;

                if (fullCount > 0)
                {
                    list.Add(
                        string.Format(GameTools.ToLanguage("Tips_Card_ChangeToGold"),
                                  cardData.TCardName,
                                  fullCount,
                                  cardData.TdRarityData.ExchangeRate * fullCount
                                  )
                        );
                }
            }
        }

        return list;
    }

    public static void RefreshInfo(List<ChangeItem> itemList, int chestID)
    {
        // When the message arrives with no board open, Show sets it up first, without a callback.
        if (null == _instance)
        {
            Show(chestID);
        }
        
        // This starting label is replaced by the countdown as soon as the first reward is shown.
        Instance._goodsCountLabel.text = (itemList.Count - 1).ToString();
        // Tips are built from the unfiltered list; GetFullCardInfo only looks at card entries.
        Instance._cardFullInfoList = Instance.GetFullCardInfo(itemList);

        Instance.StartRefresh(itemList);
    }
    
    private void StartRefresh(List<ChangeItem> itemList)
    {
        SetItemList(itemList);
        StartCoroutine(RefreshStart());
    }

    private void SetItemList(List<ChangeItem> itemList)
    {
        Instance._itemList.AddRange(itemList);

        // Walks backwards so RemoveAt does not shift entries not yet visited; only gold, gems and
        // cards stay.
        for (int i = _itemList.Count - 1; i >= 0; --i)
        {
            switch (_itemList[i].type)
            {
                case DortaZo.CHANGETYPE.GOLD:
                case DortaZo.CHANGETYPE.GEMS:
                case DortaZo.CHANGETYPE.CARD:
                    continue;
                default:
                    _itemList.RemoveAt(i);
                    break;
            }
        }

        // Order comes from OpenChestItemComparer; the countdown starts at the filtered count, e.g.
        // 4 kept items show 3, 2, 1, 0 as they appear.
        Instance._itemList.Sort(new OpenChestItemComparer());
        Instance._countdownI = _itemList.Count;
    }

    private IEnumerator RefreshStart()
    {
        // Keeps the open animation's handle so the loop below can wait for it to finish.
        var animation = _chestModel.PlayAnime(ChestAnimationState.Open);
        PlayOpenUIEffect();
        // Polls once per frame until the OnChestOpen message sets the flag.
        while (!_isOnChestOpen)
        {
            yield return 0;
        }

        // 先播放开箱动画，开箱动画需显示第一个信息
        SetInfo(0);

        while (animation.isPlaying)
        {
            yield return 0;
        }

        // Clicks to advance are wired only after the open animation ends and the chest starts
        // shaking, so a click during the opening does nothing.
        _chestModel.PlayAnime(ChestAnimationState.Shake);
        SetNextCardBtnEvent();
    }
    #region 点击事件
    /// <summary>
    /// Static cache, so the same delegate is reused across board instances; it calls the static
    /// CloseEvent and holds no instance.
    /// </summary>
    private static UIEventListener.VoidDelegate s_closeDelegate;
    private void SetCloseBtnEvent()
    {
        var listen = UIEventListener.Get(_closeBtn);

        if (s_closeDelegate == null)
        {
            s_closeDelegate = go => { CloseEvent(); };
        }

        listen.onClick = s_closeDelegate;
    }

    private void SetNextCardBtnEvent()
    {
        UIEventListener listen = UIEventListener.Get(_background);
        listen.onClick = go =>
        {
            // Clicks are ignored until the reward animation has played past one full cycle of its
            // current state (normalizedTime above 1).
            if (_rewardRoot.GetCurrentAnimatorStateInfo(0).normalizedTime <= 1)
            {
                return;
            }

            // Advances while another reward remains; a click on the last one closes the board.
            // With 3 rewards, clicks move to 1, then 2, then close.
            if (_itemList != null && _itemList.Count > _currentI + 1)
            {
                SetInfo(++_currentI);
            }
            else
            {
                CloseEvent();
            }
        };
    }

    private void SetAllUIEffectDisable()
    {
        // Turns off the open effect and every rarity effect, so the next reward starts with none
        // showing.
        _uiEffectOpen.SetActive(false);

        for (int i = 0, max = _uiCardRarityEffect.Length; i < max; ++i)
        {
            _uiCardRarityEffect[i].SetActive(false);
        }

        for (int i = 0, max = _uiChestCardRarityEffect.Length; i < max; ++i)
        {
            _uiChestCardRarityEffect[i].SetActive(false);
        }
    }

    private void PlayOpenUIEffect()
    {
        // Turning the object off and on restarts its on-enable playback even if it was already
        // showing.
        _uiEffectOpen.SetActive(false);
        _uiEffectOpen.SetActive(true);
    }
    /// <summary>
    /// Only rare, epic and legendary cards have a card effect; other values show none.
    /// </summary>
    private void PlayCardRarityEffect(int rarity)
    {
        switch (rarity)
        {
            case (int)RarityType.Rare:
                _uiCardRarityEffect[0].SetActive(true);
                break;
            case (int)RarityType.Epic:
                _uiCardRarityEffect[1].SetActive(true);
                break;
            case (int)RarityType.Legendary:
                _uiCardRarityEffect[2].SetActive(true);
                break;
        }
    }

    private void PlayChestCardRarityEffect(int rarity)
    {
        _sortBehavior.reRendererNow = true;

        // Raw rarity values 1 to 4 select effect slots 0 to 3; any other value enables none,
        // though the re-render flag is still set.
        switch (rarity)
        {
            case 1:
                _uiChestCardRarityEffect[0].SetActive(true);
                break;
            case 2:
                _uiChestCardRarityEffect[1].SetActive(true);
                break;
            case 3:
                _uiChestCardRarityEffect[2].SetActive(true);
                break;
            case 4:
                _uiChestCardRarityEffect[3].SetActive(true);
                break;
        }
    }

    private void PlayAnimation(ChangeItem item)
    {
        // Toggling the reward root off and on restarts its animation for each reward, which the
        // click gate in SetNextCardBtnEvent waits on.
        _rewardRoot.gameObject.SetActive(false);
        _rewardRoot.gameObject.SetActive(true);

        if (item.type == CHANGETYPE.CARD)
        {
            var cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardDataByTID(item.id);
            if (cardData == null)
            {
                Debug.LogError("[Error]OpenChestBoard::SetCardInfo cardData is not exist!");
                return;
            }

            // Cards also play their rarity's purchase sound; a missing card logs and skips the
            // sound.
            GameTools.PlaySound(cardData.TdRarityData.PurchaseSound, 1, 1);
        }
    }
    #endregion
    #region 设置
    private void SetInfo(int icount)
    {
        // The first reward appears during the open animation, so it gets no next-card sound and
        // leaves the chest animation to RefreshStart.
        if (icount != 0)
        {
            GameTools.PlayCommonConfigSound("Sound_UI_Chest_NextCard");
        }

        SetAllUIEffectDisable();
        SetInfoLabelAndSprite(_itemList[icount]);
        PlayAnimation(_itemList[icount]);

        if (icount != 0)
        {
            // The last reward plays Clear and earlier ones play NextCard then Shake. With 3
            // rewards, index 1 plays NextCard and Shake, and index 2 plays Clear.
            if (_itemList.Count == icount + 1)
            {
                _chestModel.PlayAnime(ChestAnimationState.Clear);
            }
            else
            {
                _chestModel.PlayAnime(new ChestAnimationState[] { ChestAnimationState.NextCard, ChestAnimationState.Shake });
            }
        }
    }

    private void SetInfoLabelAndSprite(ChangeItem item)
    {
        // Pre-decrement, so the label shows how many rewards are still to come after this one.
        _goodsCountLabel.text = (--_countdownI).ToString();
        // Only gold, gems and cards reach here, because SetItemList removes every other type.
        switch (item.type)
        {
            case DortaZo.CHANGETYPE.GOLD:
            case DortaZo.CHANGETYPE.GEMS:
                SetMoneyInfo(item);
                break;
            case DortaZo.CHANGETYPE.CARD:
                SetCardInfo(item);
                break;
        }
    }

    private void SetMoneyInfo(ChangeItem item)
    {
        _cardIconSprite.gameObject.SetActive(true);
        _cardDisplayObject.SetActive(false);
        _moneyDisplayObject.SetActive(true);

        _rarityLabel.text = string.Empty;
        _goldTitleLabel.text = GameTools.ToLanguage("GENERAL_YOUR_MONEY");
        _cardIconSprite.spriteName = item.type.ToIconName();
        _cardBackground.spriteName = "card_bg_1";
        _coinTypeSprite.spriteName = item.type.ToIconName();
        _getCountLabel.text = item.num.ToString();
        _typeNameLabel.text = item.type.ToLanguageName();
        // The count label shows the player's current balance of that currency, not the amount
        // received.
        _goldCountLabel.text = GetMoneyValue(item).ToString();
    }

    private long GetMoneyValue(ChangeItem item)
    {
        switch (item.type)
        {
            case CHANGETYPE.GOLD:
                return SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I);
            case CHANGETYPE.GEMS:
                return SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I);
            // Only gold and gems reach this from SetMoneyInfo; the card branch returns the
            // received count when the card exists, otherwise 0.
            case CHANGETYPE.CARD:
                var cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardDataByTID(item.id);
                return cardData != null ? item.num : 0;
            default:
                return 0;
        }
    }

    private void SetCardInfo(ChangeItem item)
    {
        var cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardDataByTID(item.id);
        if (cardData == null)
        {
            Debug.LogError("[Error]OpenChestBoard::SetCardInfo cardData is not exist!");
            return;
        }
        
        // A missing card logs and returns before this point, leaving labels from the previous
        // reward on screen.
        PlayCardRarityEffect(cardData.TRarity);
        PlayChestCardRarityEffect(cardData.TRarity);
        SetCardCountSprite(cardData);

        _cardIconSprite.gameObject.SetActive(true);
        _cardDisplayObject.SetActive(true);
        _moneyDisplayObject.SetActive(false);

        _cardIconSprite.spriteName = cardData.TIcon;
        _cardBackground.spriteName = "card_bg_" + cardData.TdCardData.Rarity;
        _typeNameLabel.text = cardData.TCardName;
        _rarityLabel.text = GameTools.ToLanguage(cardData.TdRarityData.RName);
        _rarityLabel.color = TD_CommonConfigDataManage.Instance.GetRarityColor(cardData.TRarity);
        _getCountLabel.text = "x" + item.num;

        // UpgradeNumger at or below 0 marks the maximum level: the count shows the max-level text
        // and the upgrade mark stays hidden. Otherwise it shows e.g. "8 / 10", and the mark
        // appears once Number reaches UpgradeNumger.
        _cardCountLabel.text = cardData.UpgradeNumger <= 0 ? LocalizationManager.GENERAL_MAX_LEVEL : string.Format("{0} / {1}", cardData.Number, cardData.UpgradeNumger);
        _levelLabel.text = string.Format(LocalizationManager.Text_LevelSpace, cardData.Level);
        _upgradeAvailableLabel.gameObject.SetActive(cardData.Number >= cardData.UpgradeNumger && cardData.UpgradeNumger > 0);
    }

    private void SetCardCountSprite(CardData cardData)
    {
        _barEffect.SetActive(false);
        int upgradeNum = cardData.UpgradeNumger;
        int haveNum = cardData.Number;
        // Full bar at max level, otherwise the owned-to-needed ratio. Example: 8 of 10 gives 0.8
        // with the blue sprite, 12 of 10 gives the yellow sprite plus the bar effect, and max
        // level uses the red sprite.
        _cardCountSprite.fillAmount = upgradeNum <= 0 ? 1 : GameTools.SafeDivide01(haveNum, upgradeNum);
        if (upgradeNum > 0)
        {
            float t = GameTools.SafeDivide(haveNum, upgradeNum);
            if (t >= 1)
            {
                _barEffect.SetActive(true);
                _cardCountSprite.spriteName = "Main_jingyan_yellow";
            }
            else
            {
                _cardCountSprite.spriteName = "Main_jingyan_blue";
            }
        }
        else
        {
            _cardCountSprite.spriteName = "Main_jingyan_red";
        }
    }
    #endregion
    #region 设置UI关闭
    private static void CloseEvent()
    {
        // Overflow tips are shown and the chest model returns to Wait before the board closes.
        MessageTips.Show(Instance._cardFullInfoList);
        Instance._chestModel.PlayAnime(ChestAnimationState.Wait);

        // Clearing the cached instance makes the next static call open a new board.
        _instance = null;
        UIMgr.Close(UIBoardType.OpenChestBoard);
    }
    #endregion
}
