/// <summary>
/// 公会徽章
/// </summary>
public class Slot_Sprite_GuildIcon : Slot_Sprite
{
    /// <summary>
    /// Shows a guild badge from the head-portrait table, keyed by the guild icon id.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        int guildIcon = data.QueryInt(DisplayType.GuildIcon_S.ToString());
        // Icon id 0 means no guild. The badge id then comes from the Guild_Badge_NoGuild config
        // entry, and int.Parse throws if that value is not an integer.
        if (guildIcon == 0)
        {
            string id = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild").Value;
            int headIconId = int.Parse(id);
            TD_HeadPortraitData headPortraitData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(headIconId);
            if (headPortraitData == null) 
            {
                GameLog.LogError(GameLog.GameLogType.Table, "[Error]Slot_Sprite_GuildIcon::SetInfo.tdata is null id = " + headIconId);
                // A missing table row is logged, and the method returns with the sprite unchanged.
                return;
            }
            SpriteName = headPortraitData.IconName;
        }
        else
        {
            TD_HeadPortraitData headPortraitData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(guildIcon);
            if (headPortraitData != null)
            {
                SpriteName = headPortraitData.IconName;
            }
            else
            {
                // A missing row for a nonzero id is only logged, so the previous sprite stays.
                UnityEngine.Debug.LogError("No GUILD ICON = " + guildIcon);
            }
        }
    }
}
