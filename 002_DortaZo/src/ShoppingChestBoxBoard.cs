/*
 * Shows a chest's details board with its 3D model, its icon slot and the gold, card and rare or
 * epic card counts it drops. The board is opened lazily through Instance, and closing clears the
 * cached instance so the next Show opens it again. Show(id) fills the board from Formatfactory and
 * offers only a confirm button. Show(id, confirmEvent) fills it from the mall chest data and
 * offers a buy button that checks the player's gems. Each Show resets the buttons and the optional
 * drop rows, then stores the data, fills the board and rebinds the click handlers.
 */
using Summoner;
using System;
using UnityEngine;
using CUIFrame;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// 每个宝箱具体的信息界面Board
/// </summary>
public class ShoppingChestBoxBoard : UIBase
{
    #region 组件 Inspector参数
    ///遮罩关闭按钮
    [SerializeField]
    GameObject _maskClose;

    /// <summary>
    /// 宝箱图标Slot
    /// </summary>
    [SerializeField]
    SlotBase _chestSlot;
    /// <summary>
    /// 竞技场等级
    /// </summary>
    [SerializeField]
    UILabel _arenaLevelLabel;
    /// <summary>
    /// 金币数
    /// </summary>
    [SerializeField]
    UILabel _goldLabel;
    /// <summary>
    /// 任意卡牌数
    /// </summary>
    [SerializeField]
    UILabel _cardCountLabel;
    /// <summary>
    /// 最少几张卡
    /// </summary>
    [SerializeField]
    UILabel _leastCardLabel_1;
    /// <summary>
    /// 最少几张卡
    /// </summary>
    [SerializeField]
    UILabel _leastCardLabel_2;
    /// <summary>
    /// 最少几张卡
    /// </summary>
    [SerializeField]
    UILabel _leastCardLabel_3;
    /// <summary>
    /// 稀有度
    /// </summary>
    [SerializeField]
    UILabel _rarityLabel_1;
    /// <summary>
    /// 稀有度
    /// </summary>
    [SerializeField]
    UILabel _rarityLabel_2;
    /// <summary>
    /// 稀有度
    /// </summary>
    [SerializeField]
    UILabel _rarityLabel_3;

    /// <summary>
    /// 购买宝箱按钮
    /// </summary>
    [SerializeField]
    GameObject _buyBtn;

    /// <summary>
    /// 确认按钮
    /// </summary>
    [SerializeField]
    GameObject _confirmBtn;

    /// <summary>
    /// 金币图标
    /// </summary>
    [SerializeField]
    UISprite _coinSprite;

    /// <summary>
    /// 模型
    /// </summary>
    [SerializeField]
    Model3DItem _chestModel;
    #endregion

    /// <summary>
    /// 宝箱
    /// </summary>
    ObjectData _chestInfoObjectData;

    /// <summary>
    /// 此类型boardInstance
    /// </summary>
    private static ShoppingChestBoxBoard _instance;
    private static ShoppingChestBoxBoard Instance
    {
        get
        {
            // _instance stays set until CloseEvent clears it, so repeated Show calls reuse the
            // open board.
            if (null == _instance)
            {
                _instance = UIMgr.Open<ShoppingChestBoxBoard>(UIBoardType.ShoppingChestBoxBoard);
            }
            return _instance;
        }
    }

    #region 对外开放接口
    /// <summary>
    /// 显示此界面
    /// </summary>
    /// <param name="id">宝箱ID</param>
    public static void Show(int id)
    {
        // This overload is an information view: the buy button is hidden, the confirm button is
        // shown, and no confirm action is passed.
        Instance.InitBtnActive(false);
        Instance._chestInfoObjectData = Formatfactory.GetChestInfoObjectData(id);
        Instance.InitActive();
        Instance.SetInfo();
        Instance.SetBtnEvent(null);
    }
    /// <summary>
    /// 显示此界面
    /// </summary>
    /// <param name="id">宝箱ID</param>
    public static void Show(int id, Action confirmEvent)
    {
        // Buttons and optional rows are reset before the mall data is read; SetInfo then works on
        // the data stored by the next line.
        Instance.InitBtnActive(true);
        Instance.InitActive();
        Instance._chestInfoObjectData = SingletonMonoBehaviour<GameMgr>.Instance.MallChestData.GetData<ObjectData>(id);
        Instance.SetInfo();
        Instance.SetBtnEvent(confirmEvent);
    }
    #endregion

    #region 事件绑定
    private void InitBtnActive(bool isBuy)
    {
        // Exactly one of the two buttons is visible: buy when isBuy is true, confirm otherwise.
        _buyBtn.gameObject.SetActive(isBuy);
        _confirmBtn.gameObject.SetActive(!isBuy);
    }
    /// <summary>
    /// 设定信息
    /// </summary>
    private void SetInfo()
    {
        #region Show宝箱
        // Missing chest data (an unknown ID) logs an error and leaves the model, labels and slot
        // untouched.
        if (_chestInfoObjectData == null)
        {
            UnityEngine.Debug.LogError("[Error]::ShoppingChestBoxBoard.Show mdata is not exist!");
            return;
        }
        // The chest's item template is looked up by the data's ID; its Model picks the 3D chest
        // and its drop info fills the labels.
        TD_ItemData tdata = TD_ItemDataManage.Instance.GetTD_ItemData(_chestInfoObjectData.ID);
        if (tdata == null)
        {
            UnityEngine.Debug.LogError("[Error]::ShoppingChestBoxBoard.Show tdata is not exist!");
            return;
        }

        _chestModel.SetShopChest(tdata.Model, ChestAnimationState.Get_Shop);

        SetCardDropLabel(tdata);
        Instance._chestSlot.SetInfo(_chestInfoObjectData);
        // Must run after SetCardDropLabel, because it depends on whether the rare row was just
        // turned on.
        SetPosition();

        #endregion
    }



    private static void SetCardDropLabel(TD_ItemData tdata)
    {

        // Keys are cast to ItemDropType and values are shown with an "x" prefix, so a gold entry
        // "120" displays as "x120".
        Dictionary<int, string> resDic = tdata.GetDropInfo();
        foreach (var item in resDic)
        {
            SetCardDrop((ItemDropType)item.Key, item.Value);
        }
    }
    private static void SetCardDrop(ItemDropType type, string info)
    {
        // Only Gold, Card, Rare_Card and Epic_Card change the board; all other drop types are
        // ignored. The rare and epic rows are turned on here because InitActive hid them.
        switch (type)
        {
            case ItemDropType.Gold:
                Instance._goldLabel.text = "x" + info;
                break;
            case ItemDropType.Gems:
                break;
            case ItemDropType.Exp:
                break;
            case ItemDropType.Trophy:
                break;
            case ItemDropType.RMB:
                break;
            case ItemDropType.Card:
                Instance._cardCountLabel.text = "x" + info;
                break;
            case ItemDropType.Rare_Card:
                Instance._leastCardLabel_1.gameObject.SetActive(true);
                Instance._leastCardLabel_1.text = "x" + info;
                Instance._rarityLabel_1.text = LocalizationManager.Rarity_Name_Rare;
                break;
            case ItemDropType.Epic_Card:
                Instance._leastCardLabel_2.gameObject.SetActive(true);
                Instance._leastCardLabel_2.text = "x" + info;
                Instance._rarityLabel_2.text = LocalizationManager.Rarity_Name_Epic;
                break;
            case ItemDropType.Tale_Card:
                break;
            default:
                break;
        }
    }
    private void InitActive()
    {
        // Hides the optional rows so a chest without rare or epic drops doesn't keep rows from the
        // previous Show.
        _leastCardLabel_1.gameObject.SetActive(false);
        _leastCardLabel_2.gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置标签位置
    /// </summary>
    private void SetPosition()
    {
        // When the rare row is hidden, the epic row is moved onto its position so no gap is left
        // above it.
        if (!_leastCardLabel_1.isActiveAndEnabled)
        {
            UnityEngine.Vector3 posTrans = _leastCardLabel_1.transform.position;
            _leastCardLabel_2.transform.position = posTrans;
        }

    }
    /// <summary>
    /// 设置按钮事件
    /// </summary>
    private void SetBtnEvent(Action confirmEvent)
    {
        // Handlers are assigned with =, so each Show replaces the previous ones instead of
        // stacking them, and the closure uses the latest confirmEvent.
        UIEventListener.Get(_buyBtn).onClick = (go) =>
        {
            // Compares the player's gems with the chest's Price_I: with 450 gems and a price of
            // 500, the out-of-gems message is pushed instead of calling confirmEvent.
            if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I) >= _chestInfoObjectData.QueryInt(GameTools.ToName(DisplayType.Price_I)))
            {
                if (null != confirmEvent)
                {
                    confirmEvent();
                }
            }
            else
            {
                Action buyGemsEvent = delegate
                {
                    // Runs only from the message board's button and sends the shop to its gems
                    // area.
                    Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
                };
                MessageBoard.Push(LocalizationManager.Out_of_Gems_Details, LocalizationManager.Out_of_Gems_Title, LocalizationManager.Out_of_Gems_Button, string.Empty, buyGemsEvent, null, true);
            }
            // The board closes in both branches, after the purchase action or after the message is
            // queued.
            CloseEvent();
        };
        UIEventListener.Get(_confirmBtn).onClick = go =>
        {
            CloseEvent();
        };

        //绑关闭按钮事件
        UIEventListener.Get(_maskClose).onClick = (go) =>
        {
            CloseEvent();
        };
    }
    #endregion

    private static void CloseEvent()
    {
        // Cleared before closing so the Instance getter opens a new board on the next Show, rather
        // than returning a closed one.
        _instance = null;
        UIMgr.Close(UIBoardType.ShoppingChestBoxBoard);
    }
}
