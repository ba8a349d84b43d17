/*
 * Renders a guild system notice as localised text over a good or a bad background, both chosen
 * from the message's content type. ADD, PROMOTE and RATIFY use the good background; LEAVE, KICK,
 * DEMOTE and REFUSE use the bad one, and unknown types are logged, get the bad background and
 * empty text.
 */
using System;
using UnityEngine;

/// <summary>
/// 公会系统消息。
/// </summary>
public class GuildSysInfoItem : ChatBase
{
    #region Public Fields

    #region UI Fields

    [SerializeField]
    private GameObject _background_Good = null;

    [SerializeField]
    private GameObject _background_bad = null;

    [SerializeField]
    private UILabel _contentLabel = null;

    #endregion

    /// <summary>
    /// 刷新计时器。
    /// </summary>
    public override void RefreshTimer()
    {
        
    }

    public void SetInfo(DortaZo.GuildSysInfo gsData)
    {
        bool canShowGoodBackground = CanShowGoodBackground(gsData.type);
        // Both backgrounds are toggled together so exactly one is active.
        _background_Good.SetActive(canShowGoodBackground);
        _background_bad.SetActive(!canShowGoodBackground);

        _contentLabel.text = GetSystemContent(gsData);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// 是否可显示好背景板。
    /// true表示要显示好背景，false表示要显示坏背景。
    /// </summary>
    private bool CanShowGoodBackground(DortaZo.GuildContentType type)
    {
        switch (type)
        {
            case DortaZo.GuildContentType.ADD:
            case DortaZo.GuildContentType.PROMOTE:
            case DortaZo.GuildContentType.RATIFY:
                return true;

            case DortaZo.GuildContentType.LEAVE:
            case DortaZo.GuildContentType.KICK:
            case DortaZo.GuildContentType.DEMOTE:
            case DortaZo.GuildContentType.REFUSE:
                return false;

            default:
                // Types not listed, APPLY and the fight types among them, log an error and fall
                // back to the bad background.
                Debug.LogError("[Error]GuildSysInfoPanel::CanShowGoodBackground. The type of untreated. Type = " + type);
                return false;
        }
    }

    /// <summary>
    /// 获取系统内容。
    /// </summary>
    private string GetSystemContent(DortaZo.GuildSysInfo gsData)
    {
        // A null message yields empty text.
        if (gsData == null)
        {
            return string.Empty;
        }

        // Each case fills a localised template; ADD and LEAVE pass only targetName as {0}, the
        // others pass targetName as {0} and name as {1}.
        switch (gsData.type)
        {
            case DortaZo.GuildContentType.ADD:
                return string.Format(GameTools.ToLanguage("GuildChat_Join"), gsData.targetName);

            case DortaZo.GuildContentType.RATIFY:
                return string.Format(GameTools.ToLanguage("GuildChat_Accept"), gsData.targetName, gsData.name);

            case DortaZo.GuildContentType.PROMOTE:
                return string.Format(GameTools.ToLanguage("GuildChat_Promote"), gsData.targetName, gsData.name);

            case DortaZo.GuildContentType.LEAVE:
                return string.Format(GameTools.ToLanguage("GuildChat_Leave"), gsData.targetName);

            case DortaZo.GuildContentType.DEMOTE:
                return string.Format(GameTools.ToLanguage("GuildChat_Demote"), gsData.targetName, gsData.name);

            case DortaZo.GuildContentType.KICK:
                // E.g. for KICK with targetName "A" and name "B", A fills {0} and B fills {1} of
                // the GuildChat_Kick template.
                return string.Format(GameTools.ToLanguage("GuildChat_Kick"), gsData.targetName, gsData.name);

            case DortaZo.GuildContentType.REFUSE:
                return string.Format(GameTools.ToLanguage("GuildChat_Reject"), gsData.targetName, gsData.name);

            // Unhandled types log and produce empty text rather than throwing.
            default:
                Debug.LogError("[Error]GuildSysInfoPanel::GetSystemContent. The type of untreated. Type = " + gsData.type);
                return string.Empty;
        }
    }

    #endregion
}
