/*
 * A Unity guild window that shows chat, guild, create and search pages as tabs, each tab paired
 * with the panel at the same index. On opening, it layers its child panels above its own depth,
 * wires the tab and close clicks, and picks the visible tabs from the stored guild ID. Tab clicks
 * and guild state changes write GuildManager.currentPanel. Messenger events call back into
 * RefreshGuildState and RefreshUI, which redraw the tabs from that shared value.
 */
using UnityEngine;
using CUIFrame;


public class GuildBoard : UIBase { 

    [SerializeField] UIGrid tabRoot;
    [SerializeField] UITabBtn[] tabs;
    [SerializeField] GameObject[] panels;

    [SerializeField] GameObject comeinSoon;
    // 等级不足提示文本
    [SerializeField] UILabel lb_levelneed;

    // 队伍聊天的文本内容样例
    [SerializeField]TalkContainer talkSample;

    // 页面上用于触发scroll的覆盖区域
    [SerializeField]UIPanel pn_context;
    [SerializeField]UIPanel pn_interface;

    // 弹出面板
    [SerializeField]UIPanel pn_friendlyBattle;
    [SerializeField]UIPanel pn_requestPanel;
    [SerializeField]UIPanel pn_donateInfoPanel;


    [SerializeField]GameObject btn_close;

    int depth_root;
  
    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }

    /// <summary>
    /// Called with true to subscribe and false to unsubscribe; each RemoveListener must name the
    /// same message and method as its AddListener.
    /// </summary>
    public override void UpdateEvent(bool isRegister)
    {
        base.UpdateEvent(isRegister);
        if(isRegister)
        {
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildStateChange), RefreshGuildState);
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildPanelChange), RefreshUI);
            Summoner.Messenger<GameInputType>.AddListener(GameTools.ToName(MsgName.GameFSMInputEvent), OnQuitToLogin);

        }
        else
        {
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildStateChange), RefreshGuildState);
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildPanelChange), RefreshUI);
            Summoner.Messenger<GameInputType>.RemoveListener(GameTools.ToName(MsgName.GameFSMInputEvent), OnQuitToLogin);

        }

    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }


    private void Init()
    {
        SetChildPanelsDepth();
        SetBtnEvent();
        RefreshGuildState();
    }

    /// <summary>
    /// With a root depth of 10, context gets 12, interface 13, the three popups 14 and panels[1]
    /// onward 15, so content pages draw above the popups. panels[0] keeps its own depth because the
    /// loop starts at 1.
    /// </summary>
    private void SetChildPanelsDepth()
    {
        depth_root = this.gameObject.GetComponent<UIPanel>().depth;
        pn_context.depth = depth_root + 2;
        pn_interface.depth = depth_root + 3;
        pn_friendlyBattle.depth = depth_root + 4;
        pn_requestPanel.depth = depth_root + 4;
        pn_donateInfoPanel.depth = depth_root + 4;

        for (int i = 1; i < panels.Length; i++)
        {
            panels[i].GetComponent<UIPanel>().depth = depth_root + 5;
        }
    }




    private void SetBtnEvent()
    {
        for(int i=0;i<tabs.Length;i++)
        {
            var tab = tabs[i];
            if (tab != null)
            {
                // The local copies give each click handler its own index; capturing i directly
                // would share one loop variable across all handlers.
                var index = i;
                // Tab position i is cast straight to GuildPanelType, so the tabs array must follow
                // the enum order that RefreshUI assumes: Chat, Guild, Create, Search.
                var type = (GuildPanelType)(index);
				UIEventListener.Get(tab.gameObject).onClick = go => 
                {
                    GameLog.Log(GameLog.GameLogType.ALWAYS, "GuildBoard SetBtnEvent() index=" + index);
                    tabs[index].Value = true;
                    // The assignment runs only when the page actually changes, so clicking the
                    // current tab again just re-selects it.
                    if (SingletonObserver<GuildManager>.Instance.currentPanel != (GuildPanelType)index)
                    {
                        SingletonObserver<GuildManager>.Instance.currentPanel = type;
                    }

                };
            }
        }

        UIEventListener.Get(btn_close).onClick = go =>
        {
            SingletonObserver<GuildManager>.Instance.Close();
        };

    }

    private void RefreshUI()
    {
        var guildState = SingletonObserver<GuildManager>.Instance.currentPanel;
        // A missing or short tabs entry is only logged here, so the panels below still update; the
        // panels array has no such guard.
        try
        {
            tabs[0].Value = (guildState == GuildPanelType.Chat);
            tabs[1].Value = (guildState == GuildPanelType.Guild);
            tabs[2].Value = (guildState == GuildPanelType.Create);
            tabs[3].Value = (guildState == GuildPanelType.Search);
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("no tab " + e.ToString());
        }

        panels[0].SetActive(guildState == GuildPanelType.Chat);
        panels[1].SetActive(guildState == GuildPanelType.Guild);
        panels[2].SetActive(guildState == GuildPanelType.Create);
        panels[3].SetActive(guildState == GuildPanelType.Search);

        // The grid is re-laid out after the tab updates above.
        tabRoot.Reposition();
    }

    /// <summary>
    /// A guild ID of 0 means no guild: Guild and Create are shown and Chat is hidden. Any other ID
    /// shows Chat, requests that guild's score and selects Chat. Search is shown in both cases.
    /// </summary>
    private void RefreshGuildState()
    {
        var guildId = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I);

        tabs[0].gameObject.SetActive(guildId != 0);
        panels[0].SetActive(guildId != 0);

        tabs[1].gameObject.SetActive(guildId == 0);
        panels[1].SetActive(guildId == 0);
        
        tabs[2].gameObject.SetActive(guildId == 0);
        panels[2].SetActive(guildId == 0);
        
        tabs[3].gameObject.SetActive(true);
        panels[3].SetActive(true);

        if(guildId != 0)
        {
            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_GuildScore(guildId);
            SingletonObserver<GuildManager>.Instance.currentPanel = GuildPanelType.Chat;
        }
        else
        {
            SingletonObserver<GuildManager>.Instance.currentPanel = GuildPanelType.Guild;
        }
    }

    /// <summary>
    /// Closes the guild window on every GameFSMInputEvent, whatever input type t holds.
    /// </summary>
    private void OnQuitToLogin(GameInputType t)
    {
        SingletonObserver<GuildManager>.Instance.Close();
    }
}
