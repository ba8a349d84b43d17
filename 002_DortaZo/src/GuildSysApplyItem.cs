/*
 * Shows a guild application entry with the applicant's name, a placeholder info tip and accept and
 * reject buttons gated by the local member level. Clicking the entry opens a player menu for the
 * target; the accept and reject buttons forward the entry index to GuildManager.
 */
using UnityEngine;

/// <summary>
/// 公会系统申请类型。
/// </summary>
public class GuildSysApplyItem : ChatBase
{
    #region Public Fields

    #region UI Fields

    [SerializeField]
    private UILabel _nameLabel = null;

    [SerializeField]
    private GameObject _infoBtn = null;

    [SerializeField]
    private GrayButton _rejectBtn = null;

    [SerializeField]
    private GrayButton _acceptBtn = null;

    #endregion

    /// <summary>
    /// 刷新计时器。
    /// </summary>
    public override void RefreshTimer()
    {

    }

    public void SetInfo(DortaZo.GuildSysInfo gsData)
    {
        if (gsData == null)
        {
            return;
        }

        _nameLabel.text = gsData.name;

        UIEventListener.Get(_infoBtn).onPress = (go, isPress) =>
        {
            if (isPress)
            {
                TextTipBoard.Show(go, "功能暂未开放");
            }
            else
            {
                TextTipBoard.CloseEvent();
            }
        };

        UIEventListener.Get(this.gameObject).onClick = (go) =>
        {
            // int.Parse throws if targetPId is not a plain integer string.
            InfoMenuBoard.Open(_nameLabel.transform.position, gsData.targetName, int.Parse(gsData.targetPId));
        };

        //申请成功通知客户端判断按键是否可点击
        TD_GuildData data = TD_GuildDataManage.Instance.GetTD_GuildData(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildMemberLv));
        // Permission comes from the guild table row for the player's member level; a missing row
        // or a CanAccept other than 1 disables both buttons.
        if (null == data || data.CanAccept!=1)
        {
            _acceptBtn.Value = false;
            _rejectBtn.Value = false;

            // Clearing the handlers drops any left from an earlier SetInfo on a reused entry.
            UIEventListener.Get(_acceptBtn.gameObject).onClick = null;
            UIEventListener.Get(_rejectBtn.gameObject).onClick = null;
            return;
        }

        _acceptBtn.Value = true;
        _rejectBtn.Value = true;

        UIEventListener.Get(_acceptBtn.gameObject).onClick = (go) =>
        {
            // Both buttons make the same call; the bool flag, true here and false below, is the
            // only difference.
            SingletonObserver<GuildManager>.Instance.OnAcceptApplyBtn(gsData.index,true);
        };

        UIEventListener.Get(_rejectBtn.gameObject).onClick = (go) =>
        {
            SingletonObserver<GuildManager>.Instance.OnAcceptApplyBtn(gsData.index, false);
        };
        #endregion
    }
}
