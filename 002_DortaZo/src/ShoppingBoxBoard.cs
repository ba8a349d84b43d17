/*
 * Shows a purchase confirmation for a currency pack: its icon, title, amount received, price and
 * payment currency. The board is reached through a static Instance that opens it on first use.
 * Show fills every label and then wires the buy button. On click, the button refuses gold when
 * gold is already full, then checks the gem balance, and only then calls the caller's confirmEvent
 * and closes. CloseEvent clears the static instance, so the next Show opens a fresh board.
 */
using UnityEngine;
using CUIFrame;

public class ShoppingBoxBoard : UIBase
{
    private static ShoppingBoxBoard _instance;
    private static ShoppingBoxBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                // The first access after a close opens the board again.
                _instance = UIMgr.Open<ShoppingBoxBoard>(UIBoardType.ShoppingBoxBoard);
            }
            return _instance;
        }
    }
    /// <summary>
    /// Icons are loaded from this folder with the file name appended.
    /// </summary>
    private string _path = "Textures/Icon/";

    [SerializeField] private UITexture _iconTexture;
    [SerializeField] private UILabel _tips1Label;
    [SerializeField] private UILabel _tips2Label;
    [SerializeField] private UILabel _tips3Label;
    [SerializeField] private UISprite _buyBtn;
    [SerializeField] private UILabel _buyBtnPriceLabel;
    [SerializeField] private UISprite _buyBtnCoinTypeSprite;
    [SerializeField] private GameObject _maskClose;

    public static void Show(MallMoneyData mdata, System.Action confirmEvent = null)
    {
        if (null == mdata)
        {
            Debug.LogError("[Erroe]ShoppingBoxBoard::Show mdata is not exist!");
            return;
        }
        Instance.SetIconTexture(mdata.IconName);
        // Builds the shop prefix, then the pack title, then a full-width question mark.
        Instance._tips1Label.text = string.Format( "{0}{1}？", LocalizationManager.Shop_Shopping, mdata.TitleName);
        // Only activity items get this line, formatted with the amount received; other items get
        // an empty label.
        Instance._tips3Label.text = mdata.IsActiveityItem ? string.Format(LocalizationManager.ActivityDesc_7104001, mdata.GetMoneyCount) : string.Empty;
        Instance._buyBtnPriceLabel.text = mdata.PriceCount.ToString();
        Instance._buyBtnCoinTypeSprite.spriteName = mdata.CostMoneyType.ToMoneyIconName_M();

        Instance.SetDropInfo(mdata.GetMoneyType, mdata.GetMoneyCount.ToString());
        Instance.SetPriveLabelColor(mdata);
        Instance.SetBtnEvent(mdata, confirmEvent);
    }

    private void SetIconTexture(string fileName)
    {
        // The file name serves both as part of the path and as the asset name. If loading fails,
        // the previous texture is kept and an error is logged.
        Texture2D iconTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<Texture2D>(Instance._path + fileName, fileName);
        if (null == iconTexture)
        {
            GameLog.LogError(GameLog.GameLogType.ShoppingBoxBoard, "[Error]ShoppingBoxBoard::SetIconTexture.iconTexture is not exist! path = " + Instance._path + fileName);
            return;
        }
        Instance._iconTexture.mainTexture = iconTexture;
    }

    private void SetDropInfo(ItemDropType type, string value)
    {
        // Any type other than gold or gems leaves the label's previous text in place.
        switch (type)
        {

            case ItemDropType.Gold:
                _tips2Label.text = string.Format(LocalizationManager.Shop_Number_of_Gold, value);
                break;
            case ItemDropType.Gems:
                _tips2Label.text = string.Format(LocalizationManager.Shop_Number_of_Gems, value);
                break;
        }
    }

    private void SetPriveLabelColor(MallMoneyData mdata)
    {
        switch (mdata.CostMoneyType)
        {
            case ItemDropType.Gold:
                // Red when the player's balance is below the price, e.g. 30 gold against a price
                // of 50.
                _buyBtnPriceLabel.color = GameMgr.Instance.QueryInt(DataType.Gold_I) < mdata.PriceCount ? Color.red : Color.white;
                break;
            case ItemDropType.Gems:
                _buyBtnPriceLabel.color = GameMgr.Instance.QueryInt(DataType.Gems_I) < mdata.PriceCount ? Color.red : Color.white;
                break;
            default:
                _buyBtnPriceLabel.color = Color.white;
                break;
        }
    }

    private void SetBtnEvent(MallMoneyData mdata, System.Action confirmEvent)
    {
        UIEventListener.Get(_buyBtn.gameObject).onClick=(go) => {
            // Checked first: buying gold while gold is already full is refused with a message.
            if (CheckMoneyFull(mdata))
            {
                MessageBoard.Push(GameTools.ToLanguage("Tips_Gold_Max"),
                               string.Empty, string.Empty, string.Empty, null, null, false);
                return;
            }
            if (!CheckMoney(mdata))
            {
                // The jump offered for missing gems closes this board before moving the shop to
                // its gems area.
                System.Action jumpEvent = () =>
                {
                    CloseEvent();
                    Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
                };
                MessageBoard.Push(LocalizationManager.Out_of_Gems_Details,
                          LocalizationManager.Out_of_Gems_Title, LocalizationManager.Out_of_Gems_Button, string.Empty, jumpEvent, null, true);
                return;
            }
            if (null != confirmEvent)
            {
                confirmEvent();
            }
            CloseEvent();
        };
        UIEventListener.Get(Instance._maskClose).onClick = (go) => CloseEvent();
    }
    private bool CheckMoney(MallMoneyData mdata)
    {
        bool enough = true;
        int curGemsNum = GameMgr.Instance.QueryInt(DataType.Gems_I);
        // Only gem costs are compared with the balance. A gold cost always counts as enough here,
        // even though the price label can still be red.
        switch (mdata.CostMoneyType)
        {
            case ItemDropType.Gold:
                break;
            case ItemDropType.Gems:
                if (mdata.PriceCount > curGemsNum)
                    enough = false;
                break;
            default:
                break;
        }
        return enough;
    }
    private bool CheckMoneyFull(MallMoneyData mdata)
    {
        bool isFull = false;
        // Only gold rewards can be refused as full.
        switch (mdata.GetMoneyType)
        {
            case ItemDropType.Gold:
                isFull = GameMgr.Instance.IsMoneyFull(DataType.Gold_I);
                break;
            default:
                break;
        }
        return isFull;
    }
    private void CloseEvent()
    {
        // Clearing the static field makes the next Show open a new board instead of reusing this
        // one.
        _instance = null;
        UIMgr.Close(UIBoardType.ShoppingBoxBoard);
    }

}
