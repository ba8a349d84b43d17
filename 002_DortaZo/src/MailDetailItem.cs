/*
 * Expanded view of one mail. SetInfo binds a MailDetailData, shows its base info, and lists the
 * attachments in a lazily created scroll list. It then sizes the backgrounds from the content
 * label and the visible sub-panels, and stacks the reward and button panels under the content. It
 * ends by setting button handlers and labels by mail type. The reward panel's active state must be
 * set before heights and positions are computed, because both read it. Button actions collapse the
 * toggle and send the matching mail request; the tween-finish callback resyncs the parent scroll
 * view after a collapse.
 */
using UnityEngine;
using System.Collections.Generic;

// 邮件详情条目
public class MailDetailItem : MonoBehaviour
{
    /// <summary>
    /// 滚动框
    /// </summary>
    [SerializeField]
    private UIScrollView _mailView;
    /// <summary>
    /// 简易条目节点
    /// </summary>
    [SerializeField]
    private UIWidget _simpleRootWidget;
    /// <summary>
    /// 展开动画
    /// </summary>
    [SerializeField]
    private UITweener _tweener;
    /// <summary>
    /// 开关
    /// </summary>
    [SerializeField]
    private UIToggle _toggle;
    /// <summary>
    /// 内容
    /// </summary>
    [SerializeField]
    private SlotBase _contentSlot;
    /// <summary>
    /// 确定按钮
    /// </summary>
    [SerializeField]
    private UILabel _rightBtn;
    /// <summary>
    /// 取消按钮
    /// </summary>
    [SerializeField]
    private UILabel _leftBtn;
    /// <summary>
    /// 内容背景
    /// </summary>
    [SerializeField]
    private UISprite _contentBackground;
    /// <summary>
    /// 整体背景
    /// </summary>
    [SerializeField]
    private UISprite _background;
    /// <summary>
    /// 整体背景碰撞大小
    /// </summary>
    [SerializeField]
    private UIWidget _backgroundWidget;
    /// <summary>
    /// 内容
    /// </summary>
    [SerializeField]
    private UILabel _contentLabel;
    /// <summary>
    /// 奖励条目
    /// </summary>
    [SerializeField]
    private SlotBase _rewardSlotTemplate;
    /// <summary>
    /// 滑动间距
    /// </summary>
    [SerializeField]
    private int _width = 20;
    /// <summary>
    /// 高度
    /// </summary>
    [SerializeField]
    private int _height;
    /// <summary>
    /// 可显示数量
    /// </summary>
    [SerializeField]
    private int _countLimit = 100;
    /// <summary>
    /// 显示区域
    /// </summary>
    [SerializeField]
    private Transform _contentRoot;
    /// <summary>
    /// 奖励节点
    /// </summary>
    [SerializeField]
    private UIWidget _rewardRoot;
    /// <summary>
    /// 按钮节点
    /// </summary>
    [SerializeField]
    private UIWidget _btnRoot;

    /// <summary>
    /// 自己的信息
    /// </summary>
    MailDetailData _mailDetailData;
    /// <summary>
    /// 奖励滑动列表
    /// </summary>
    UIList<SlotBase, ObjectData> _rewardSlot;
    /// <summary>
    /// Built on first access from the template, count limit, spacing and height fields, then reused
    /// on every later SetInfo.
    /// </summary>
    UIList<SlotBase, ObjectData> RewardSlotList
    {
        get
        {
            if (_rewardSlot == null)
                _rewardSlot = new UIList<SlotBase, ObjectData>(
                    _rewardSlotTemplate,
                    _countLimit,
                    _width,
                    _height);
            return _rewardSlot;
        }
    }
    /// <summary>
    /// 右下角按钮监听
    /// </summary>
    GrayButton _rightBtnState;
    /// <summary>
    /// 左下角按钮监听
    /// </summary>
    GrayButton _leftBtnState;
    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="data"></param>
    public void SetInfo(MailDetailData data)
    {
        // Must come before SetBtnLabel, which writes _rightBtnState for received rewards.
        InitBtnState();// 初始化所有按钮监听
        
        _mailDetailData = data;// 绑定数据

        _contentSlot.SetInfo(data.MailInfoData);// 显示基础信息

        RefreshRewardSlot();// 显示额外附件
        
        SetBackgroundHeight();// 设置背景信息

        RefreshRootPosition();// 刷新额外节点信息

        SetBtnEvent();// 按钮事件

        SetBtnLabel();// 设置按钮文字
    }

    /// <summary>
    /// 添加开关发送事件
    /// </summary>
    public void SetTweenerFinishEvent()
    {
        //添加此次点击开关的处理事件
        _tweener.SetOnFinished(OnTweenFinish);
    }

    /// <summary>
    /// 按钮灰化监听
    /// </summary>
    void InitBtnState()
    {
        // Both GrayButton states are set to true before each fill. SetBtnLabel later sets the
        // right one to the inverse of IsReceived for reward and PVE result mail.
        _rightBtnState = _rightBtn.GetComponent<GrayButton>();
        _leftBtnState = _leftBtn.GetComponent<GrayButton>();
        _rightBtnState.Value = true;
        _leftBtnState.Value = true;
    }

    /// <summary>
    /// 设置背景大小
    /// </summary>
    void SetBackgroundHeight()
    {
        // The content background is at least five text lines tall. A label taller than five lines
        // of fontSize plus spacingY gets its own height plus 10; otherwise the background is
        // exactly five lines. Both cases then subtract the label's local y. With fontSize 20,
        // spacingY 4 and y -10, a 60-high label gives 120+10=130, and a 200-high label gives
        // 200+10+10=220.
        _contentBackground.height = _contentLabel.height > (_contentLabel.fontSize + _contentLabel.spacingY) * 5 ?
            _contentLabel.height + 10 - (int)_contentLabel.transform.localPosition.y :
            _contentLabel.fontSize * 5 + _contentLabel.spacingY * 5 - (int)_contentLabel.transform.localPosition.y;
        // Sums the content background, the button panel, a fixed 35, the reward panel (only while
        // active) and the header widget. The collider widget is made 10 taller than the result.
        _background.height = _contentBackground.height + _btnRoot.height + 35 + (!_rewardRoot.gameObject.activeInHierarchy ? 0 : _rewardRoot.height) + _simpleRootWidget.height;
        _backgroundWidget.height = _background.height + 10;
    }

    void RefreshRewardSlot()
    {
        // Attachments come from the mail info's ObjectData list. A null or empty list hides the
        // reward panel and skips the list entirely.
        List<ObjectData> objDailist = _mailDetailData.MailInfoData.QueryList<ObjectData>(DisplayType.ObjectData_List.ToName());
        if ((null == objDailist) || (0 >= objDailist.Count))
        {
            _rewardRoot.gameObject.SetActive(false);
            return;
        }
        _rewardRoot.gameObject.SetActive(true);
        RewardSlotList.SetInfo(objDailist, (slot, data, index) =>
        {
            slot.SetInfo(data);

            // Only card attachments (Type_I ItemDropType.Card) get a click that opens the card info board by
            // TID; other slots keep whatever click handler they had.
            if (data.QueryInt(DisplayType.Type_I.ToName()) == (int)ItemDropType.Card)
            {
                UIEventListener.Get(slot.gameObject).onClick = go =>
                {
                    CardInfoBoard.Show(data.QueryInt(DisplayType.TID.ToName()));
                };
            }
        });
    }

    /// <summary>
    /// 刷新副文本节点
    /// </summary>
    void RefreshRootPosition()
    {
        // Panels stack downward from the content root. Rewards start one content-background height
        // below it, and buttons start one reward-panel height below the rewards. Without rewards,
        // the buttons take the reward panel's place.
        if (_rewardRoot.gameObject.activeInHierarchy)
        {
            Vector3 position = _contentRoot.localPosition;
            _rewardRoot.transform.localPosition = new Vector3(position.x, position.y - _contentBackground.height, position.z);
            position = _rewardRoot.transform.localPosition;
            float y = _rewardRoot.transform.localPosition.y - _rewardRoot.height;
            _btnRoot.transform.localPosition = new Vector3(position.x, y, position.z);
        }
        else
        {
            Vector3 position = _contentRoot.localPosition;
            _btnRoot.transform.localPosition = new Vector3(position.x, position.y - _contentBackground.height, position.z);
        }
    }

    /// <summary>
    /// 设置按钮文字
    /// </summary>
    void SetBtnLabel()
    {
        // Both buttons start hidden. Each mail type reveals only the buttons it uses, and unlisted
        // types show none.
        _rightBtn.gameObject.SetActive(false);
        _leftBtn.gameObject.SetActive(false);

        switch (_mailDetailData.MyMailType)
        {
            case DortaZo.MailType.AnnounceMail:
                // Announcement mail shows the scan button only when it carries a non-empty URL.
                string url = _mailDetailData.MailInfoData.QueryString(DisplayType.Mail_url_S.ToName());
                bool showScan = !string.IsNullOrEmpty(url);
                _rightBtn.text = LocalizationManager.GENERAL_BTN_SCAN;
                _rightBtn.gameObject.SetActive(showScan);
                break;
            case DortaZo.MailType.RewardMail:
                // A received reward keeps the button visible, but with the already-claimed text
                // and the gray state.
                _rightBtn.text = _mailDetailData.IsReceived ? GameTools.ToLanguage("GENERAL_BTN_GETEND") : LocalizationManager.GENERAL_BTN_GET;
                _rightBtnState.Value = !_mailDetailData.IsReceived;
                _rightBtn.gameObject.SetActive(true);
                break;
            case DortaZo.MailType.InviteMail:
                _leftBtn.text = LocalizationManager.MailInvite_Refuse;
                _rightBtn.text = LocalizationManager.MailInvite_Agree;
                _rightBtn.gameObject.SetActive(true);
                _leftBtn.gameObject.SetActive(true);
                break;
            case DortaZo.MailType.PVEBattleMail:
                _rightBtn.text = GameTools.ToLanguage("MailInvite_BattleStart");
                _rightBtn.gameObject.SetActive(true);
                _leftBtn.gameObject.SetActive(false);
                break;
            case DortaZo.MailType.PVEResultMail:
                _rightBtn.text = _mailDetailData.IsReceived ? GameTools.ToLanguage("GENERAL_BTN_GETEND") : LocalizationManager.GENERAL_BTN_GET;
                _rightBtnState.Value = !_mailDetailData.IsReceived;
                _rightBtn.gameObject.SetActive(true);
                _leftBtn.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置按钮事件
    /// </summary>
    void SetBtnEvent()
    {
        switch (_mailDetailData.MyMailType)
        {
            case DortaZo.MailType.AnnounceMail:
                UIEventListener.Get(_rightBtn.gameObject).onClick = go =>
                {
                    string url = _mailDetailData.MailInfoData.QueryString(DisplayType.Mail_url_S.ToName());
                    Application.OpenURL(url);
                };
                break;
            case DortaZo.MailType.RewardMail:
                UIEventListener.Get(_rightBtn.gameObject).onClick = go =>
                    {
                        // Once the reward is received, the right button does nothing. The left
                        // button sends false, but SetBtnLabel keeps it hidden for this type.
                        if (!_mailDetailData.IsReceived)
                        {
                            // Setting the toggle false collapses this entry before the request is
                            // sent. The second argument is true for claim or accept and false for
                            // refuse.
                            _toggle.value = false;
                            HttpProtocol.Send_C2S_MailOperand(
                                    _mailDetailData.MailInfoData.QueryInt(DisplayType.InstanceID_I.ToName()),
                                    true);
                        }
                    };
                UIEventListener.Get(_leftBtn.gameObject).onClick = go =>
                {
                    _toggle.value = false;
                    HttpProtocol.Send_C2S_MailOperand(
                                            _mailDetailData.MailInfoData.QueryInt(DisplayType.InstanceID_I.ToName()),
                                            false);
                };
                break;
            case DortaZo.MailType.InviteMail:
            // Dismiss and group mail share invite mail's handlers. SetBtnLabel, however, reveals
            // the buttons only for invite mail.
            case DortaZo.MailType.DismissMail:
            case DortaZo.MailType.GroupMail:
                UIEventListener.Get(_rightBtn.gameObject).onClick = go =>
                        {
                            _toggle.value = false;
                            HttpProtocol.Send_C2S_MailOperand(
                                    _mailDetailData.MailInfoData.QueryInt(DisplayType.InstanceID_I.ToName()),
                                    true);
                        };
                UIEventListener.Get(_leftBtn.gameObject).onClick = go =>
                {
                    _toggle.value = false;
                    HttpProtocol.Send_C2S_MailOperand(
                                            _mailDetailData.MailInfoData.QueryInt(DisplayType.InstanceID_I.ToName()),
                                            false);
                };
                break;
            case DortaZo.MailType.PVEBattleMail:
                UIEventListener.Get(_rightBtn.gameObject).onClick = go =>
                {
                    // After sending the fight request, the id is recorded on MailMgr as
                    // CurrentPveBattleMailID, and then the mail board closes.
                    int id = _mailDetailData.MailInfoData.QueryInt(DisplayType.InstanceID_I.ToName());
                    _toggle.value = false;
                    HttpProtocol.Send_C2SPveStartFight(id);
                    SingletonObserver<MailMgr>.Instance.CurrentPveBattleMailID = id;
                    SingletonObserver<MailMgr>.Instance.Close();
                };
                break;
            case DortaZo.MailType.PVEResultMail:
                UIEventListener.Get(_rightBtn.gameObject).onClick = go =>
                {
                    if (!_mailDetailData.IsReceived)
                    {
                        _toggle.value = false;
                        HttpProtocol.Send_C2S_MailPveOperand(
                                _mailDetailData.MailInfoData.QueryInt(DisplayType.InstanceID_I.ToName()),
                                true);
                    }
                };
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 展开动画结束
    /// </summary>
    void OnTweenFinish()
    {
        // Acts only when a tween ends with the toggle off, which is after a collapse. The scroll
        // view then recomputes its bars and pulls the content back inside its bounds.
        if (_toggle.value == false)
        {
            //【重新设置滚动框的整体状态，跟随内容的变化，进行更新】
            _mailView.UpdateScrollbars();
            //将内容限制在滚动框范围内
            _mailView.RestrictWithinBounds(false);
        }
    }
    /// <summary>
    /// Clears every finish callback on the tweener, not only OnTweenFinish.
    /// </summary>
    public void ClearTweenerFinish()
    {
        _tweener.onFinished.Clear();
    }
}
