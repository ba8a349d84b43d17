/*
 * Copies a PlayerInfo's name, guild name, guild sprite and trophy count onto labels. PlayerInfo is
 * a plain holder whose constructor sets every field except guildPosition.
 */
using UnityEngine;
using DortaZo;

/// <summary>
/// 玩家信息条目 arenainfoboard
/// </summary>
public class PlayerInfoSlot : MonoBehaviour
{
    [SerializeField]
    private UILabel lb_Name;

    [SerializeField]
    private UILabel lb_Guild;

    [SerializeField]
    private UISprite sp_GuildIcon;

    [SerializeField]
    private UILabel lb_Trophies;

    public void SetInfo(PlayerInfo info)
    {
        lb_Name.text = info.Name;
        lb_Guild.text = info.Union;
        // Appending string.Empty turns the int into text; for example, 1200 becomes "1200".
        lb_Trophies.text = info.CupCount + string.Empty;
        sp_GuildIcon.spriteName = info.UnionSpr;
    }
}

//clone data for給 PlayerInfoSlot用
public class PlayerInfo
{
    public string Name;

    public string Union;

    public int CupCount;

    public int startTime;

    public string UnionSpr;

    public GuildMemberLv guildPosition;

    public PlayerInfo(string Name, string Union, string UnionSpr, int startTime, int CupCount)
    {
        this.Name = Name;
        this.Union = Union;
        this.CupCount = CupCount;
        this.startTime = startTime;
        this.UnionSpr = UnionSpr;
    }
}
