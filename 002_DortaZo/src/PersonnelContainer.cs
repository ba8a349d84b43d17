/*
 * Shows one guild personnel event in the chat list. SetInfo reads the event type and, for most
 * types, fills lb_text from a localized format string, shows the good or bad background and makes
 * that background open the info menu. Join applications instead show the applicant's name and
 * accept and reject buttons, whose actions depend on the local player's guild rank. After the
 * switch, the personnel item or the apply item is activated, and for applications bg is pointed at
 * the apply background.
 */
using UnityEngine;
using DortaZo;

public class PersonnelContainer : ChatContainer
{
    [SerializeField] UISprite bg_good;
    [SerializeField] UISprite bg_bad;
    [SerializeField] UILabel lb_text;
    [SerializeField] PersonnelItem pi;

    [SerializeField] ApplyItem ai;
    [SerializeField] UILabel lb_name;
    [SerializeField] UISprite bg_apply;
    [SerializeField] UILabel tag_accept;
    [SerializeField] UILabel lb_content;
    [SerializeField] GameObject btn_reject;
    [SerializeField] GameObject btn_accept;

    public override void SetInfo(ObjectData data)
    {
        // Index is set first because the accept and reject handlers read it at click time and send
        // it as this entry's index.
        Index = data.QueryInt(GameTools.ToName(DisplayType.Index));
        string str = string.Empty;


        // Name_S is the acting player and TargetName_S the other party; each case orders them for
        // its own format string.
        string pName = data.QueryString(GameTools.ToName(DisplayType.Name_S));
        string targetName = data.QueryString(GameTools.ToName(DisplayType.TargetName_S));
        switch ((GuildContentType)data.QueryInt(GameTools.ToName(DisplayType.GuildType)))
        {
            // Refusal and ratification pass targetName before pName, so the format's {0} is the
            // target.
            case GuildContentType.REFUSE:
                str = LocalizationManager.GuildChat_Reject;
                lb_text.text = string.Format(str, targetName, pName);
                bg_good.gameObject.SetActive(false);
                bg_bad.gameObject.SetActive(true);
                // bg follows whichever background was just activated, here bg_bad, and that
                // background gets the click handler.
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;

                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);

                };
                break;
            case GuildContentType.RATIFY:
                str = LocalizationManager.GuildChat_Accept;
                lb_text.text = string.Format(str, targetName, pName);
                bg_good.gameObject.SetActive(true);
                bg_bad.gameObject.SetActive(false);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;

                UIEventListener.Get(bg.gameObject).onClick = delegate
                {

                    InfoMenuBoard.Open(lb_text.transform.position, data, true);
                };
                break;
            // Applications use lb_name and the apply buttons rather than lb_text.
            case GuildContentType.APPLY:
                lb_name.text = pName;
                // The guild row for the local player's member level decides permission. If no row
                // is found, SetInfo returns here and skips the handlers and the item activation
                // after the switch.
                TD_GuildData dd = TD_GuildDataManage.Instance.GetTD_GuildData(GameMgr.Instance.QueryInt(DataType.GuildMemberLv));
                if (dd == null)
                    return;
                // A CanAccept of 1 lets the player answer the application, sending true for accept
                // and false for reject; any other value makes both buttons show only a
                // no-authority tip.
                if (dd.CanAccept == 1)
                {
                    UIEventListener.Get(btn_accept).onClick = delegate
                    {
                        GuildManager.Instance.OnAcceptApplyBtn(Index, true);
                    };

                    UIEventListener.Get(btn_reject).onClick = delegate
                    {
                        GuildManager.Instance.OnAcceptApplyBtn(Index, false);
                    };
                }else
                {
                    UIEventListener.Get(btn_accept).onClick = delegate
                    {
                        MessageTips.Show(GameTools.ToLanguage("NoAuthority"));
                    };

                    UIEventListener.Get(btn_reject).onClick = delegate
                    {
                        MessageTips.Show(GameTools.ToLanguage("NoAuthority"));
                    };
                }
             

                UIEventListener.Get(bg_apply.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(bg_apply.transform.position, data, true);


                };
                break;
            // Joining passes an empty second argument, so only {0}, the joining player, is filled.
            case GuildContentType.ADD:
                str = LocalizationManager.GuildChat_Join;
                lb_text.text = string.Format(str, pName, string.Empty);
                bg_good.gameObject.SetActive(true);
                bg_bad.gameObject.SetActive(false);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;

                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);

                };

                break;
            // Promotion and demotion pass pName first, then targetName.
            case GuildContentType.PROMOTE:
                str = LocalizationManager.GuildChat_Promote;
                lb_text.text = string.Format(str, pName, targetName);
                bg_good.gameObject.SetActive(true);
                bg_bad.gameObject.SetActive(false);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;
                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);

                };
                break;
            case GuildContentType.DEMOTE:
                str = LocalizationManager.GuildChat_Demote;
                lb_text.text = string.Format(str, pName, targetName);

                bg_good.gameObject.SetActive(false);
                bg_bad.gameObject.SetActive(true);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;

                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);

                };
                break;
            // Leaving, like the current-leader notice, formats with pName only.
            case GuildContentType.LEAVE:
                str = LocalizationManager.GuildChat_Leave;
                lb_text.text = string.Format(str, pName);
                bg_good.gameObject.SetActive(false);
                bg_bad.gameObject.SetActive(true);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;


                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);

                };
                break;
            case GuildContentType.KICK:
                str = LocalizationManager.GuildChat_Kick;
                lb_text.text = string.Format(str, pName, targetName);
                bg_good.gameObject.SetActive(false);
                bg_bad.gameObject.SetActive(true);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;


                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);
                };
                break;
            case GuildContentType.CURRENT_LEADER:
                // This text is looked up through ToLanguage by key, unlike the other cases.
                str = GameTools.ToLanguage("GuildChat_CurrentLeader");
                lb_text.text = string.Format(str, pName);
                bg_good.gameObject.SetActive(true);
                bg_bad.gameObject.SetActive(false);
                bg = bg_good.gameObject.activeSelf ? bg_good : bg_bad;


                UIEventListener.Get(bg.gameObject).onClick = delegate
                {
                    InfoMenuBoard.Open(lb_text.transform.position, data, true);
                };
                break;
        }

        // A type that matches no case still reaches here, and the personnel item is activated with
        // labels and handlers left unchanged. For applications, bg is switched to bg_apply.
        if (data.QueryInt(GameTools.ToName(DisplayType.GuildType)) != (int)GuildContentType.APPLY)
        {
            pi.gameObject.SetActive(true);
        }
        else
        {
            ai.gameObject.SetActive(true);
            bg = bg_apply;
        }


    }

}
