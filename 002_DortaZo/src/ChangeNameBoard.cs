/*
 * Runs a two-step rename dialog. Show opens the board lazily, subscribes ChangeNameSuccess to the
 * success message, reads the name length limits and rename cost from the common config, centres
 * the cost rows and wires the buttons. The first confirm checks the name. It then moves to the
 * second panel, but only when renaming is free (SetNameCount_I ≤ 0) or the player has enough
 * currency. The second confirm checks the config length limits and sends the rename request.
 * Closing removes the listener and clears the static instance, so the next Show opens a new board.
 */
using UnityEngine;

//角色改名界面
public class ChangeNameBoard : CUIFrame.UIBase {
    [SerializeField]
    private GameObject _closeBtn;
    [SerializeField]
    private UIInput _nameInput;
    [SerializeField]
    private UILabel _confirmBtn;
    [SerializeField]
    private Transform _firstStepRoot;
    [SerializeField]
    private UILabel _firInputExplainLabel_1;
    [SerializeField]
    private UISprite _firInputExplainIconSprite;
    [SerializeField]
    private UILabel _firInputExplainLabel_2;
    [SerializeField]
    private Transform _secondStepRoot;
    [SerializeField]
    private UILabel _nameLabel;
    [SerializeField]
    private UILabel _secInputExplainLabel_1;
    [SerializeField]
    private UISprite _secInputExplainIconSprite;
    [SerializeField]
    private UILabel _secInputExplainLabel_2;
    
    /// <summary>
    /// Chooses which handler the confirm button runs; it is set once the first step passes.
    /// </summary>
    private bool isSecondStep = false;
    /// <summary>
    /// Set while a rename request is in flight, so further confirm clicks are ignored until its
    /// reply.
    /// </summary>
    private bool isRename=false;

    /// <summary>
    /// These four fields are filled from config by SetInput and InitCostMoney.
    /// </summary>
    private int _costMoney;
    private ItemDropType _moneyType;
    private int _maxStrCount;
    private int _minStrCount;

    private static ChangeNameBoard _instance;
    /// <summary>
    /// Opens the board through UIMgr on first use and returns the cached one after that.
    /// </summary>
    private static ChangeNameBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<ChangeNameBoard>(UIBoardType.ChangeNameBoard);
            }
            return _instance;
        }
    }

    private void ChangeNameSuccess()
    {
        isRename = false;
        MessageTips.Show(LocalizationManager.Tips_ChangeName);
        OnCloseEvent();
    }

    public static void Show()
    {
        // A new listener is added on every Show; OnCloseEvent removes it again.
        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.ChangeNameBoard_ChangeNameSuccess), Instance.ChangeNameSuccess);
        Instance.SetInput();
        Instance.InitLabel();
        Instance.InitCostMoney();
        Instance.InitFirInputExplainPostion();
        Instance.InitSecInputExplainPostion();
        Instance.SetBtnEvent();
    }

    //输入框
    private void SetInput()
    {
        // Focuses the input field so typing starts right away.
        _nameInput.isSelected = true;

        TD_CommonConfigData data = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Player_NameMax");
        if (data == null)
        {
            GameLog.LogError(GameLog.GameLogType.UI, "[Error]ChangeNameBoard::SetInput.data is null");
            return;
        }
        TD_CommonConfigData mindata = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Player_NameMin");
        if (mindata == null)
        {
            GameLog.LogError(GameLog.GameLogType.UI, "[Error]ChangeNameBoard::SetInput.mindata is null");
            return;
        }

        string tmp = data.Value;
        // int.Parse throws on a non-numeric config value, which stops the rest of Show.
        _maxStrCount = int.Parse(tmp);
        tmp = mindata.Value;
        _minStrCount = int.Parse(tmp);
        _nameInput.characterLimit = _maxStrCount;
    }

    //改名所需要的金钱
    private void InitCostMoney()
    {
        TD_CommonConfigData configData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Player_ChangeName_Cost");
        if (configData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Net, "[Error]ChangeNameBoard::InitCostMoney.configData is not exist!");
            return;
        }

        // The value is colon-separated with at least three parts: the first is the money type and
        // the third the cost. For example, "2:0:50" gives type 2 and cost 50. The middle part is
        // not read here.
        string[] data = configData.Value.Split(':');
        if (data.Length < 3)
        {
            GameLog.LogError(GameLog.GameLogType.Net, "[Error]ChangeNameBoard::InitCostMoney.configData.Value can not split!");
            return;
        }
        int moneyType;
        int costGold;

        if (int.TryParse(data[0], out moneyType) && int.TryParse(data[2], out costGold))
        {
            _moneyType = (ItemDropType)moneyType;
            _costMoney = costGold;
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.Net, "[Error]ChangeNameBoard::InitCostMoney.configData.Value can not parse!");
            return;
        }
    }

    //初始化按钮文字
    private void InitLabel()
    {
        _confirmBtn.text = LocalizationManager.GENERAL_BTN_NEXT;
    }

    //初始化第一步的说明Label的位置
    private void InitFirInputExplainPostion()
    {
        Transform firInputExplainRoot = _firInputExplainLabel_1.transform.parent;
        // The cost explanation shows only when SetNameCount_I is above zero, the same case in
        // which CheckMoney is used.
        firInputExplainRoot.gameObject.SetActive(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.SetNameCount_I) > 0);
        _firstStepRoot.localPosition = Vector3.zero;
        _firInputExplainIconSprite.spriteName = GameTools.ToMoneyIconName_M(_moneyType);
        _firInputExplainLabel_2.text = string.Format(LocalizationManager.ChangeName_CanChange, _costMoney);

        int rootWidth = _firInputExplainLabel_1.width;
        rootWidth += _firInputExplainIconSprite.width;
        rootWidth += _firInputExplainLabel_2.width;

        // Centres the row by shifting it left by half the summed widths. For example, 120+30+90 =
        // 240 gives x = -120.
        firInputExplainRoot.localPosition = new Vector3(-rootWidth / 2, firInputExplainRoot.localPosition.y, 0);
    }

    //初始化第二步的说明Label的位置
    private void InitSecInputExplainPostion()
    {
        Transform secInputExplainRoot = _secInputExplainLabel_1.transform.parent;
        secInputExplainRoot.gameObject.SetActive(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.SetNameCount_I) > 0);
        // The second step is hidden by moving it to 15000,15000 rather than by deactivating it;
        // NextStepEvent swaps the two positions.
        _secondStepRoot.localPosition = new Vector3(15000, 15000, 0);
        _secInputExplainIconSprite.spriteName = GameTools.ToMoneyIconName_M(_moneyType);
        _secInputExplainLabel_2.text = _costMoney.ToString();

        int rootWidth = _secInputExplainLabel_1.width;
        rootWidth += _secInputExplainIconSprite.width;
        rootWidth += _secInputExplainLabel_2.width;

        secInputExplainRoot.localPosition = new Vector3(-rootWidth / 2, secInputExplainRoot.localPosition.y, 0);
    }

    //校验输入值
    bool CheckInputValue()
    {
        // The bad-word check uses the trimmed name, while the space check uses the raw value, so a
        // leading or trailing space still fails.
        if (GameTools.g_TrieFilter.HasBadWord(_nameInput.value.Trim()))
        {
            MessageBoard.Push(LocalizationManager.GENERAL_ENTER_NAME_TIPS, string.Empty, string.Empty, string.Empty, null, null);
            return false;
        }

        if (_nameInput.value.Contains(" "))
        {
            MessageBoard.Push(GameTools.ToLanguage("GENERAL_ENTER_NAME_WRONG"), string.Empty, string.Empty, string.Empty, null, null);
            return false;
        }
        return true;
    }

    //第一步到第二步
    private void NextStepEvent()
    {
        _firstStepRoot.localPosition = new Vector3(15000, 15000, 0);
        _secondStepRoot.localPosition = Vector3.zero;
        SetNameLabel();
    }
    //设置名字
    private void SetNameLabel()
    {
        _nameLabel.text = _nameInput.value;
    }

    //检查金钱数量是否足够
    private bool CheckMoney()
    {
        // Money types other than gold and gems always pass.
        switch (_moneyType)
        {
            case ItemDropType.Gold:
                return SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I) >= _costMoney;
            case ItemDropType.Gems:
                return SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I) >= _costMoney;
            default:
                return true;
        }
    }

    //第一步的逻辑
    private void FirstStepClickEvent()
    {
        // The first step only requires two characters; the config minimum and maximum are checked
        // in the second step.
        if (_nameInput.value.Length < 2)
        {
            MessageTips.Show(LocalizationManager.Name_TooShort);
            return;
        }
        if (!CheckInputValue())
        {
            return;
        }

        // Renaming is free when SetNameCount_I is zero or less; otherwise enough currency is
        // needed.
        if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.SetNameCount_I) <= 0 || CheckMoney())
        {
            NextStepEvent();
            isSecondStep = true;
            _confirmBtn.text = LocalizationManager.GENERAL_BTN_CONFIRM;
        }
        else
        {
            // Without enough currency, the confirm button on the prompt closes this board and
            // moves to the gem buying area.
            System.Action confirmCB = delegate()
            {
                OnCloseEvent();
                Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
            };

            MessageBoard.Push(LocalizationManager.Out_of_Gems_Details, LocalizationManager.Out_of_Gems_Title,
                LocalizationManager.Out_of_Gems_Button, string.Empty, confirmCB, null, true);
        }
    }

    //第二步的逻辑
    private void SecondStepClickEvent()
    {
        if (_nameInput.value.Length < _minStrCount || _nameInput.value.Length > _maxStrCount)
        {
            MessageTips.Show(GameTools.ToLanguage("PLAYER_NAME_LENGTH"));
            return;
        }

        if (!CheckInputValue())
        {
            return;
        }
        if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.SetNameCount_I) <= 0 || CheckMoney())
        {
            // isRename stays true until the reply (or the server's refusal) is handled.
            isRename = true;
            HttpProtocol.Send_C2S_Rename(_nameInput.value);
            // isRename is cleared when the HTTP send finishes, which allows another confirm click.
            SingletonMonoBehaviour<HttpMessageManager>.Instance.MessageSendOverEvent += () => isRename = false;
        }
        else
        {
            System.Action confirmCB = delegate()
            {
                OnCloseEvent();
                Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
            };
            MessageBoard.Push(LocalizationManager.Out_of_Gems_Details, LocalizationManager.Out_of_Gems_Title,
                LocalizationManager.Out_of_Gems_Button, string.Empty, confirmCB, null, true);
        }
    }

    //按钮点击事件
    private void SetBtnEvent()
    {
        UIEventListener.Get(_confirmBtn.gameObject).onClick = delegate(GameObject go)
            {
                // Second-step clicks are ignored while a request is in flight.
                if (!isSecondStep)
                {
                    FirstStepClickEvent();
                }
                else if (!isRename)
                {
                    SecondStepClickEvent();
                }
            };

        UIEventListener.Get(_closeBtn).onClick = delegate(GameObject go)
            {
                OnCloseEvent();
            };
    }

    //关闭界面
    private void OnCloseEvent()
    {
        // Instance still returns this board here, because _instance is only cleared on the next
        // line.
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.ChangeNameBoard_ChangeNameSuccess), Instance.ChangeNameSuccess);
        _instance = null;
        UIMgr.Close(UIBoardType.ChangeNameBoard);
    }

}
