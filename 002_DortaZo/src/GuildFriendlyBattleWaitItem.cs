/*
 * Shows a pending friendly battle request with the challenger's name, trophies and message, and
 * lets the player accept it.
 */
using UnityEngine;
using DortaZo;

public class GuildFriendlyBattleWaitItem : ChatBase {

    #region Public Methord

    /// <summary>
    /// The item has no time label, so there is nothing to refresh.
    /// </summary>
    public override void RefreshTimer() {
    }

    public void SetInfo(GuildFightReqInfo gfrData) {
        _nameLabel.text = gfrData.name;
        _trophyLabel.text = gfrData.trophy.ToString();

        _contentLabel.text = gfrData.content;
        UIEventListener.Get(_battleBtn.gameObject).onClick = delegate(GameObject go) {
            // If the guild manager reports an existing friendly battle application, an error tip
            // is shown and no accept is sent. Otherwise the request's index identifies which
            // challenge to accept.
            if(SingletonObserver<GuildManager>.Instance.CheckAlreadyApplyFriendlyBattle()) {
                MessageTips.Show(GameTools.ToLanguage("GuildWar_Error"));
                return;
            }

            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_FriendlyBattleAccept(gfrData.index);
        };
    }

    #endregion

    #region Serialize Field

    [SerializeField]
    UILabel _nameLabel;

    [SerializeField]
    UILabel _trophyLabel;

    [SerializeField]
    UILabel _contentLabel;

    [SerializeField]
    GrayButton _battleBtn;

    #endregion
}
