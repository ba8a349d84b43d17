/*
 * Shows a card's detail popup: rarity, type, cost, description, card-count progress and a list of
 * info rows. The static Show overloads drive one shared board reached through Instance, which
 * opens the board on first use. One overload works from table data alone. The other works from an
 * owned card and also wires the use and upgrade buttons. Upgrading rechecks the card count and
 * gold, sends the upgrade request, hands the card to CardUpgradeManager with an experience effect
 * to play, and closes. CloseEvent clears the cached instance.
 */
using System;
using UnityEngine;
using CUIFrame;

public class CardInfoBoard : UIBase
{
    [SerializeField]
    private GameObject      _maskClose;
    [SerializeField]
    private GameObject      _closeBtn;
    [SerializeField]
    private UILabel         _titleLabel;
    [SerializeField]
    private UILabel         _cardLevelLabel;
    [SerializeField]
    private UILabel         _rarityTitleLabel;
    [SerializeField]
    private UILabel         _rarityLabel;
    [SerializeField]
    private UILabel         _typeTitleLabel;
    [SerializeField]
    private UILabel         _typeLabel;
    [SerializeField]
    private UISprite        _iconSprite;
    [SerializeField]
    private UISprite        _qualitySprite;
    [SerializeField]
    private UILabel         _costLabel;

    //Card data
    [SerializeField]
    private UILabel         _countLabel;
    [SerializeField]
    private UISprite        _countSprite;
    [SerializeField]
    private UISlider        _countSlider;
    [SerializeField]
    private UILabel         _cardDescLabel;
    [SerializeField]
    private UISprite        _coinTypeSprite;
    [SerializeField]
    private UILabel         _priceLabel;
    [SerializeField]
    private UILabel         _upgradeLabel;
    [SerializeField]
    private UISprite        _upgradeBtnBackground;
    [SerializeField]
    private GameObject      _canUpgradeEffect;

    [SerializeField]
    private GameObject      _upgradeBtn;
    [SerializeField]
    private UILabel         _useBtn;
    [SerializeField]
    private UILabel         _maxLevelLabel;
    [SerializeField]
    private UILabel         _nextLevelGetExpLabel;
    /// <summary>
    /// Id of the card given to the CardData Show. The use and upgrade handlers send this id.
    /// </summary>
    private int             _id;

    /// <summary>
    /// The cached open board. CloseEvent clears it, so Instance opens a new board the next time it
    /// is read.
    /// </summary>
    private static CardInfoBoard _instance;

    /// <summary>
    /// _countLimit, _width and _height are passed straight to the UIList that lays out the info
    /// rows.
    /// </summary>
    [SerializeField]
    private int             _countLimit   = 2;
    [SerializeField]
    private int             _width        = 210;
    [SerializeField]
    private int             _height       = 50;

    [SerializeField]
    private CardInfoItem    _cardInfoItemTemplate;
    private UIList<CardInfoItem, ICardInfo> _cardInfoItem;

    private static CardInfoBoard Instance
    {
        get 
        {
            if(null == _instance)
            {
                // Any access while the board is closed opens it, including the close-handler setup
                // inside Show.
                _instance = UIMgr.Open<CardInfoBoard>(UIBoardType.CardInfoBoard);
            }

            return _instance;
        }
        set
        {
            _instance = value;
        }        
    }

    public static void Show(int tID)
    {
        // An id of 0 counts as no card and skips the lookup. A missing row logs an error and
        // returns before the board is touched.
        TD_CardsData tCardData = tID == 0 ? null : TD_CardsDataManage.Instance.GetTD_CardsData(tID);
        if (null == tCardData)
        {
            Debug.LogError("[Error]CardInfoBoard::Show. tCardData is not exist!");
            return;
        }

        // Table-only view: the max-level label, the use and upgrade buttons and the
        // next-experience label are all hidden.
        CardInfoBoard.Instance._maxLevelLabel.gameObject.SetActive(false);

        CardInfoBoard.Instance._useBtn.gameObject.SetActive(false);
        CardInfoBoard.Instance._upgradeBtn.gameObject.SetActive(false);
        CardInfoBoard.Instance._nextLevelGetExpLabel.gameObject.SetActive(false);

        SetCloseBtnEvent();

        CardInfoBoard.Instance.SetLabelAndSprite(tCardData);

        var cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(tCardData.CardGroupID, tCardData.CardID);

        // false keeps the info rows from showing upgrade previews.
        CardInfoBoard.Instance.RefreshCardInfoList(cardData, false);
    }

    public static void Show(CardData cardData, Vector3 cardPos, bool isPage2 = true, bool isNotHas = false, bool isShowUpgradeBtn = true)
    {
        if (null == cardData)
        {
            Debug.LogError("[Error]CardInfoBoard::Show. cardData is not exist!");
            return;
        }
        
        CardInfoBoard.Instance._id = cardData.ID;

        // The use button shows only on page 2, when the card is not already in the current team.
        // On any other page isUsed is true and the button stays hidden.
        bool isUsed = !isPage2 || SingletonMonoBehaviour<GameMgr>.Instance.PackageInTeam(Singleton<LobbyCardBoardManager>.Instance.CurrentTeamID, cardData.ID);
        CardInfoBoard.Instance._useBtn.gameObject.SetActive(!isUsed);

        // Set before SetUpgradeBtnActive, which hides the button again at max level. That rule
        // therefore wins over isShowUpgradeBtn.
        CardInfoBoard.Instance._upgradeBtn.SetActive(isShowUpgradeBtn);
        
        // Handlers are assigned with =, so each Show replaces the previous card's handlers instead
        // of adding more.
        CardInfoBoard.Instance.SetBtnEvent(cardData, cardPos);

        SetCloseBtnEvent();

        //View
        CardInfoBoard.Instance.SetUpgradeBtnActive(cardData);
        CardInfoBoard.Instance.SetLabelAndSprite(cardData);

        // isNotHas hides the count label and slider, for a card the player does not own.
        if (isNotHas)
        {
            CardInfoBoard.Instance._countLabel.gameObject.SetActive(false);
            CardInfoBoard.Instance._countSlider.gameObject.SetActive(false);
        }

        CardInfoBoard.Instance.RefreshCardInfoList(cardData, true);
    }

    private void SetLabelAndSprite(CardData cardData)
    {
        // A missing rarity or unit row logs and returns before any label is written, so the
        // previous text stays.
        TD_RarityData rData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(cardData);
        if (null == rData)
        {
            Debug.LogError("[Error]CardInfoBoard::SetLabelAndSprite. rData is not exist!");
            return;
        }

        TD_UnitData uData = TD_UnitDataManage.Instance.GetTD_UnitData(cardData.TdCardData.SummonId);
        if (null == uData)
        {
            Debug.LogError("[Error]CardInfoBoard::SetLabelAndSprite. uData is not exist!");
            return;
        }

        _rarityTitleLabel.text = LocalizationManager.GENERAL_RARITY;
        _typeTitleLabel.text   = LocalizationManager.GENERAL_TYPE;

        _rarityLabel.color      = TD_CommonConfigDataManage.Instance.GetRarityColor(cardData.TRarity);
        _rarityLabel.text       = GameTools.ToLanguage(cardData.TdRarityData.RName);
        _cardDescLabel.text     = GameTools.ToLanguage(cardData.TdCardData.Description);

        _titleLabel.text        = cardData.TCardName;
        _cardLevelLabel.text    = string.Format(LocalizationManager.Text_LevelSpace, cardData.Level);
        _iconSprite.spriteName  = cardData.TIcon;
        _qualitySprite.spriteName = "card_bg_" + cardData.TRarity;
        // Mirroring cards show ? instead of their cost.
        _costLabel.text         = cardData.TdCardData.CardType != (int)CardType.Mirroring ? cardData.TdCardData.Cost.ToString() : "?";

        // UpgradeNumger above zero means another level exists. For example, 3 of 10 cards shows
        // "3/10" with a blue bar, and 10 or more turns the bar yellow. The label turns yellow when
        // CardFull is set. Zero or less is max level: the bar is full and red.
        if (0 < cardData.UpgradeNumger)
        {
            TD_RarityData nextRData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(cardData);

            _nextLevelGetExpLabel.text   = null != nextRData ? string.Format(LocalizationManager.Card_Upgrade,nextRData.UpgradeExp) : string.Empty;
            _countLabel.text         = string.Format("{0}/{1}", cardData.Number, cardData.UpgradeNumger);
            _countSlider.value       = GameTools.SafeDivide01(cardData.Number, cardData.UpgradeNumger);
            _countLabel.color        = cardData.CardFull ? Color.yellow : Color.white;

            if(cardData.Number >= cardData.UpgradeNumger)
            {
                _countSprite.spriteName = "Main_jingyan_yellow";
            }
            else
            {
                _countSprite.spriteName = "Main_jingyan_blue";
            }

        }
        else
        {
            _nextLevelGetExpLabel.gameObject.SetActive(false);
            _countLabel.text    = LocalizationManager.GENERAL_MAX_LEVEL;
            _countSlider.value = 1.0f;
            _countSprite.spriteName = "Main_jingyan_red";
        }

        _canUpgradeEffect.SetActive(cardData.CanUpgrade);

        _priceLabel.text = rData.UpgradeCost.ToString();

        // The price turns red when the upgrade cost exceeds current gold, for example a cost of
        // 500 with 400 gold.
        _priceLabel.color = rData.UpgradeCost <= SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I) ? Color.white : Color.red;

        SetCardTpyeInfo(uData);
    }

    private void SetLabelAndSprite(TD_CardsData tCardData)
    {
        TD_RarityData rData = TD_RarityDataManage.Instance.GetTD_RarityDataByTD_CardsData(tCardData);
        if (null == rData)
        {
            Debug.LogError("[Error]CardInfoBoard::SetLabelAndSprite. rData is not exist!");
            return;
        }

        TD_UnitData uData = TD_UnitDataManage.Instance.GetTD_UnitData(tCardData.SummonId);
        if (null == uData)
        {
            Debug.LogError("[Error]CardInfoBoard::SetLabelAndSprite. uData is not exist!");
            return;
        }

        // Table data carries no owned count, so the count label and slider are hidden.
        _countLabel.gameObject.SetActive(false);
        _countSlider.gameObject.SetActive(false);

        _rarityTitleLabel.text  = LocalizationManager.GENERAL_RARITY;
        _typeTitleLabel.text    = LocalizationManager.GENERAL_TYPE;
        _cardDescLabel.text     = GameTools.ToLanguage(tCardData.Description);

        _rarityLabel.color = TD_CommonConfigDataManage.Instance.GetRarityColor(rData.Rarity);
        _rarityLabel.text = GameTools.ToLanguage(rData.RName);
        // The title comes through ToLanguage from the table key, whereas the CardData overload
        // shows TCardName as given.
        _titleLabel.text = GameTools.ToLanguage(tCardData.Name);
        _cardLevelLabel.text = string.Format(LocalizationManager.Text_LevelSpace, tCardData.Level);
        _iconSprite.spriteName = tCardData.Icon;
        _qualitySprite.spriteName = "card_bg_" + tCardData.Rarity;
        _costLabel.text = tCardData.CardType != (int)CardType.Mirroring ? tCardData.Cost.ToString() : "?";

        SetCardTpyeInfo(uData);
    }

    private int GetUpgradeMoney(CardData cardData)
    {
        TD_RarityData rData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(cardData);
        if (null == rData)
        {
            Debug.LogError("[Error]CardInfoBoard::SetLabelAndSprite. rData is not exist!");
            return 0;
        }

        return rData.UpgradeCost;
    }

    private void SetCardTpyeInfo(TD_UnitData uData)
    {
        // Unit types other than these three leave _typeLabel with its previous text.
        switch (uData.Type)
        {
            case (int)TD_UnitDataType.TD_BUILDING_TYPE: _typeLabel.text = LocalizationManager.Cards_Building; break;
            case (int)TD_UnitDataType.TD_SOLDIER_TYPE: _typeLabel.text = LocalizationManager.Cards_Animal; break;
            case (int)TD_UnitDataType.TD_FOOTSTOOL_TYPE: _typeLabel.text = LocalizationManager.Cards_Natural; break;
        }
    }

    private bool CanUpgrade(CardData cardData)
    {
        // At max level UpgradeNumger is 0 or less, so this is true for any non-negative count.
        // Callers therefore pair it with !IsLevelMax.
        return cardData.Number >= cardData.UpgradeNumger;
    }

    private bool IsLevelMax(CardData cardData)
    {
        return cardData.UpgradeNumger <= 0;
    }

    private void SetUpgradeBtnActive(CardData cardData)
    {
        if (IsLevelMax(cardData))
        {
            _upgradeBtn.gameObject.SetActive(false);
            _maxLevelLabel.gameObject.SetActive(true);
            _maxLevelLabel.text = GameTools.ToLanguage("GENERAL_MAX_CARD_LEVEL");
        }
        else
        {
            _maxLevelLabel.gameObject.SetActive(false);
            _upgradeLabel.text = LocalizationManager.GENERAL_BTN_UPGRADE;
            var canUp = CanUpgrade(cardData);
            // With too few cards, the button is greyed and its collider is disabled, so taps do
            // not reach it.
            _upgradeBtnBackground.color = !canUp ? Color.gray : Color.white;
            _upgradeBtn.GetComponent<BoxCollider>().enabled = canUp;
        }
    }

    private void SetBtnEvent(CardData cardData, Vector3 pos)
    {
        // Level and experience are read once here, when the handlers are set. The upgrade
        // callbacks pass these captured values to PlayGetEffect instead of reading them again.
        int level = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I);
        int exp   = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Exp_L);
        TD_RarityData rData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(cardData);

        UIEventListener.Get(_useBtn.gameObject).onClick = (go) =>
        {            
            Singleton<LobbyCardBoardManager>.Instance.OnClickDownBtn(_id);            
            CloseEvent();
        };

        UIEventListener.Get(_upgradeBtn).onClick = (go) =>
        {
            // Both conditions are rechecked on tap. This also covers presses made through
            // OnClickUpgradeBtn.
            if (CanUpgrade(cardData) && !IsLevelMax(cardData))
            {
                var goldCost = GetUpgradeMoney(cardData);

                if (goldCost <= SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I))
                {
                    // The request is sent first. CardUpgradeManager then opens with a callback
                    // that plays an experience gain of rData.UpgradeExp at the card's position.
                    // That gain is 0 when the rarity row is missing.
                    HttpProtocol.Send_C2S_CardUpgrade(_id);

                    Singleton<CardUpgradeManager>.Instance.Open(cardData
                        , () =>
                        {
                            SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(DataType.Exp_L, exp, null != rData ? rData.UpgradeExp : 0, pos, level);
                        });
                    CloseEvent();
                }
                else
                {
                    // Not enough gold: the money box gets the cost. Its first callback only closes
                    // this board. The second runs the same upgrade steps as above.
                    MessageMoneyBoxBoard.Show(goldCost, () => { CloseEvent(); }, () =>
                    {
                        HttpProtocol.Send_C2S_CardUpgrade(_id);

                        Singleton<CardUpgradeManager>.Instance.Open(cardData
                            , () =>
                            {
                                SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(DataType.Exp_L, exp, null != rData ? rData.UpgradeExp : 0, pos, level);
                            });
                        CloseEvent();
                    });
                }
            }
        };
    }

    private static void SetCloseBtnEvent()
    {
        // The mask and the close button share the same handler, so both close the board and clear
        // the cached instance.
        UIEventListener.Get(CardInfoBoard.Instance._maskClose).onClick = (go) =>
        {
            CloseEvent();
        };

        UIEventListener.Get(CardInfoBoard.Instance._closeBtn).onClick = (go) =>
        {
            CloseEvent();
        };
    }

    private static void CloseEvent()
    {
        // Clearing the cache before closing makes the next Instance access open a new board
        // instead of returning the closed one.
        CardInfoBoard._instance = null;
        UIMgr.Close(UIBoardType.CardInfoBoard);
    }

    public void OnClickUpgradeBtn()
    {
        // Runs the upgrade handler the same way a tap would. It needs the CardData Show to have
        // set that handler first, otherwise onClick is null.
        UIEventListener.Get(Instance._upgradeBtn).onClick(Instance._upgradeBtn);
    }

    private UIList<CardInfoItem, ICardInfo> CardInfoItemList
    {
        get
        {
            // Built once on first use and reused for later refreshes.
            return _cardInfoItem ?? (_cardInfoItem = new UIList<CardInfoItem, ICardInfo>(_cardInfoItemTemplate, _countLimit, _width, _height));
        }
    }

    private void RefreshCardInfoList(CardData cardData, bool isShowUpgrade = true)
    {
        var cardInfoList = cardData.ShowInfo;
        if(null == cardInfoList)
        {
            Debug.LogError("[Error]CardInfoBoard::RefreshCardInfoList infoList is not exist!");
            return;
        }

        // Each row gets its info and an upgrade flag. The flag is true only when the card has
        // enough copies, is not at max level, and isShowUpgrade is set.
        CardInfoItemList.SetInfo(cardInfoList, (CardInfoItem slot, ICardInfo info, int index) =>
        {
            slot.SetInfo(info, CanUpgrade(cardData) && !IsLevelMax(cardData) && isShowUpgrade);
        });
    }
}
