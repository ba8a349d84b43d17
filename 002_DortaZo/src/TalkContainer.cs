/*
 * Shows one guild chat message: the sender (or the localized "you" for the player's own messages),
 * rank, text, and a background mirrored for others. Update refreshes the time label once a second
 * from the message's start timestamp, and clicking the bubble opens the info menu.
 */
using UnityEngine;

public class TalkContainer : ChatContainer
{

    [SerializeField]
    UILabel lb_name;
    [SerializeField]
    UILabel lb_context;
    [SerializeField]
    UILabel lb_time;

    [SerializeField]
    UILabel lb_position;

    [SerializeField]
    UISprite sp_bg;

    float lastTime;

    public override void SetInfo(ObjectData data)
    {
       
        // A null data leaves the previous content and data untouched.
        if (data == null)
            return;

        this.data = data;

        Index = GameTools.QueryInt(data, DisplayType.Index);

        string name = GameTools.QueryString(data, DisplayType.Name_S);
        int pos = GameTools.QueryInt(data, DisplayType.MemberLV);
        // bool.Parse throws unless the string is True or False, ignoring case and surrounding
        // white space.
        bool isMine = bool.Parse(GameTools.QueryString(data, DisplayType.IsMine));

        lb_name.text = isMine ? GameTools.ToLanguage("GENERAL_YOU") : name;
        lb_context.text = GameTools.QueryString(data, DisplayType.Context_S);
        lb_position.text = LocalizationManager.Get_GuildMemberLV(pos);
        // Own messages keep the sprite as drawn; messages from others are mirrored horizontally.
        sp_bg.flip = isMine ? UIBasicSprite.Flip.Nothing : UIBasicSprite.Flip.Horizontally;
        RefreshName();


        UIEventListener.Get(sp_bg.gameObject).onClick = delegate
        {
            InfoMenuBoard.Open(lb_name.transform.position, data, true);
        };

    }

    void Update()
    {
        // lastTime starts at 0, so the first refresh happens on the first frame after one second
        // of level time.
        if (Time.timeSinceLevelLoad - lastTime >= 1f)
        {
            lastTime = Time.timeSinceLevelLoad;
           RefreshTime();
        }
    }

    void RefreshTime()
    {
        // Until SetInfo supplies data, the label is left alone.
        if (data != null)
            lb_time.text = GameTools.TimestampToStr(GameTools.QueryInt(data, DisplayType.StartTime));
    }

    void RefreshName()
    {
        if (data == null)
            return;

        bool isMine = bool.Parse(GameTools.QueryString(data, DisplayType.IsMine));
        lb_name.text = isMine ? GameTools.ToLanguage("GENERAL_YOU") : GameTools.QueryString(data, DisplayType.Name_S);
    }
}
