using UnityEngine;

// 邮件条目脚本
public partial class MailItem : MonoBehaviour
{
    /// <summary>
    /// 背景贴图
    /// </summary>
    [SerializeField]
    private UISprite _background;
    /// <summary>
    /// 条目显示节点
    /// </summary>
    [SerializeField]
    private SlotBase _simpleSlot;
    /// <summary>
    /// 展开的详细条目
    /// </summary>
    [SerializeField]
    private MailDetailItem _detailItem;
    /// <summary>
    /// 详细条目显示节点
    /// </summary>
    [SerializeField]
    private Transform _detailRoot;
    /// <summary>
    /// 邮件的图标
    /// </summary>
    [SerializeField]
    private UISprite _mailIconSprite;
    /// <summary>
    /// 剩余时间显示
    /// </summary>
    [SerializeField]
    private UILabel _leftTimeLabel;
    /// <summary>
    /// 点击邮件的开关
    /// </summary>
    [SerializeField]
    private UIToggle _toggle;
    /// <summary>
    /// 简易显示条目
    /// </summary>
    [SerializeField]
    private UIWidget _simpleWidget;

    /// <summary>
    /// 展开条目数据
    /// </summary>
    MailDetailData _mailDetailData;
    /// <summary>
    /// 当前显示条目的条目高度
    /// </summary>
    public int SimpleHeight { get { return _simpleWidget.height; } }
    /// <summary>
    /// 开关绑定方法
    /// </summary>
    public bool ToggleValue { get { return _toggle.value; } set { _toggle.value = value; } }
    /// <summary>
    /// 标识
    /// </summary>
    public int ID { get; private set; }
    /// <summary>
    /// 设置数据信息
    /// </summary>
    /// <param name="index"></param>
    /// <param name="data"></param>
    public void SetInfo(int index, MailDetailData data)
    {
        // ID is the list index, not the mail id; it only separates rows within the current list.
        ID = index;// 列表标识用于区分点击项
        _mailDetailData = data;// 设置数据
        _simpleSlot.SetInfo(data.MailInfoData);// 设置基础信息

        SetDetailItem();// 设置详细信息

        SetMailState();// 设置标记
    }
}

public partial class MailItem : MonoBehaviour// 消息方法
{
    /// <summary>
    /// 发送打开请求
    /// </summary>
    public void OnClickEvent()
    {
        // 站内信打开事件
        if (_mailDetailData.MailInfoData.QueryBool(DisplayType.IsRead_B.ToName()) == false)
        {
            // Common mail and PVE mail are marked read through different requests; unknown types
            // send nothing but are still marked read locally.
            switch (_mailDetailData.MyMailType)
            {
                case DortaZo.MailType.AnnounceMail:
                case DortaZo.MailType.RewardMail:
                case DortaZo.MailType.InviteMail:
                case DortaZo.MailType.DismissMail:
                case DortaZo.MailType.GroupMail:
                    HttpProtocol.Send_C2SMailOpen(_mailDetailData.ID);
                    break;
                case DortaZo.MailType.PVEBattleMail:
                case DortaZo.MailType.PVEResultMail:
                case DortaZo.MailType.PVECommonMail:
                    HttpProtocol.Send_C2SMailPveOpen(_mailDetailData.ID);
                    break;
                default:
                    break;
            }
            // The read flag is set locally right away without waiting for the server, so a second
            // click will not resend the open request.
            Singleton<TickInfoManager>.Instance.RefreshTickinfo();
            _mailDetailData.MailInfoData[DisplayType.IsRead_B.ToName()] = true;
            _simpleSlot.SetInfo(_mailDetailData.MailInfoData);// 打开邮件
        }
    }
}

public partial class MailItem : MonoBehaviour
{
    public void SetMailState()
    {
        // The remaining time shows only while collapsed and for mail types whose numeric value is
        // below PVEBattleMail's.
        _leftTimeLabel.gameObject.SetActive(!_toggle.value && ((int)_mailDetailData.MyMailType) < (int)DortaZo.MailType.PVEBattleMail);
    }

    void SetDetailItem()
    {
        _detailItem.SetInfo(_mailDetailData);
    }

    /// <summary>
    /// 设置展开动画结束后的事件
    /// </summary>
    public void SetTweenerOnFinish()
    {
        _detailItem.SetTweenerFinishEvent();
    }

    public void ClearTweenerOnFinish()
    {
        _detailItem.ClearTweenerFinish();
    }
}
