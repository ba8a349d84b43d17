/*
 * Builds the scrolling shop board that stacks card, monthly package, chest, gem and gold sections,
 * each bound to data read from the IShoppingArea manager. When the board opens, StartOpenEvent
 * runs Init, which sets titles and buttons, fills every list and then lays the sections out.
 * UpdateEvent subscribes to messenger messages so that data changes rebuild single lists and
 * re-run RefreshPosition, and so that move requests animate the view. The layout must run after
 * the lists are filled, because RefreshPosition reads their counts to place and show each section.
 */
using System.Collections;
using System.Collections.Generic;
using CUIFrame;
using DortaZo;
using UnityEngine;
using System;

/// <summary>
/// Shopping board.
/// </summary>
public class LobbyShoppingBoard : UIBase
{
    #region fields
    [SerializeField]
    private UIScrollView _shopView;

    [SerializeField]
    private UISprite _background;

    [SerializeField]
    private GameObject _cardsTipsBtn;

    [SerializeField]
    private GameObject _closeBtn;

    /// <summary>
    /// Shopping timer title.
    /// </summary>
    [SerializeField]
    private UILabel _shoppingTimerTitleLabel;
    /// <summary>
    /// Shopping timer.
    /// </summary>
    [SerializeField]
    private UILabel _shoppingTimerLabel;
    /// <summary>
    /// Cards title
    /// </summary>
    [SerializeField]
    private UILabel _shoppingCardsTitle;

    /// <summary>
    /// Row height used for grid items and, in RefreshPosition, for each row a card, chest, gem or
    /// gold section takes up.
    /// </summary>
    [SerializeField]
    private float _height = 250f;

    [SerializeField]
    private float _width = 180f;

    /// <summary>
    /// Passed to each grid list and to GameTools.ToRowCount, so it controls how many rows a section
    /// is counted as.
    /// </summary>
    [SerializeField]
    private int _countLimit = 3;

    /// <summary>
    /// Height taken by each monthly package item. That section has no title height added.
    /// </summary>
    [SerializeField]
    private int _monthlyHeight = 390;

    /// <summary>
    /// Starts at float.MaxValue, so the skip test in RefreshMallCardTimer is false for any finite
    /// value and the first tick is always shown.
    /// </summary>
    private float _refreshTargetTime = float.MaxValue;
    /// <summary>
    /// Shopping cards item template.
    /// </summary>
    [SerializeField]
    private SlotBase _shoppingCardItemTemplate;
    /// <summary>
    /// Shopping cards item list.
    /// </summary>
    private UIList<SlotBase, ObjectData> _shoppingCardItem;
    /// <summary>
    /// Shopping monthlyCard item list.
    /// </summary>
    private UIList<SlotBase, ObjectData> _shoppingMonthlyCardItem;

    /// <summary>
    /// Chests title.
    /// </summary>
    [SerializeField]
    private UILabel _shoppingChestsTitle;
    /// <summary>
    /// Shopping chests item template.
    /// </summary>
    [SerializeField]
    private SlotBase _shoppingChestItemTemplate;
    /// <summary>
    /// Shopping chests item list.
    /// </summary>
    private UIList<SlotBase, ObjectData> _shoppingChestItem;

    /// <summary>
    /// Gems title.
    /// </summary>
    [SerializeField]
    private UILabel _gemsTitle;
    /// <summary>
    /// Shopping gems item template.
    /// </summary>
    [SerializeField]
    private CoinItem _gemsItemTemplate;
    /// <summary>
    /// Shopping gems item list.
    /// </summary>
    private UIList<CoinItem, MallMoneyData> _gemsItem;

    /// <summary>
    /// Gold title.
    /// </summary>
    [SerializeField]
    private UILabel _goldTitle;
    /// <summary>
    /// Shopping gold item template.
    /// </summary>
    [SerializeField]
    private CoinItem _goldItemTemplate;
    /// <summary>
    /// Shopping gold item list.
    /// </summary>
    private UIList<CoinItem, MallMoneyData> _goldItem;

    [SerializeField]
    private MonthlyPackageItem _monthlyPackageItemTemplate;
    /// <summary>
    /// Monthly package item list.
    /// </summary>
    private UIList<MonthlyPackageItem, S2CMonthlyPackage> _monthlyPackageItem;

    [SerializeField]
    private UILabel _cardRefreshCountLabel;
    [SerializeField]
    private UILabel _cardRefreshCostLabel;
    [SerializeField]
    private GameObject _cardRefreshFreeLabel;
    [SerializeField]
    private GameObject _cardRefreshBtn;

    /// <summary>
    /// Taken from the chests root in Init and flagged to re-render whenever the scrollbar changes.
    /// </summary>
    private UISortBehavior _sortB;

    /// <summary>
    /// Extra height added below the last section when the background height is set.
    /// </summary>
    [SerializeField]
    private int _safeframeHeight = 100;

    /// <summary>
    /// Title heights for the cards (1), chests (2), gems (3) and gold (4) sections in
    /// RefreshPosition.
    /// </summary>
    [SerializeField]
    private int _title1Height = 60;
    [SerializeField]
    private int _title2Height = 60;
    [SerializeField]
    private int _title3Height = 60;
    [SerializeField]
    private int _title4Height = 60;

    /// <summary>
    /// Gets the shopping cards item list.
    /// </summary>
    /// <value>The shopping cards item list.</value>
    /// 
    private UIList<SlotBase, ObjectData> ShoppingCardItemList
    {
        get
        {
            // Created on first access and reused after that, so every later refresh rebinds the
            // same list.
            return _shoppingCardItem ??
            (_shoppingCardItem = new UIList<SlotBase, ObjectData>(_shoppingCardItemTemplate, _countLimit, _width, _height));
        }
    }

    private UIList<SlotBase, ObjectData> ShoppingChestItemList
    {
        get
        {       
            return _shoppingChestItem ?? 
            (_shoppingChestItem = new UIList<SlotBase, ObjectData>(_shoppingChestItemTemplate, _countLimit, _width, _height));
        }
    }

    private UIList<CoinItem, MallMoneyData> GemsItemList
    {
        get
        {       
            return _gemsItem ?? 
            (_gemsItem = new UIList<CoinItem, MallMoneyData>(_gemsItemTemplate, _countLimit, _width, _height));
        }
    }

    private UIList<CoinItem, MallMoneyData> GoldItemList
    {
        get
        {       
            return _goldItem ?? 
            (_goldItem = new UIList<CoinItem, MallMoneyData>(_goldItemTemplate, _countLimit, _width, _height));
        }
    }

    private UIList<MonthlyPackageItem, S2CMonthlyPackage> MonthlyPackageItemList
    {
        get
        {       
            // The monthly list is built with 1 and _monthlyHeight instead of _countLimit and
            // _height, unlike the four grid lists.
            return _monthlyPackageItem ?? 
                (_monthlyPackageItem = new UIList<MonthlyPackageItem, S2CMonthlyPackage>(_monthlyPackageItemTemplate, 1, _width, _monthlyHeight));
        }
    }



    #endregion

    #region attributes

    /// <summary>
    /// Gets the manager.
    /// </summary>
    /// <value>The manager.</value>
    private IShoppingArea manager;
    /// <summary>
    /// Falls back to LobbyShoppingBoardManager.Instance the first time it is read. Anything
    /// assigned to the field earlier is kept.
    /// </summary>
    public IShoppingArea Manager
    {
        get
        {
            return manager ?? (manager = LobbyShoppingBoardManager.Instance);
        }
    }
    #endregion
    #region overrides

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        // Runs on every open, so the lists and layout are rebuilt from current manager data each
        // time the board is shown.
        Init();
    }

    /// <summary>
    /// Each AddListener here has a matching RemoveListener in the else branch with the same message
    /// and handler. Both branches must be changed together, or a handler stays subscribed after the
    /// board is closed.
    /// </summary>
    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.ShoppingArea_RefreshMallCardRefreshData), RefreshShoppingCardRefresh);
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_MallMonthlyCardDataChange), RefreshMonthlyPackageListByMallCard);
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_MallCardDataChange), CardDataChangeEvent);
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToMonthlyPaceage), PlayerMoveToMonthlyArea);
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToGems), PlayMoveToGemsArea);
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToGold), PlayMoveToGoldArea);
            Summoner.Messenger<float>.AddListener(GameTools.ToName(MsgName.ShoppingArea_RefreshMallCardTime), RefreshMallCardTimer);
            Summoner.Messenger<int, object>.AddListener(GameTools.ToName(MsgName.ActivityChange), RefreshMallRefreshMonthlyPackageEvent);
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_MallGemsDataChange), RefreshMallGemsEvent);
            Summoner.Messenger<string, object, object>.AddListener(GameTools.ToName(MsgName.Common_GameDataChange), GameDataChangeEvent);

        }
        else
        {
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_RefreshMallCardRefreshData), RefreshShoppingCardRefresh);
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_MallMonthlyCardDataChange), RefreshMonthlyPackageListByMallCard);
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_MallCardDataChange), CardDataChangeEvent);
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToMonthlyPaceage), PlayerMoveToMonthlyArea);
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToGems), PlayMoveToGemsArea);
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToGold), PlayMoveToGoldArea);
            Summoner.Messenger<float>.RemoveListener(GameTools.ToName(MsgName.ShoppingArea_RefreshMallCardTime), RefreshMallCardTimer);
            Summoner.Messenger<int, object>.RemoveListener(GameTools.ToName(MsgName.ActivityChange), RefreshMallRefreshMonthlyPackageEvent);
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_MallGemsDataChange), RefreshMallGemsEvent);

            Summoner.Messenger<string, object, object>.RemoveListener(GameTools.ToName(MsgName.Common_GameDataChange), GameDataChangeEvent);
        }

    }
    #endregion

    #region private methods

    /// <summary>
    /// Reacts to a change in card data. It rebuilds only the card list and then re-lays out every
    /// section, because the card count can shift everything below it.
    /// </summary>
    private void CardDataChangeEvent(int id = 0)
    {
        RefreshShoppingCardsList(id);
        RefreshPosition();
    }

    private void RefreshMallGemsEvent(int index = 0)
    {
        RefreshGemsList();
        RefreshPosition();
    }

    /// <summary>
    /// The activity id goes through RefreshMonthlyPackageList, which ignores activities that are
    /// not monthly packages. RefreshPosition still runs either way.
    /// </summary>
    private void RefreshMallRefreshMonthlyPackageEvent(int id = 0, object data = null)
    {
        RefreshMonthlyPackageList(id);
        RefreshPosition();
    }

    /// <summary>
    /// Rebuilds lists only for the Gold_I and Gems_I properties and ignores all others. It does not
    /// call RefreshPosition, so the section positions stay as they were.
    /// </summary>
    private void GameDataChangeEvent(string propName, object newValue = null, object oldValue = null)
    {
        switch (propName)
        {
            // A gold change rebuilds the card and monthly package lists.
            case "Gold_I":
                {
                    RefreshShoppingCardsList();
                    RefreshMonthlyPackageListByMallCard(0);
                }
                break;
            // A gems change rebuilds the chest and gold lists.
            case "Gems_I":
                {
                    RefreshShoppingChestsList();
                    RefreshGoldList();
                }
                break;
        }
    }

    /// <summary>
    /// Init this instance.
    /// </summary>
    private void Init()
    {
        // Order matters: the lists must be filled before RefreshPosition reads their counts, and
        // the scroll view is reset only after the layout is final.
        SetLabel();
        SetBtnEvent();
        RefreshAllItemList();

        RefreshPosition();
        _shopView.ResetPosition();

        _background.alpha = 0.01f;


        // The sort behaviour is fetched from the chests root, so only that section is re-rendered
        // when the scrollbar moves.
        _sortB = _shoppingChestsRoot.GetComponent<UISortBehavior>();

        EventDelegate.Add(_shoppingViewBar.onChange, RefreshSort);
    }

    private void RefreshSort()
    {
        // A missing UISortBehavior on the chests root is tolerated, and scrolling then does
        // nothing extra.
        if (null != _sortB)
        {
            _sortB.reRendererNow = true;
        }
    }

    /// <summary>
    /// Sets the label.
    /// </summary>
    private void SetLabel()
    {
        _shoppingCardsTitle.text = LocalizationManager.Shop_Title_of_Cards; ;
        _shoppingChestsTitle.text = LocalizationManager.Shop_Title_of_Chest; ;
        _gemsTitle.text = LocalizationManager.Shop_Title_of_Gems; ;
        _goldTitle.text = LocalizationManager.Shop_Title_of_Gold; ;
        _shoppingTimerTitleLabel.text = LocalizationManager.Shop_Countdown_of_Cards;
    }

    /// <summary>
    /// Sets the button event.
    /// </summary>
    private void SetBtnEvent()
    {
        UIEventListener.Get(_cardsTipsBtn).onClick = (go) =>
        {
            TextTipBoard.Show(go, new Vector2(-80, -70), LocalizationManager.Tips_CardShop);
        };

        UIEventListener.Get(_closeBtn).onClick = go =>
        {
            Manager.Close();
        };
    }

    /// <summary>
    /// Refreshs the mall card timer.
    /// </summary>
    /// <param name="timeRemaining">Time remaining.</param>
    private void RefreshMallCardTimer(float timeRemaining)
    {
        // Values above the target but not above the last shown value are skipped, so the label
        // changes at most about once per second
        // of countdown. Example: 59.7 is shown and the target becomes 58.7; 59.2 is skipped; 58.6
        // is shown.
        if (timeRemaining > _refreshTargetTime && timeRemaining <= _refreshTargetTime + 1)
            return;

        // The next accepted value must be at least one second below the one shown now.
        _refreshTargetTime = timeRemaining - 1;
        _shoppingTimerLabel.text = GameTools.GetTimeStr(timeRemaining);
    }

    private void RefreshAllItemList()
    {
        RefreshShoppingCardRefresh();
        RefreshShoppingCardsList();
        RefreshShoppingChestsList();
        RefreshMonthlyPackageListByMallCard(0);
        RefreshGemsList();
        RefreshGoldList();
    }

    /// <summary>
    /// Refreshs the shopping card refresh.
    /// </summary>
    private void RefreshShoppingCardRefresh()
    {
        // With no refresh data the refresh row is hidden and no click handler is set, so the
        // button keeps whatever handler it had before.
        var cardRefreshData = LobbyShoppingBoardManager.Instance.MallCardRefreshData;
        if (cardRefreshData == null)
        {
            _shoppingCardRefreshRoot.gameObject.SetActive(false);
            return;
        }
        // The refresh row is shown only when refresh data exists and the card list has at least
        // one item. RefreshPosition repeats the same rule.
        _shoppingCardRefreshRoot.gameObject.SetActive(ShoppingCardItemList != null && ShoppingCardItemList.Count > 0);

        _cardRefreshCountLabel.text = string.Format(GameTools.ToLanguage("Shop_Renovat_Time"), cardRefreshData.num.ToString()); ;
        _cardRefreshCostLabel.text = cardRefreshData.cost.ToString();
        // When free refreshes remain, the free label is shown and the cost label hidden; otherwise
        // it is the other way round.
        _cardRefreshFreeLabel.SetActive(cardRefreshData.remainFreeNum > 0);
        _cardRefreshCostLabel.gameObject.SetActive(cardRefreshData.remainFreeNum <= 0);

        // The handler captures this call's cardRefreshData. A later MallCardRefreshData broadcast
        // reruns this method and replaces the handler with one using the new data.
        UIEventListener.Get(_cardRefreshBtn.gameObject).onClick = (go)=>{
            // If the cost is above the player's gems, an out-of-gems message offers a jump to the
            // gems section. Otherwise a confirmation sends the refresh request with argument 2,
            // while the timer timeout in the manager sends 1.
            if (cardRefreshData.cost > SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I))
            {
                string refreshMsgBtnLbl = LocalizationManager.Out_of_Gems_Button;
                Action refreshMsgBtnCallback = () =>
                {
                    LobbyShoppingBoardManager.Instance.MoveToBuyGemsArea();
                };
                MessageBoard.Push(LocalizationManager.Out_of_Gems_Details, LocalizationManager.Out_of_Gems_Title, refreshMsgBtnLbl, string.Empty, refreshMsgBtnCallback, null, true);
            }
            else
            {
                Action refreshMsgBtnCallback = () =>
                {
                    HttpProtocol.Send_C2S_MallCardRefresh(2);
                    GameTools.PlayCommonConfigSound("Sound_UI_Chest_NextCard");
                };
                MessageBoard.Push(GameTools.ToLanguage("Tips_Renovate_Card"), string.Empty, string.Empty, string.Empty, refreshMsgBtnCallback, null, true);
            }

        };
    }

    private void RefreshShoppingCardsList(int id = 0)
    {
        // When the Shop_Cards function is closed, the list is not rebound and keeps its previous
        // contents.
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop_Cards"))
            return;

        // Each slot gets its data and a click handler bound to that data item.
        ShoppingCardItemList.SetInfo(Manager.ShoppingCardDataList, (slot, data, index) =>
        {
            slot.SetInfo(data);

            UIEventListener.Get(slot.gameObject).onClick = go =>
            {
                // A card with BeLeftNum above 0 opens the purchase box, whose two callbacks send a
                // buy for the card's TID with argument 1 or 2. A card with none left only shows
                // the sold-out tip.
                if (data.QueryInt(GameTools.ToName(DisplayType.BeLeftNum)) > 0)
                {
                    ShoppingCardBoxBoard.Show(data, () =>
                    {
                        HttpProtocol.Send_C2SMallCardBuy(data.QueryInt(GameTools.ToName(DisplayType.TID)), 1);
                    }
                    , () =>
                    {
                        HttpProtocol.Send_C2SMallCardBuy(data.QueryInt(GameTools.ToName(DisplayType.TID)), 2);
                    });
                }
                else
                {
                    MessageTips.Show(GameTools.ToLanguage("GENERAL_SOLDOUT"));
                }
            };

        });
    }

    /// <summary>
    /// Refreshs the shopping chests list.
    /// </summary>
    private void RefreshShoppingChestsList()
    {
        // Gated on Shop_Chests. When the function is closed the chest list is not rebound.
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop_Chests"))
            return;

        ShoppingChestItemList.SetInfo(Manager.ShoppingChestsDataList, (slot, data, index) =>
        {
            slot.SetInfo(data);

            UIEventListener.Get(slot.gameObject).onClick = go =>
            {
                // A purchase needs two steps: ShoppingChestBoxBoard's callback opens
                // OpenChestBoard, and only that board's callback sends the chest buy request for
                // data.ID.
                ShoppingChestBoxBoard.Show(data.ID,
                    ()=>
                    {
                        OpenChestBoard.Show(data.ID, ()=>{
                            HttpProtocol.Send_C2SMallChestBuy(data.ID);
                        });
                });
            };
        });
    }

    /// <summary>
    /// Refreshs the shopping monthlyCard list.
    /// </summary>
    private void RefreshMonthlyPackageListByMallCard(int id)
    {
        // Needs both the Activity and Shop_Gems functions open. The id argument is not used in
        // this method.
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Activity") || !Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop_Gems"))
        {
            return;
        }
        // Logs an error and leaves the list as it is when there is no monthly card data, because
        // element 0 is read below.
        if (Manager.ShoppingMonthlyCardDataList == null || Manager.ShoppingMonthlyCardDataList.Count <= 0)
        {
            GameLog.LogError(GameLog.GameLogType.UI, "[Error]LobbyShoppingBoard::RefreshMonthlyPackageList.Manager.ShoppingMonthlyCardDataList is null or count less than 1");
            return;
        }

        // Items come from the activity manager's monthly package list, and each one is paired with
        // the first monthly card entry.
        MonthlyPackageItemList.SetInfo(SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivityList<S2CMonthlyPackage>(), (slot, data, index) =>
            {

                slot.SetInfo(data,Manager.ShoppingMonthlyCardDataList[0]);

            });
    }

    /// <summary>
    /// Filters ActivityChange messages: the monthly list is rebuilt only if id matches the
    /// activityId of some monthly package activity. For example, id 7 with package activities 3 and
    /// 7 rebuilds it, while id 5 returns at once.
    /// </summary>
    private void RefreshMonthlyPackageList(int id = 0, object data = null)
    {
        // check monthlycard activity .
        List<S2CMonthlyPackage> monthlyPackageList = SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivityList<S2CMonthlyPackage>();
        bool check = false;
        for (int i = 0, count = monthlyPackageList.Count; i < count; i++)
        {
            var item = monthlyPackageList[i];
            if (item.activityId == id)
            {
                check = true;
            }
        }
        if (!check)
        {
            return;
        }

        RefreshMonthlyPackageListByMallCard(id);
    }





    /// <summary>
    /// Refreshs the gems list.
    /// </summary>
    private void RefreshGemsList()
    {
        // Gated on Shop_Gems. When the function is closed the gem list is not rebound.
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop_Gems"))
            return;

        GemsItemList.SetInfo(Manager.ShoppingGemsDataList, (slot, data, index) =>
            {
                slot.SetInfo(data);

                UIEventListener.Get(slot.gameObject).onClick = go =>
                    {
                        ShoppingBoxBoard.Show(data, () =>
                            {
                                // Custom events are recorded before the request is sent, and the
                                // first-charge event is added only for activity items.
                                SingletonMonoBehaviour<GameMgr>.Instance.CustomEvent("BuyItem_" + data.GemID);

                                if (data.IsActiveityItem)
                                {
                                    SingletonMonoBehaviour<GameMgr>.Instance.CustomEvent(string.Concat("Activity_FirstCharge_", data.GemID));
                                }

                                // With the SDK enabled, an order id is requested first instead of
                                // buying directly.
                                if (Config.Instance.IfUseSDK)
                                {
                                    SendReqOrderID(data.GemID);
                                }
                                else
                                {
                                    //Send Quest request.
                                    HttpProtocol.Send_C2SMallGemsBuy(data.GemID);
                                }
                            });
                    };
            });
    }

    /// <summary>
    /// Looks up goods data of type Gems for the gem id and requests an order with the goods data's
    /// ID. If the lookup finds nothing, no request is sent.
    /// </summary>
    private void SendReqOrderID(int gemID)
    {
			TD_GoodsData goodData = TD_GoodsDataManage.Instance.GetTD_GoodsData(TypeName.Gems, gemID);
            if (goodData!=null)
            {
            HttpProtocol.Send_C2SReqOrderId(goodData.ID);
        }
    }

    /// <summary>
    /// Refreshs the gold list.
    /// </summary>
    private void RefreshGoldList()
    {
        // Gated on Shop_Golds. Each confirmed purchase sends the gold buy request using the item's
        // GemID field.
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop_Golds"))
            return;

        GoldItemList.SetInfo(Manager.ShoppingGoldDataList, (slot, data, index) =>
            {
                slot.SetInfo(data);

                UIEventListener.Get(slot.gameObject).onClick = go =>
                    {
                        ShoppingBoxBoard.Show(data, () =>
                            {
                                //Send Quest request.
                                HttpProtocol.Send_C2SMallGoldsBuy(data.GemID);
                            });
                    };
            });
    }

    /// <summary>
    /// Refreshs the position.
    /// </summary>
    private void RefreshPosition()
    {
        // Stacks the visible sections downward from the cards root's local position, lowering
        // pos.y by each shown section's height. Hidden sections take no space, and the cards root
        // itself is never moved.
        Vector3 pos = _shoppingCardsRoot.localPosition; 

        if (ShoppingCardItemList != null && ShoppingCardItemList.Count > 0)
        {
            _shoppingCardsRoot.gameObject.SetActive(true);
            _shoppingCardRefreshRoot.gameObject.SetActive(LobbyShoppingBoardManager.Instance.MallCardRefreshData != null);
            // Example: pos.y 0, _title1Height 60, _height 250 and ToRowCount returning 2 give -(60
            // + 2*250) = -560, which is where the next visible section starts.
            pos.y = pos.y - (_title1Height + GameTools.ToRowCount(ShoppingCardItemList.Count
                , _countLimit) * _height);
        }
        else
        {
            _shoppingCardsRoot.gameObject.SetActive(false);
            _shoppingCardRefreshRoot.gameObject.SetActive(false);
        }

        // The monthly section adds no title height, so one item at _monthlyHeight 390 moves pos.y
        // from -560 to -950.
        if (MonthlyPackageItemList != null && MonthlyPackageItemList.Count > 0)
        {    
            _monthlyPackageRoot.gameObject.SetActive(true);
            _monthlyPackageRoot.localPosition = pos;
            pos.y = pos.y - MonthlyPackageItemList.Count * _monthlyHeight;
        }
        else
        {
            _monthlyPackageRoot.gameObject.SetActive(false);
        }

        if (ShoppingChestItemList != null && ShoppingChestItemList.Count > 0)
        {    
            _shoppingChestsRoot.gameObject.SetActive(true);
            _shoppingChestsRoot.transform.localPosition = pos;
            pos.y = pos.y - ( _title2Height + GameTools.ToRowCount(ShoppingChestItemList.Count
                , _countLimit) * _height);
        }
        else
        {
            _shoppingChestsRoot.gameObject.SetActive(false);
        }


        if (GemsItemList != null && GemsItemList.Count > 0)
        {
            _shoppingGemsRoot.gameObject.SetActive(true);
            _shoppingGemsRoot.transform.localPosition = pos;
            pos.y = pos.y - (_title3Height + GameTools.ToRowCount(GemsItemList.Count,_countLimit) * _height);
        }
        else
        {
            _shoppingGemsRoot.gameObject.SetActive(false);
        }


        if (GoldItemList != null && GoldItemList.Count > 0)
        {
            _shoppingGoldRoot.gameObject.SetActive(true);
            _shoppingGoldRoot.transform.localPosition = pos;
            pos.y = pos.y - (_title4Height + GameTools.ToRowCount(GoldItemList.Count , _countLimit) * _height);
        }
        else
        {
            _shoppingGoldRoot.gameObject.SetActive(false);
        }

        // The background covers every visible section plus the safe frame. From -950 with
        // _safeframeHeight 100 it becomes 1050.
        _background.height = (int)(Mathf.Abs(pos.y)) + _safeframeHeight;
    }

    #endregion



    /// <summary>
    /// Stops the move.
    /// </summary>
    private void StopMove()
    {
        // Both coroutines were started by name, so they can be stopped by name. Stopping both
        // first means only one scroll animation runs at a time.
        StopCoroutine("MoveToArea");
        StopCoroutine("MoveToGoldArea");
    }


    public void PlayMoveToGemsArea()
    {
        StopMove();
        StartCoroutine("MoveToArea", _shoppingGemsRoot);
    }

    public void PlayerMoveToMonthlyArea()
    {
        // Nothing happens when there are no monthly items, since the first item's transform is the
        // scroll target.
        if (MonthlyPackageItemList.Count <= 0)
        {
            return;
        }
        StopMove();
        StartCoroutine("MoveToArea", MonthlyPackageItemList[0].transform);
    }

    public void PlayMoveToGoldArea()
    {
        StopMove();
        StartCoroutine("MoveToGoldArea");
    }

    /// <summary>
    /// Each frame it recomputes how far the target sits from _topAnchor and moves _shoppingRoot a
    /// fraction time/playTime of that gap. The gap shrinks as the root moves, so the motion eases,
    /// and the root ends on the target when the fraction reaches 1. The target is read every frame,
    /// so it stays aligned even if the layout moves.
    /// </summary>
    private IEnumerator MoveToArea(Transform target)
    {
        float time = 0;
        float playTime = 0.8f;

        while (time <= playTime)
        {
            time += Time.deltaTime;

            float value = time / playTime;

            var curTargetPosition = target.position;

            // Example: target 100 above the anchor with a first frame of 0.02 s gives a value of
            // 0.025, so the root moves down 2.5.
            float offset = curTargetPosition.y - _topAnchor.position.y;

            var currentPos = _shoppingRoot.position;
            var targetPos = new Vector3(_shoppingRoot.position.x, _shoppingRoot.position.y - offset, _shoppingRoot.position.z);
            _shoppingRoot.position = Vector3.Lerp(currentPos, targetPos, value);

            // Keeps the scrollbar in step with the moved content.
            _shopView.UpdateScrollbars();

            yield return 0;
        }
    }

    
    [SerializeField]
    private Transform _shoppingRoot;
    [SerializeField]
    private Transform _shoppingCardsRoot;
    [SerializeField]
    private Transform _shoppingChestsRoot;
    [SerializeField]
    private Transform _shoppingGemsRoot;
    [SerializeField]
    private Transform _shoppingGoldRoot;
    [SerializeField]
    private Transform _topAnchor;

    [SerializeField]
    private UIScrollBar _shoppingViewBar;

    /// <summary>
    /// Scrollbars are updated first so that the bar's value matches the current content before it
    /// is animated toward 1 over 0.8 seconds.
    /// </summary>
    private IEnumerator MoveToGoldArea()
    {
        _shopView.UpdateScrollbars();

        float time = 0;
        float playTime = 0.8f;

        while (time <= playTime)
        {
            time += Time.deltaTime;

            float value = time / playTime;

            float currentF = _shoppingViewBar.value;

            // Lerps from the bar's current value each frame, so the step shrinks as the bar nears
            // 1, and it reaches 1 once the fraction hits 1.
            _shoppingViewBar.value = Mathf.Lerp(currentF, 1f, value);

            yield return 0;
        }
    }

    [SerializeField]
    private Transform _shoppingCardItemRoot;
    /// <summary>
    /// Shown only when card refresh data exists and the card list is non-empty.
    /// </summary>
    [SerializeField]
    private Transform _shoppingCardRefreshRoot;
    /// <summary>
    /// Placed by RefreshPosition directly below the cards section.
    /// </summary>
    [SerializeField]
    private Transform _monthlyPackageRoot;
    [SerializeField]
    private Transform _gemsItemRoot;
}
