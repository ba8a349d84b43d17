/// <summary>
/// 邮件 是否已读
/// </summary>
public class Slot_Sprite_Mail_IsReadIcon : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        bool isRead = data.QueryBool(DisplayType.IsRead_B.ToName());
        // Setting SpriteName enables the object, so the SetEnable call that follows decides final
        // visibility: shown while unread, hidden with an empty name once read.
        SpriteName = !isRead ? "Public_icon_new" : string.Empty;
        SetEnable(!isRead);
    }
}
