/*
 * Fills a UIPopupList with the five guild tab names, finds its child label, subscribes OnChange
 * and selects the Video tab. OnChange ignores other popups, logs the tab the chosen name maps back
 * to, and shows that name on the label.
 */
using UnityEngine;

public class TestPopupMenu : MonoBehaviour
{
    public UIPopupList _menuBtn;
    public UILabel _menuBtnLabel;
    void Start()
    {
        _menuBtn.Clear();
        _menuBtn.AddItem(GuildTools.GetGuildTabName( GuildTabType.All));
        _menuBtn.AddItem(GuildTools.GetGuildTabName(GuildTabType.Chat));
        _menuBtn.AddItem(GuildTools.GetGuildTabName(GuildTabType.System));
        _menuBtn.AddItem(GuildTools.GetGuildTabName(GuildTabType.RequestCard));
        _menuBtn.AddItem(GuildTools.GetGuildTabName(GuildTabType.Video));
        _menuBtnLabel = _menuBtn.transform.FindChildComponent<UILabel>("Label");
        EventDelegate.Set(_menuBtn.onChange, OnChange);
        _menuBtn.value = GuildTools.GetGuildTabName(GuildTabType.Video);
    }

    void OnChange()
    {
        if (UIPopupList.current == _menuBtn)
        {
            Debug.LogError(name + GuildTools.GetGuildTabType(UIPopupList.current.value));
            _menuBtnLabel.text = UIPopupList.current.value;
        }
    }
}
