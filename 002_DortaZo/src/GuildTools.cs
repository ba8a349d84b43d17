
/// <summary>
/// Converts between GuildTabType values and display names. GetGuildTabName maps five tabs to
/// Chinese labels passed through ToLanguage, and any other value to an empty string.
/// GetGuildTabType reverses this by comparing the given name with each label in turn, so it relies
/// on ToLanguage returning the same text each time. An unmatched name, including null or empty,
/// falls back to All.
/// </summary>
public static class GuildTools
{
    public static GuildTabType GetGuildTabType(this string _guildTabName)
    {
        if (_guildTabName == GuildTabType.All.GetGuildTabName())
        {
            return GuildTabType.All;
        }
        else if (_guildTabName == GuildTabType.Chat.GetGuildTabName())
        {
            return GuildTabType.Chat;
        }
        else if (_guildTabName == GuildTabType.System.GetGuildTabName())
        {
            return GuildTabType.System;
        }
        else if (_guildTabName == GuildTabType.RequestCard.GetGuildTabName())
        {
            return GuildTabType.RequestCard;
        }
        else if (_guildTabName == GuildTabType.Video.GetGuildTabName())
        {
            return GuildTabType.Video;
        }

        return GuildTabType.All;
    }



    public static string GetGuildTabName(this GuildTabType type)
    {
        switch (type)
        {
            case GuildTabType.All:
                return "全部".ToLanguage();

            case GuildTabType.Chat:
                return "聊天".ToLanguage();

            case GuildTabType.System:
                return "系统".ToLanguage();

            case GuildTabType.RequestCard:
                return "捐卡".ToLanguage();

            case GuildTabType.Video:
                return "录像".ToLanguage();

            default:
                return string.Empty;
        }
    }
}
